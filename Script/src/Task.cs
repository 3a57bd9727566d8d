/********************************************************
 *  任务类型            
 ********************************************************/
public enum ETrigerType
{
    /// <summary>
    /// Numbering starts at 1, so 0 matches no trigger type.
    /// </summary>
    TT_Time = 1,    // 定时任务，需要服务器推送到该OBJ，客户端应该清理掉此obj
    TT_Force=2,     // 强制弹出提示，必须刷掉任务 标题，对战斗过程中携带的任务。
    TT_Card=3,      // NPC。需要有卡牌信息
    TT_Task=4,      // 非NPC，后台NPC等。
}

/********************************************************
 *  任务状态            
 ********************************************************/
public enum ETaskShowType
{
    /// <summary>
    /// Values rise from 1 to 3 through the available, in-progress and claimable states.
    /// </summary>
    ETST_Free = 1,     	// 可接
	ETST_Process = 2,	// 进行中
    ETST_Finish = 3,   	// 可领取
}

/********************************************************
 *  任务对话触发时机            
 ********************************************************/
public enum ETaskDialogTrigerType
{
    /// <summary>
    /// Starts at 0, and later members count up to 6, so inserting one shifts every value after it.
    /// </summary>
    TDT_Location = 0,
    TDT_BuzhenUI,
    TDT_BattleBegin,
    TDT_BattleMid,
    TDT_BattleWin,
    TDT_BattleLose,
    TDT_Tuitu,
}
