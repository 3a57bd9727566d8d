/***********************************Header*****************************************
 * FileName:	            	BattleStateExit.cs
 * Description:		            战斗状态机,退出阶段
 * ***********************************Header****************************************/

using UnityEngine;

/// <summary>
/// Final battle state: CheckTransitions always returns its own ID, so it is never left.
/// </summary>
public class BattleStateExit : FSMState
{
    #region member
    public BattleStateExit(StateID eID, FSMControl kControl) 
        : base(eID, kControl)
	{
	}
    #endregion

    #region interface for FSM
    public override StateID CheckTransitions()
    {
        return m_eID;
    }

    public override void Update(float fDelta)
    {

    }

    public override void Enter()
    {
        //如果是联盟boss战，则置空联盟boss战名称
        if (Singleton<SYSGuildAndGlobleInterface>.Instance().m_bFighting && SYSBattleSystem.Instance().m_bWin)
        {
            Singleton<SYSGuildAndGlobleInterface>.Instance().m_sDefeatEnemy = string.Empty;
        }
        // Broadcast on every entry, whatever the fight type or outcome.
        MessageHelper.Broadcast(MessageName.MN_ExitBattlefield);
    }

    public override void Exit()
    {

    }
    #endregion
}
