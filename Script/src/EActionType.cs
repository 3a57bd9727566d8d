/// <summary>
/// Type of one action in a resolved battle round (SCBattleResult.Action.actionType), as the battle
/// library reports it.
/// </summary>
public enum EActionType
{
    EAT_Debug,
    EAT_Equipment,
    EAT_EquipTriggered,
    EAT_EquipEffect,
    EAT_Birthing,
    EAT_Goto,
    EAT_Attack,
    EAT_SkillCast,
    EAT_Dead,
    EAT_Cure,
    EAT_Win,
    EAT_Passive,
    EAT_public_attr_statistic,
    EAT_UpdateShield,
    EAT_Summon,
}
