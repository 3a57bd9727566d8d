/// <summary>
/// Passive types a rune suit adds to a warrior's battle stats; values are the passive types of
/// EPassiveSkill they stand for.
/// </summary>
public enum ESLBattleBuffAniAdd
{
    BBAA_TargetMaxAttack = (int)EPassiveSkill.ES_NormalAttack,
    BBAA_TargetMaxMagic = (int)EPassiveSkill.ES_SkillAttack,
    BBAA_HpDrainRate = (int)EPassiveSkill.ES_BloodSuck,
    BBAA_WuLiAbility = (int)EPassiveSkill.ES_WuLi,
    BBAA_ZhiLiAbility = (int)EPassiveSkill.ES_ZhiLi,
    BBAA_NongLiAbility = (int)EPassiveSkill.ES_BingLi,
    BBAA_AttackBuffEffect = (int)EPassiveSkill.ES_SpeedChange,
}
