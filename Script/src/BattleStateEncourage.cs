/***********************************Header*****************************************
 * FileName:                BattleStateEncourage.cs
 * Description:             战斗状态机,鼓舞阶段
 * ***********************************Header****************************************/

using UnityEngine;

/// <summary>
/// Battle state for the encourage phase. It shows the encourage panel and morale bar with the skill
/// and warrior buttons hidden. It moves to fighting after 5 seconds, or at once when there is no
/// encourage morale.
/// </summary>
public class BattleStateEncourage : FSMState
{
    #region member
    public BattleStateEncourage(StateID eID, FSMControl kControl)
        : base(eID, kControl)
	{
	}

    bool m_bGoToNextState = false;
    /// <summary>
    /// Seconds accumulated since the state was created, compared against 5.0 in Update.
    /// </summary>
    float m_fTick = 0.0f;
	#endregion


	#region interface for FSM
	public override StateID CheckTransitions()
	{
        if (m_bGoToNextState)
            return StateID.BT_SID_FIGHTING;

        return m_eID;
	}

    public override void Update(float fDelta)
    {
        m_fTick += fDelta;
        // The comparison is strictly greater, so the phase lasts a little over 5 s of summed frame
        // time.
        if (m_fTick > 5.0f)
            m_bGoToNextState = true;
    }

    public override void Enter()
    {
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowEncourageRoot(true, (int)SYSBattleSystem.Instance().m_fEncourageMoral, false);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowSkillCastBtnRoot(false);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowWarriorsBtnRoot(false);
        // The red side's morale from the logic module is pushed to the warriors before the bar is
        // shown.
        float fMoraleRed = LogicDllInterface.GetMorale(0);
        Game.Instance().GetBattlefield().GetWarriors().SetMorale(ESide.SIDE_Red, fMoraleRed);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowMoraleBar(true);

        // Zero or negative encourage morale skips the phase: the panel is hidden and the flag is
        // set so the next check goes to fighting.
        if(SYSBattleSystem.Instance().m_fEncourageMoral <= 0.0f)
        {
            Game.Instance().GetBattlefield().m_kUIBattlefield.ShowEncourageRoot(false, 1, true);
            m_bGoToNextState = true;
        }

        Game.Instance().GetBattlefield().GetAudioLogic().Play();
    }

	public override void Exit()
	{
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowEncourageRoot(false, 1, true);
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowSkillCastBtnRoot(true);
        // Exit undoes every hide done in Enter and also sets this first-show flag.
        Game.Instance().GetBattlefield().m_kUIBattlefield.bFlagFirstShowBtn = true;
        Game.Instance().GetBattlefield().m_kUIBattlefield.ShowWarriorsBtnRoot(true);
    }
	#endregion
}
