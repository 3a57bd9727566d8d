/*
 * Runs an NPC toward its target position at a speed that is re-randomised every frame, while
 * watching for death, hits and commander orders. CheckTransitions consumes pending hit flags
 * before it reads the commander's state. An idle commander releases the NPC to idle only once it
 * has reached its target; in any other unmatched case the base class decides. Update recomputes
 * the velocity each frame from the commander's speed and the distance still to cover.
 */
using UnityEngine;

public class NPCFSMStateFollow : FSMState
{
    public NPCFSMStateFollow(StateID eID, FSMControl kControl)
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

        // 受到英雄 YingJi(ultimate skill)攻击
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

        StateID eCommandState = kNpc.GetWarrior().GetCommander().GetCurrentStateID();
        if (eCommandState == StateID.UNIT_SID_IDLE)
        {
            // ArriveTarget is true within 0.2 units (3D distance) of the target position.
            if (kNpc.ArriveTarget())
                return StateID.UNIT_SID_IDLE;
        }
        else if (eCommandState == StateID.UNIT_SID_ATTACK)
        {
            // 近战攻击
            return StateID.UNIT_SID_ATTACK_APPROACH;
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
        return base.CheckTransitions();
    }

    public override void Enter()
    {
        NPC kNpc = (NPC)m_kControl;
        kNpc.PlayAnim("run", false, false);
        base.Enter();
    }

    public override void Update(float fDelta)
    {
        base.Update(fDelta);

        // 跑步系数
        float fRunSpeedFactor = 1.5f + Random.Range(0.1f, 0.8f);

        NPC kNpc = (NPC)m_kControl;
        Vector3 kCommanderVel = kNpc.GetWarrior().GetCommander().GetVel();
        Vector3 kTargetDir = kNpc.GetTargetPos() - kNpc.GetPos();
        // Speed is the largest of 1, the commander's speed, and the distance divided by the run
        // factor (1.6 to 2.3), then scaled by a random 0.5 to 2.5. For example, distance 4, factor
        // 2 and commander speed 1 give max(1, 1, 2) = 2, and a scale of 1.5 gives 3.
        float fMag = Mathf.Max(Mathf.Max(1.0f, kCommanderVel.magnitude), kTargetDir.magnitude / fRunSpeedFactor) * Random.Range(0.5f, 2.5f);
        Vector3 kVel = kTargetDir.normalized * fMag;
        // SetVel(vert, hori) stores (hori, 0, vert), so passing z then x keeps the vector's x and
        // z and drops any y.
        kNpc.SetVel(kVel.z, kVel.x);
    }
}
