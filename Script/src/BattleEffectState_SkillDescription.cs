/// <summary>
/// Skill-description state of the effect controller; nothing enters it yet, and it returns to
/// NORMAL at once.
/// </summary>
class BattleEffectState_SkillDescription : BattleEffectStateBase
{
    public BattleEffectState_SkillDescription(BattleEffectController controller)
        : base(BattleEffectStateId.SKILL_DESCRIPTION, controller)
    {
    }

    public override void Enter()
    {
    }

    public override void Exit()
    {
    }

    public override BattleEffectStateId Update()
    {
        return BattleEffectStateId.NORMAL;
    }
}
