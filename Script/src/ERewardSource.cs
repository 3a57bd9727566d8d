/// <summary>
/// Reward sources of notices.
/// </summary>
public enum ERewardSource
{
    RS_LotteryStone,
}
