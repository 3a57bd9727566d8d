/*
 * Moves an NPC to a random point within 4 units of where it entered the state, then holds there
 * until the transition check hands it off. Enter picks the point and clears the finished flag.
 * Update steers toward the point each frame and sets the flag on arrival. CheckTransitions reads
 * that flag together with the commander's current state. Pending hit flags are consumed here: each
 * one is cleared before its state is returned, so one hit produces one transition.
 */
using UnityEngine;

public class NPCFSMStateEscape : FSMState
{
    /// <summary>
    /// Set by Update once the NPC is within 0.1 of the target; only then does a commander in the
    /// attack state send this NPC to melee approach.
    /// </summary>
    private bool m_bEscapeEnd;
    /// <summary>
    /// Offset from the entry position on x and z only, so y stays at the entry height.
    /// </summary>
    private Vector3 m_kEscapeTarget;

    public NPCFSMStateEscape(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {
    }

    public override StateID CheckTransitions()
    {
        NPC kNpc = (NPC)m_kControl;

        // 尸体状态优先级最高
        if (kNpc.GetDeath())
            return StateID.UNIT_SID_DEATH;

        // 被投射物攻击
        if (kNpc.GetSufferTuji())
        {
            kNpc.SetSufferTuji(false);
            return StateID.UNIT_SID_SUFFER_TUJI;
        }

        // 受到英雄 ultimate攻击
        if (kNpc.GetSufferYingji())
        {
            kNpc.SetSufferYingji(false);
            return StateID.UNIT_SID_SUFFER_YINGJI;
        }

        // 被地刺插伤
        if (kNpc.GetSufferTrap())
        {
            kNpc.SetSufferTrap(false);
            return StateID.UNIT_SID_SUFFER_TRAP;
        }

        // The commander is read only after the death and hit checks, so those always take priority
        // over commander orders.
        StateID eCommandState = kNpc.GetWarrior().GetCommander().GetCurrentStateID();
        if (eCommandState == StateID.UNIT_SID_MOVE || eCommandState == StateID.UNIT_SID_IDLE)
            return StateID.UNIT_SID_FOLLOW;

        if (eCommandState == StateID.UNIT_SID_ATTACK)
        {
            if (m_bEscapeEnd)
            {
                // 逃跑完成时，切换近战状态
                return StateID.UNIT_SID_ATTACK_APPROACH;
            }
        }
        else if (eCommandState == StateID.UNIT_SID_ATTACK_LONGDISTANCE)
        {
            // 远程攻击
            return StateID.UNIT_SID_ATTACK_LONGDISTANCE;
        }
        else if (eCommandState == StateID.UNIT_SID_WIN)
        {
            // 胜利
            return StateID.UNIT_SID_WIN;
        }

        return m_eID;
    }

    public override void Enter()
    {
        m_bEscapeEnd = false;
        NPC kNpc = (NPC)m_kControl;

        // insideUnitCircle has length at most 1, so scaling by 4 gives an offset of up to 4 units;
        // for example (0.5, -0.25) becomes (2, -1), added to x and z.
        Vector2 kRandom = UnityEngine.Random.insideUnitCircle * 4.0f;
        m_kEscapeTarget = kNpc.GetPos();
        m_kEscapeTarget.x += kRandom.x;
        m_kEscapeTarget.z += kRandom.y;

        kNpc.PlayAnim("run", false, false);

        base.Enter();
    }

    public override void Update(float fDelta)
    {
        if (m_bEscapeEnd)
            return;

        NPC kNpc = (NPC)m_kControl;
        Vector3 kDiff = m_kEscapeTarget - kNpc.GetPos();

        // Once the NPC is closer than 0.1, the flag makes every later Update return at its first
        // line, so no further steering is applied in this state.
        if (kDiff.magnitude < 0.1f)
        {
            m_bEscapeEnd = true;
            return;
        }

        kNpc.SetTargetPos(m_kEscapeTarget);

        // Speed is fixed at 3 along the remaining direction; a remaining offset of (2, 0, -1) has
        // length about 2.236 and gives about (2.68, 0, -1.34).
        Vector3 kVel = (m_kEscapeTarget - kNpc.GetPos()).normalized * 3.0f;
        kNpc.SetVel(kVel);
    }
}
