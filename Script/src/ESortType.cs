/// <summary>
/// ST_None is 0. Adding a member in the middle renumbers every later one.
/// </summary>
public enum ESortType
{
    ST_None = 0,
    ST_Quality,          // 品质排序

    ST_UsingState,       // 是否已经上阵
    ST_DecFushang,  //分解升幅
    ST_AbiWuli,          // 武力值排序
    ST_AbiZhili,         // 智力值
    ST_AbiBingli,        // 兵力值
    ST_AbiZhanli,        // 战力值
    ST_AbiMorale,        // 士气值
    ST_Militype,        // 兵种
    ST_Nation,          // 国家
    ST_Common,          // 通用排序，不是客户端特有的值，客户端可以直接跟进服务器的顺序显示即可.
    ST_Level,           //卡牌等级
    ST_AdvLevel,        //卡牌升星
    ST_ID,              //静态数据库ID
}
