/// <summary>
/// Step codes 0 to 3, then EGT_BLUE continues the run at 4.
/// </summary>
public enum ETestType
{
	ETT_Step_1 = 0,
	ETT_Step_2,
	ETT_Step_3,
	ETT_Step_4,

	EGT_BLUE,
}
