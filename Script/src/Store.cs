/// <summary>
/// Values are explicit from 0 to 5, so EST_Count is 6.
/// </summary>
public enum EStoreType
{
    EST_Diamond = 0,
    EST_CashGiftBag = 1,
    EST_Resource = 2,
    EST_GroupGift = 3,
    EST_RedeemKey = 4,
    /// <summary>
    /// 传承英雄
    /// </summary>
    EST_Inherit = 5,

    /// <summary>
    /// Equals the number of store kinds, 6.
    /// </summary>
    EST_Count
}

public enum EStoreRefreshType
{
    /// <summary>
    /// 购买某商品，一生不会被刷新
    /// </summary>
    ESRT_NoRefresh = 0,
    /// <summary>
    /// 购买某商品，每天会被刷新一次
    /// </summary>
    ESRT_DailyRefresh = 1,
    /// <summary>
    /// 购买某件商品，永无止境，是无底洞
    /// </summary>
    ESRT_UnLimit = 2,
}
