/// <summary>
/// Five enums of fixed codes; ESMaketType is sparse, with 1000 and 2001 set apart from its run of 1
/// to 6.
/// </summary>
internal enum ESMaketType
{
    ESMT_Stone = 1,
    ESMT_Guild = 2,
    ESMT_Dispatch = 3,
    ESMT_KaKao = 4,
    ESMT_Holiday = 5,
    ESMT_Equipment = 6,
    ESMT_TrainingBook = 1000, // 兵法
    ESMT_GodValue = 2001, // 神力
}

internal enum ESmarketButtonType
{
    ESBT_Refresh1 = 0,
    ESBT_Refresh2,
    ESBT_ShowAll,
}

internal enum ETreasureLottery
{
    ETL_INFO = 0,
    ETL_LOTTERY = 1,
    ETL_REFRESH = 2,
}

internal enum EZhengtaoShowType
{
    EZST_Normal,
    EZST_Importent,
    EZST_Count,
}

// 武将属性影响
public enum EWarriorAttrImpact
{
    /// <summary>
    /// Members run 0 to 10 in order, so EWAI_Count equals 11, the number of entries before it.
    /// </summary>
    EWAI_Wu = 0,
    EWAI_Zhi,
    EWAI_Bing,
    EWAI_Cure,
    EWAI_Speed,
    EWAI_Hujia,
    EWAI_Pojia,
    EWAI_Kangxing,
    EWAI_Pofa,
    EWAI_Tiebi,
    EWAI_Chuantou,
    EWAI_Count,
}
