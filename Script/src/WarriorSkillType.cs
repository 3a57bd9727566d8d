/// <summary>
/// Warrior passive types read outside battle; values are the passive types of EPassiveSkill.
/// </summary>
public enum WarriorSkillType
{
    WST_TROOP_LIMIT = EPassiveSkill.ES_TROOP_NUM_RESTRICT,
}
