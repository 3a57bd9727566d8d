/// <summary>
/// The states of the battle's effect controller (BattleEffectStateMachine).
/// </summary>
public enum BattleEffectStateId
{
    BACKSTAGE,
    DEATH,
    NORMAL,
    OPENING_SHOW,
    SKILL_CAST,
    SKILL_DESCRIPTION,
}
