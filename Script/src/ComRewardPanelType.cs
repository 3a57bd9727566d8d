/// <summary>
/// Eight panel kinds, valued 0 to 7 in declared order.
/// </summary>
public enum ComRewardPanelType
{
    ECRPT_StageReward,
    ECRPT_Advertising,
    ECRPT_SingleReward,
    ECRPT_PersonalScore,
    ECRPT_GroupScore,
    ECRPT_Rank,
    ECRPT_SpecialReward,
    ECRPT_CDKeyReward,
}
