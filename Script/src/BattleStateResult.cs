/*
 * Holds the battle on the result screen until the result UI reports that it has closed, then picks
 * the next state. Enter only listens for the close message, and Exit stops listening and closes
 * the result UI.
 */
using UnityEngine;
using sanguoprotocol;


public class BattleStateResult : FSMState
{
    private bool m_bShowResultFinished = false;

    public BattleStateResult(StateID eID, FSMControl kControl) : base(eID, kControl) 
    {
    }

    public override StateID CheckTransitions() 
    {
        // The checks run in order, so a replay always exits, even for battle types 2 or 7. Battle
        // type 3 goes to the activity state only on a win; a lost type 3 battle falls through to
        // the lottery check and then to exit.
        if (m_bShowResultFinished == true)
        {
            if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY))
            {
                return (StateID.BT_SID_EXIT);
            }
            if (Singleton<SYSBattleSystem>.Instance().GetBattleType() == 3 && Singleton<SYSBattleSystem>.Instance().m_bWin)
            {
                return (StateID.BT_SID_ACTIVITY);
            }
            if (Singleton<SYSBattleSystem>.Instance().GetBattleType() == 2 ||
                Singleton<SYSBattleSystem>.Instance().GetBattleType() == 7)
            {
                return (StateID.BT_SID_LOTTERY);
            }

            return (StateID.BT_SID_EXIT);
        }
        return m_eID;
    }

    public override void Update(float fDelta) 
    { 
    }

    public override void Enter() 
    {
        MessageHelper.AddListener(MessageName.MN_BattleResultUIClose, new MessageHandler(this.OnMsgResultUIClose));
    }

    public override void Exit() 
    {
        MessageHelper.RemoveListener(MessageName.MN_BattleResultUIClose, new MessageHandler(this.OnMsgResultUIClose));
        Game.Instance().GetBattlefield().CloseBattleResultUI();
    }

    private void OnMsgResultUIClose()
    {
        m_bShowResultFinished = true;
    }
}
