/*
 * Base idle state for units: it plays idle1 on entry and leaves only on death. The NPC idle state
 * derives from it and adds transitions driven by the commander.
 */
using UnityEngine;

public class UnitFSMStateIdle : FSMState
{
    public UnitFSMStateIdle(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {

    }

    public override StateID CheckTransitions()
    {
        Unit kSoldier = (Unit)m_kControl;
        if (kSoldier.GetDeath())
            return StateID.UNIT_SID_DEATH;
        
        return m_eID;
    }


    public override void Enter()
    {

        Unit kSoldier = (Unit)m_kControl;
        kSoldier.PlayAnim("idle1", false, false);

        base.Enter();
    }

    public override void Exit()
    {
        base.Exit();
    }

    /// <summary>
    /// The inverse of ArriveTarget: true when the unit is 0.2 units or more from its target in 3D.
    /// </summary>
    public bool IsFarFromTarget()
    {
        Unit kSoldier = (Unit)m_kControl;
        if (kSoldier.ArriveTarget())
            return false;

        return true;
    }
}
