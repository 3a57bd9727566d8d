/// <summary>
/// Guild war season stages.
/// </summary>
public enum EGWSeasonUpdate
{
    EGWSU_Deploy,
    EGWSU_Battle,
    EGWSU_Bid,
}
