/// <summary>
/// Card advance levels; CAL_Putong is 0, and CAL_Qingtong3 is fixed at 3.
/// </summary>
public enum ECardAdvanceLevel
{
    CAL_Putong,
    CAL_Qingtong3 = 3,
}
