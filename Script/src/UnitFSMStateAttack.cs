/*
 * Plays the attack1 clip on entry and stays in this state until the unit dies. It sets no velocity
 * and no targets; Update and Exit only defer to the base class.
 */
using UnityEngine;

public class UnitFSMStateAttack : FSMState
{
    public UnitFSMStateAttack(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {
    }

    public override void Enter()
    {
        Unit kSolider = (Unit)m_kControl;
        kSolider.PlayAnim("attack1", false, false);

        base.Enter();
    }

    public override void Exit()
    {
        base.Exit();
    }

    public override StateID CheckTransitions()
    {
        Unit kSolider = (Unit)m_kControl;
        if (kSolider.GetDeath())
            return StateID.UNIT_SID_DEATH;

        return m_eID;
    }

    public override void Update(float fDelta)
    {
        base.Update(fDelta);
    }
}
