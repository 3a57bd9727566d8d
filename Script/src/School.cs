/// <summary>
/// Codes for school operations 1 to 8, quality tiers with 0 as none, and skill groupings.
/// </summary>
public enum ESchoolOp
{
    ESO_Unlock = 1,
    ESO_Train = 2,
    ESO_CancelTrain = 3,
    ESO_TrainEndAtOnce = 4,
    ESO_Upgrade = 5,
    ESO_Train_End = 6,
    ESO_Upgrade_End = 7,
    ESO_UpgradeEndAtOnce = 8
}

public enum ESchoolQuailty
{
    ESQ_None = 0,
    ESQ_N = 1,
    /// <summary>
    /// Continues from ESQ_N at 1, so R, SR and SSR are 2, 3 and 4.
    /// </summary>
    ESQ_R,
    ESQ_SR,
    ESQ_SSR,
}

public enum ESchoolSkillType
{
    ESST_Team = 1,
    ESST_Self,
}

public enum ESchoolTeamSkillType
{
    ESST_None = 0,
    ESST_Country = 1,
    ESST_MiliType = 2,
}
