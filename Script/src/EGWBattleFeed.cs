/// <summary>
/// Guild war battle feed kinds (op_type).
/// </summary>
public enum EGWBattleFeed : uint
{
    EGBF_Kill,
    EGBF_Lost,
    EGBF_OccupySuccess,
    EGBF_LostCity,
    EGBF_ContinueKill,
}
