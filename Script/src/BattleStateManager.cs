/*
 * Builds the battle state machine and drives it from the owner's per-frame update. The start
 * conversation state is the default, and each state picks its own successor. For example, the
 * conversation state moves to encourage, and the result state moves to lottery, activity or exit.
 */
using UnityEngine;

public class BattleStateManager : FSMControl
{
    public BattleStateManager()
    {
        BattleStateStartConversation pStartConversation = new BattleStateStartConversation(StateID.BT_SID_BATTLE_START_CONVERSATION, this);
        m_kMachine.AddState(pStartConversation);
        m_kMachine.SetDefaultState(pStartConversation);
        m_kMachine.AddState(new BattleStateEncourage(StateID.BT_SID_ENCOURAGE, this));
        m_kMachine.AddState(new BattleStateFighting(StateID.BT_SID_FIGHTING, this));
        m_kMachine.AddState(new BattleStateEndConversation(StateID.BT_SID_BATTLE_END_CONVERSATION, this));
        m_kMachine.AddState(new BattleStateResult(StateID.BT_SID_RESULT, this));
        m_kMachine.AddState(new BattleStateLottery(StateID.BT_SID_LOTTERY, this));
        m_kMachine.AddState(new BattleStateActivity(StateID.BT_SID_ACTIVITY, this));
        m_kMachine.AddState(new BattleStateExit(StateID.BT_SID_EXIT, this));
    }

    // 上一层需要继续执行  刷新状态机 更新战场内容
    public void Update(float fDelta)
    {
        m_kMachine.UpdateMachine(fDelta);
    }
}
