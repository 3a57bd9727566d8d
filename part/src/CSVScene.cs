public class CSVScene
{
	/// <summary>
	/// Scene indices of the three city scenes (ELevel 2 to 4); they stay consecutive.
	/// </summary>
	public enum enumScene
	{
		ZQ2 = 2,
		ZQ3 = 3,
		ZQ4 = 4,
	}
}
