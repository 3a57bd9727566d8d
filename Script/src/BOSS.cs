/*
 * The commander's state machine gets idle as its default state, plus move, attack, long-distance
 * attack, death and win states. The two attack IDs share the UnitFSMStateAttack class, but each ID
 * gets its own instance.
 */
using UnityEngine;

/// <summary>
/// The commander of a warrior's group (unit index 0); its soldiers read its state.
/// </summary>
public class BOSS : Unit
{
    public BOSS(GameObject kGo, Warrior kGroup, int nIndex, EMiliType miliType)
        : base(kGo, kGroup, nIndex, miliType)
    {
        UnitFSMStateIdle kIdleState = new UnitFSMStateIdle(StateID.UNIT_SID_IDLE, this);
        m_kMachine.AddState(kIdleState);
        m_kMachine.SetDefaultState(kIdleState);
        m_kMachine.AddState(new UnitFSMStateMove(StateID.UNIT_SID_MOVE, this));
        m_kMachine.AddState(new UnitFSMStateAttack(StateID.UNIT_SID_ATTACK, this));
        m_kMachine.AddState(new UnitFSMStateAttack(StateID.UNIT_SID_ATTACK_LONGDISTANCE, this));
        m_kMachine.AddState(new UnitFSMStateDeath(StateID.UNIT_SID_DEATH, this));
        m_kMachine.AddState(new UnitFSMStateWin(StateID.UNIT_SID_WIN, this));
    }
}
