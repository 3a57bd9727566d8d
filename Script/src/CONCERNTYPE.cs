/// <summary>
/// What an accumulation activity counts (its nParam2).
/// </summary>
public enum CONCERNTYPE
{
    CONCERN_TYPE_RECHARGE,
    CONCERN_TYPE_LVLNORMAL,
    CONCERN_TYPE_LVLHELL,
    CONCERN_TYPE_LVLCHANLANGE,
}
