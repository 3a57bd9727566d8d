/// <summary>
/// Running state for a Unit: entering plays the run clip, and each check moves to the death state
/// when the unit is dead, to idle once its speed falls below 0.01, and otherwise stays. Two helpers
/// report whether the unit's warrior group is in its GA_HAND2HAND_ATTACK or GA_GONGBING_SHEJI
/// action.
/// </summary>
public class UnitFSMStateMove : FSMState
{
    public UnitFSMStateMove(StateID eID, FSMControl kControl) : base(eID, kControl)
    {
    }

    public override void Enter()
    {
        Unit kUnit = (Unit)m_kControl;
        kUnit.PlayAnim("run");

        base.Enter();
    }

    public override void Exit()
    {
        base.Exit();
    }

    public override StateID CheckTransitions()
    {
        Unit kUnit = (Unit)m_kControl;

        if (kUnit.GetDeath())
            return StateID.UNIT_SID_DEATH;

        if (kUnit.GetVel().magnitude < 0.01f) // 速度到达0
            return StateID.UNIT_SID_IDLE;

        return m_eID;
    }

    protected bool IsHand2HandAttacking()
    {
        Unit kUnit = (Unit)m_kControl;

        if (kUnit.GetWarrior().GetAction() == Warrior.eGroupAction.GA_HAND2HAND_ATTACK)
            return true;

        return false;
    }

    protected bool IsLongDistanceSheji()
    {
        Unit kUnit = (Unit)m_kControl;

        if (kUnit.GetWarrior().GetAction() == Warrior.eGroupAction.GA_GONGBING_SHEJI)
            return true;

        return false;
    }
}
