/*
 * Knocks an NPC back for a little over a second after a trap hit, then returns it to following.
 * Enter plays the die clip and picks a duration of 1.05 to 1.1 seconds. It sets a speed of 5 along
 * the stored trap direction, turned up to 120 degrees either way, and records where that motion
 * should end. Update only counts elapsed time.
 */
using UnityEngine;

/// <summary>
/// 尖刺
/// </summary>
public class NPCFSMStateSufferTrap : FSMState
{
    private float m_fTick;
    private float m_fKickTimeTotal;
    private float m_fKickVel;

    public NPCFSMStateSufferTrap(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {
    }

    public override StateID CheckTransitions()
    {
        NPC kNpc = (NPC)m_kControl;

        // 尸体状态优先级最高
        if (kNpc.GetDeath())
            return StateID.UNIT_SID_DEATH;
        
        // Leaves once elapsed time passes the duration; death is checked first, so it still wins
        // mid-knockback.
        if (m_fTick > m_fKickTimeTotal)
            return StateID.UNIT_SID_FOLLOW;

        return m_eID;
    }
    
    public override void Enter()
    {
        NPC kNpc = (NPC)m_kControl;

        // bDie is false here, so Unit still rotates the body for the die clip but does not freeze
        // movement, and the knockback velocity keeps moving it.
        kNpc.PlayAnim("die", false, false);

        m_fTick = 0.0f;
        m_fKickTimeTotal = 1.0f + Random.Range(0.05f, 0.1f);
        m_fKickVel = 5f;

        Quaternion kRotation = Quaternion.AngleAxis(Random.Range(-120f, 120f), Vector3.up);
        // The kick-back target lies speed times duration along the turned direction; for a
        // unit-length direction and a duration of 1.08 that is 5 × 1.08 = 5.4 units.
        kNpc.SetKickBackTarget(kNpc.GetPos() + kRotation * kNpc.GetSufferTrapDir() * m_fKickVel * m_fKickTimeTotal);
        Vector3 kVel = (kRotation * kNpc.GetSufferTrapDir()) * m_fKickVel;
        kNpc.SetVel(kVel.z, kVel.x);

        base.Enter();
    }        
    
    public override void Update(float fDelta)
    {
        base.Update(fDelta);
        m_fTick += fDelta;
    }
}
