/*
 * Keeps the battle paused while the opening dialogue is on screen, then moves to the encourage
 * state. Enter marks the start conversation as the current dialogue state and broadcasts a pause.
 * Exit clears the dialogue state and broadcasts the resume, so the two must stay paired.
 */
using UnityEngine;

public class BattleStateStartConversation : FSMState
{
    public BattleStateStartConversation(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {

    }

    public override StateID CheckTransitions() 
    {
        StateID stateID = m_eID;

        // Both checks must clear before leaving: no dialogue is shown, and the extra-dialogue
        // count is zero or less.
        if (!Singleton<SYSTaskSystem>.Instance().GetDialogShow() && Singleton<SYSTaskSystem>.Instance().GetExDialogShow() <= 0)
        {
            stateID = StateID.BT_SID_ENCOURAGE;
        }
        return stateID;
    }

    public override void Update(float fDelta) 
    {      
    }

    public override void Enter()
    { 
        Singleton<SYSBattleSystem>.Instance().SetCurBattleDialogState(SYSBattleSystem.BATTLE_CONVERSATION.BC_BATTLE_START_CONVERSATION);        
        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, true);

        //For the Pre Battle View
        Game.Instance().GetBattlefield().BattleEffectCtlr.ActivateBackstage();
    }

    public override void Exit()
    {
        Singleton<SYSBattleSystem>.Instance().SetCurBattleDialogState(SYSBattleSystem.BATTLE_CONVERSATION.BC_NONE);
        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, false);
    }
}
