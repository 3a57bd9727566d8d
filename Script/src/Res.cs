/// <summary>
/// Enums for resource item sources, resource page tabs and resource task condition kinds.
/// </summary>
public enum EResItemType
{
    RIT_ResProduce = 0,
    RIT_Decompose,
    RIT_LevelByCardSoul,
    RIT_LevelByWarrior,
    RIT_Lottery,
    RIT_Challenge,
    RIT_Hero,
    RIT_Mall,
    RIT_Activity,
    RIT_None,
    /// <summary>
    /// Alias: RIT_ProducePoint has the value 0, the same as RIT_ResProduce, so both names compare
    /// equal.
    /// </summary>
    RIT_ProducePoint = RIT_ResProduce,
}

public enum EResPageType
{
    RPT_Card = 0,
    RPT_CardSoul,
    RPT_Tech,
    RPT_None,
}

public enum EResTaskConditionType
{
    ERTCT_Id = 1,
    ERTCT_Zhanli = 2,
    ERTCT_Gender = 3,
    ERTCT_Quality = 4,
    ERTCT_Nation = 5,
    ERTCT_Militype = 6,
    ERTCT_Passive = 7,
    ERTCT_SpecialCard = 8,
}
