/*
 * Waits for the battle lottery screen to close, then sends the battle state machine to exit. Enter
 * shows the UI and listens for its close message, and the handler sets a flag that
 * CheckTransitions reads on later checks. Exit stops listening and closes the UI.
 */
using UnityEngine;
using sanguoprotocol;

public class BattleStateLottery : FSMState
{
    private bool m_bLotteryFinish = false;

    public BattleStateLottery(StateID eID, FSMControl kControl) : base(eID, kControl) 
    {
    }

    public override StateID CheckTransitions() 
    {
        if (m_bLotteryFinish)
        {
            return (StateID.BT_SID_EXIT);
        }
        return m_eID;
    }

    public override void Update(float fDelta) 
    { 
    }

    public override void Enter() 
    {
        MessageHelper.AddListener(MessageName.MN_BattleLotteryUIClose, new MessageHandler(this.OnLotteryFinished));
        Game.Instance().GetBattlefield().ShowBattleLotteryUI();
    }

    public override void Exit() 
    {
        MessageHelper.RemoveListener(MessageName.MN_BattleLotteryUIClose, new MessageHandler(this.OnLotteryFinished));
        Game.Instance().GetBattlefield().CloseBattleLotteryUI();
    }

    public void OnLotteryFinished()
    {
        m_bLotteryFinish = true;
    }
}
