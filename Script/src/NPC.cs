/*
 * Builds a soldier unit by registering its states on the state machine it inherits from Unit. The
 * behaviour lives in the state classes, and the machine switches among them by StateID. Each state
 * instance is bound to this unit when it is created.
 */
using UnityEngine;

/// <summary>
/// A soldier of a warrior's group: follows its commander, flees, is knocked back by charges and
/// traps, and fights when the commander fights.
/// </summary>
public class NPC : Unit
{
    public NPC(GameObject kGo, Warrior kGroup, int nIndex, EMiliType miliType)
        : base(kGo, kGroup, nIndex, miliType)
    {
        // Idle is both registered and made the default, so the machine has a state to start in
        // before any transition.
        NPCFSMStateIdle kIdleState = new NPCFSMStateIdle(StateID.UNIT_SID_IDLE, this);
        m_kMachine.AddState(kIdleState);
        m_kMachine.SetDefaultState(kIdleState);
        m_kMachine.AddState(new NPCFSMStateFollow(StateID.UNIT_SID_FOLLOW, this));
        m_kMachine.AddState(new NPCFSMStateEscape(StateID.UNIT_SID_ESCAPE, this));
        m_kMachine.AddState(new NPCFSMStateSufferTuji(StateID.UNIT_SID_SUFFER_TUJI, this));
        m_kMachine.AddState(new NPCFSMStateSufferYingji(StateID.UNIT_SID_SUFFER_YINGJI, this));
        m_kMachine.AddState(new NPCFSMStateSufferTrap(StateID.UNIT_SID_SUFFER_TRAP, this));
        // Three attack ids share UnitFSMStateAttack, each instance bound to its own StateID.
        // Approach, close and long-distance attacks can then be told apart by id while using one
        // implementation.
        m_kMachine.AddState(new UnitFSMStateAttack(StateID.UNIT_SID_ATTACK_APPROACH, this));
        m_kMachine.AddState(new UnitFSMStateAttack(StateID.UNIT_SID_ATTACK, this));
        m_kMachine.AddState(new UnitFSMStateAttack(StateID.UNIT_SID_ATTACK_LONGDISTANCE, this));
        m_kMachine.AddState(new UnitFSMStateDeath(StateID.UNIT_SID_DEATH, this));
        m_kMachine.AddState(new UnitFSMStateWin(StateID.UNIT_SID_WIN, this));
    }
}
