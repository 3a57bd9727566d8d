/***********************************Header*****************************************
 * FileName:                BattleStateEndConversation.cs
 * Description:             战斗状态机,对话阶段
 * ***********************************Header****************************************/

using UnityEngine;

/// <summary>
/// Battle state for the closing dialogue. It pauses the battle and greys the camera on a loss, then
/// waits until no task dialogue is showing. On leaving, it shows the result screen and unpauses.
/// </summary>
public class BattleStateEndConversation : FSMState
{
    #region member
    public BattleStateEndConversation(StateID eID, FSMControl kControl) 
        : base(eID, kControl)
	{
	}
	#endregion

	#region interface for FSM
	public override StateID CheckTransitions()
	{
        StateID eNextStateID = m_eID;
        //结束对话
        if (!Singleton<SYSTaskSystem>.Instance().GetDialogShow() && Singleton<SYSTaskSystem>.Instance().GetExDialogShow() <= 0)
        {
            eNextStateID = StateID.BT_SID_RESULT;
        }

		return eNextStateID;
	}

    public override void Update(float fDelta)
    {

    }

    public override void Enter()
    {
        bool bRedSideWin = (LogicDllInterface.GetRedSideWin() == 1);

        // The grey filter applies only on a loss, and only if the main camera has the effect
        // component.
        if (!bRedSideWin)
        {
            GrayscaleEffect effect = Camera.main.GetComponent<GrayscaleEffect>();
            if (effect)
            {
                effect.enabled = true;
            }
        }

        Singleton<SYSBattleSystem>.Instance().SetCurBattleDialogState(SYSBattleSystem.BATTLE_CONVERSATION.BC_BATTLE_END_CONVERSATION);
        MessageHelper.Broadcast(MessageName.MN_BattlePause, true);
        Game.Instance().GetBattlefield().BattleEffectCtlr.ActivateBackstage();
    }

    public override void Exit()
    {
        int iTime = 0;
        int iMorale = 0;
        int iHealth = 0;

        bool bRedSideWin = (LogicDllInterface.GetRedSideWin() == 1);

        // The star values are filled through ref parameters. The zero starting values are what get
        // passed on if the call leaves them unset.
        LogicDllInterface.GetBattleStars(ref iTime, ref iMorale, ref iHealth);
        Game.Instance().GetBattlefield().ShowBattleResultUI(bRedSideWin, iTime, iMorale, iHealth);

        // The dialog state is reset and the battle unpaused only after the result UI is requested,
        // reversing what Enter set.
        Singleton<SYSBattleSystem>.Instance().SetCurBattleDialogState(SYSBattleSystem.BATTLE_CONVERSATION.BC_NONE);
        MessageHelper.Broadcast(MessageName.MN_BattlePause, false);
    }
	#endregion
}
