/*
 * Holds an NPC on the idle1 clip for 2.3 to 2.45 seconds after a SufferYingji hit, then sends it
 * to following unless it has died. Enter sets no velocity or kick-back target; it only plays the
 * clip and starts the timer.
 */
using UnityEngine;

public class NPCFSMStateSufferYingji : FSMState
{
    private float m_fTick;
    private float m_fKickTimeTotal;

    public NPCFSMStateSufferYingji(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {
    }

    public override StateID CheckTransitions()
    {
        NPC kNpc = (NPC)m_kControl;

        // 尸体状态优先级最高
        if (kNpc.GetDeath())
            return StateID.UNIT_SID_DEATH;

        if (m_fTick > m_fKickTimeTotal)
            return StateID.UNIT_SID_FOLLOW;

        return m_eID;
    }

    public override void Enter()
    {
        NPC kNpc = (NPC)m_kControl;
        kNpc.PlayAnim("idle1", false, false);

        // The tick is reset on every entry, so each new hit restarts the full wait.
        m_fTick = 0.0f;
        m_fKickTimeTotal = 2.2f + Random.Range(0.1f, 0.25f);

        base.Enter();
    }

    public override void Update(float fDelta)
    {
        base.Update(fDelta);
        m_fTick += fDelta;
    }
}
