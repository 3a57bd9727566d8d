/*
 * Plays the die clip with the movement freeze enabled, never transitions out, and hides the game
 * object once more than five seconds have accumulated.
 */
using UnityEngine;

public class UnitFSMStateDeath : FSMState
{
    private float m_fTime;
    public UnitFSMStateDeath(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {
    }
    public override StateID CheckTransitions()
    {
        return m_eID;
    }
    public override void Enter()
    {
        Unit kSoldier = (Unit)m_kControl;
        kSoldier.PlayAnim("die", true, false);
        base.Enter();
    }
    public override void Exit()
    {
        base.Exit();
    }
    public override void Update(float fDelta)
    {
        // Hide is called on every frame after the five seconds pass, not just once.
        m_fTime += fDelta;
        if (m_fTime > 5.0f)
        {
            Unit kSoldier = (Unit)m_kControl;
            kSoldier.Hide();
        }
        base.Update(fDelta);
    }
}
