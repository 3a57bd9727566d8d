/*
 * Keeps an NPC idle until it dies or the commander's state gives it a reason to move or attack.
 * Unlike the other NPC states, it does not read the hit flags, so those flags remain pending while
 * idle.
 */
using UnityEngine;

public class NPCFSMStateIdle : UnitFSMStateIdle
{

    public NPCFSMStateIdle(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {

    }

    public override StateID CheckTransitions()
    {
        NPC kNpc = (NPC)m_kControl;

        // 尸体状态优先级最高
        if (kNpc.GetDeath())
            return StateID.UNIT_SID_DEATH;

        StateID eCommandState = kNpc.GetWarrior().GetCommander().GetCurrentStateID();
        if (eCommandState == StateID.UNIT_SID_IDLE || eCommandState == StateID.UNIT_SID_MOVE || eCommandState == StateID.UNIT_SID_CHASE)
        {
            // While the commander is idle, moving or chasing, the NPC follows only if it is 0.2
            // units or more from its target; otherwise it stays idle.
            if (!kNpc.ArriveTarget())
                return StateID.UNIT_SID_FOLLOW;
        }
        else if (eCommandState == StateID.UNIT_SID_ATTACK)
        {
            // 近战攻击
            return StateID.UNIT_SID_ATTACK;
        }
        else if (eCommandState == StateID.UNIT_SID_ATTACK_LONGDISTANCE)
        {
            // 远程攻击
            return StateID.UNIT_SID_ATTACK_LONGDISTANCE;
        }
        return m_eID;
    }
}
