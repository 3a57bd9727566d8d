/// <summary>
/// None is 0. Main general and follower are 1 and 2.
/// </summary>
public enum ESimpleCardSelectTargetType
{
    None = 0,
    Zhujiang = 1,   // 主将
    Suicong = 2,    // 随从
}
