/*
 * Shoves an NPC briefly after a SufferTuji hit, then returns it to following. Enter plays the hit
 * clip and picks a duration of 0.2 to 0.35 seconds and a speed of 20 to 41. The speed is applied
 * along the stored hit direction, turned up to 35 degrees either way, and Enter records the
 * expected end point. Update accumulates time until CheckTransitions sees it pass the duration.
 */
using UnityEngine;

/// <summary>
/// 受到投射物攻击
/// </summary>
public class NPCFSMStateSufferTuji : FSMState
{
    private float m_fTick;
    private float m_fKickTimeTotal;
    private float m_fKickVel;

    public NPCFSMStateSufferTuji(StateID eID, FSMControl kControl)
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
        kNpc.PlayAnim("hit", false, false);

        m_fTick = 0.0f;
        m_fKickTimeTotal = 0.1f + Random.Range(0.1f, 0.25f);
        m_fKickVel = 5f + Random.Range(15f, 36f);

        Quaternion kRotation = Quaternion.AngleAxis(Random.Range(-35f, 35f), Vector3.up);
        // For a unit-length direction, speed 30 and duration 0.3 put the kick-back target 9 units
        // from the current position.
        kNpc.SetKickBackTarget(kNpc.GetPos() + kRotation * kNpc.GetSufferTujiDir() * m_fKickVel * m_fKickTimeTotal);
        Vector3 kVel = (kRotation * kNpc.GetSufferTujiDir()) * m_fKickVel;
        // The z-then-x order matches SetVel(vert, hori), which rebuilds the vector with the same x
        // and z and a y of 0.
        kNpc.SetVel(kVel.z, kVel.x);
        
        base.Enter();
    }

    public override void Update(float fDelta)
    {
        base.Update(fDelta);
        m_fTick += fDelta;
    }
}
