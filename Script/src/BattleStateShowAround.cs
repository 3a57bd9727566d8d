/*
 * Plays the battlefield's opening show and moves to the start conversation once the completion
 * event fires. Enter subscribes and then activates the show, and Exit unsubscribes so that a later
 * completion no longer sets the flag.
 */
using UnityEngine;

public class BattleStateShowAround : FSMState
{
    private bool m_bGoToNextState;
    public BattleStateShowAround(StateID eID, FSMControl kControl)
        : base(eID, kControl)
    {

    }

    public override StateID CheckTransitions() 
    {
        if (m_bGoToNextState)
        {
            return StateID.BT_SID_BATTLE_START_CONVERSATION;
        }
        return m_eID;
    }

    public override void Update(float fDelta) 
    {   
    }

    public override void Enter()
    {
        EventCenter.Battlefield.OpeningShowCompletedEvent += this.OnBattlefieldOpeningShowCompleted;
        Game.Instance().GetBattlefield().BattleEffectCtlr.ActivateOpeningShow();
    }
    public override void Exit() 
    {
        EventCenter.Battlefield.OpeningShowCompletedEvent -= this.OnBattlefieldOpeningShowCompleted;
    }

    private void OnBattlefieldOpeningShowCompleted()
    {
        m_bGoToNextState = true;
    }
}
