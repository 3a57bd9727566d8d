/// <summary>
/// Passive types a rune suit adds to a warrior's battle stats; values are the passive types of
/// EPassiveSkill they stand for.
/// </summary>
public enum ESLBattleBuffAniAdd
{
    BBAA_TargetMaxAttack = EPassiveSkill.ES_NormalAttack,
    BBAA_TargetMaxMagic = EPassiveSkill.ES_SkillAttack,
    BBAA_HpDrainRate = EPassiveSkill.ES_BloodSuck,
    BBAA_WuLiAbility = EPassiveSkill.ES_WuLi,
    BBAA_ZhiLiAbility = EPassiveSkill.ES_ZhiLi,
    BBAA_NongLiAbility = EPassiveSkill.ES_BingLi,
    BBAA_AttackBuffEffect = EPassiveSkill.ES_SpeedChange,
}
