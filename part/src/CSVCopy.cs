public class CSVCopy
{
	/// <summary>
	/// Copy kinds as plain ints, numbered as TUITUTYPE.
	/// </summary>
	public class eType
	{
		public const int Elite = 1;
	}
}
