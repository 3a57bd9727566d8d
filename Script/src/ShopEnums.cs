/// <summary>
/// Status, goods, reward and temporary-error codes for the shop; EShopGoodsType skips the value 4.
/// </summary>
public enum EShopCardStatus
{
    SCS_None = 0,
    SCS_CannotGet = 1,   // 条件不满足，无法领取。
    SCS_CanGet = 2,   // 条件满足，可以领取。
    SCS_HaveGot = 3,   // 已经领取。
    SCS_Count = 4,

}

public enum EShopGoodsType
{
    SGT_None = 0, // 空物品
    SGT_Tech = 1, // 书生书
    SGT_Junling = 2,  // 军令
    SGT_CardSoul = 3,  // 卡魂
    SGT_Redeem = 5, // 兑换码
    SGT_Gear = 6,   // 齿轮
    SGT_Count = 7,
}

public enum EShopRewardType
{
    SRT_None = 0,
    SRT_CardList,
    SRT_FreeCard,
    SRT_Count,
}

public enum ETmpShopError
{
    ETSE_None = 0,
    ETSE_UnExistNum = -1,
    ETSE_GotNum = -2,
    /// <summary>
    /// ETSE_Count is -1, the same value as ETSE_UnExistNum, so the two names compare equal.
    /// </summary>
    ETSE_Count = -1,
}
