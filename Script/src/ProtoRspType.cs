/// <summary>
/// Kinds of the recharge reward reply (rspType).
/// </summary>
public enum ProtoRspType
{
    RSP_TYPE_GET_DAILY_CARDS,
    RSP_TYPE_GET_DAILY_FREE_REWARD_CARD,
}
