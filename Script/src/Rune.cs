/// <summary>
/// A two-value rune selection role, and four rune level event codes numbered 0 to 3.
/// </summary>
public enum ERuneSelectType
{
    ERST_Consume,
    ERST_Target,
}

// 通灵符文数据
public enum ERuneEventType
{
    ER_GET_RUNE_LEVEL_INFO,
    ER_FIGHT_RUNE_LEVEL_TARGET,
    ER_RUNE_LEVEL_SAODANG,
    ER_RUNE_LEVEL_RESET,
}
