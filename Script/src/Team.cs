/// <summary>
/// No team is 0. The values after ERS_TeamReady run 2 to 4 implicitly.
/// </summary>
public enum ERoomState
{
	ERS_NoTeam = 0,		// 无队伍
	ERS_TeamReady = 1,	// 组队准备中
	ERS_TeamJoin,		// 加入队伍
	ERS_TeamFight,		// 队伍战斗中
    ERS_TeamPunish,     // 惩罚时间
}

/// <summary>
/// Each operation has an explicit value from 0 to 13.
/// </summary>
public enum ETeamOp
{
    ETO_TEAM_LIST = 0,          // 查看队伍列表。

    ETO_ADD_TEAM = 1,           // 加入队伍.
    ETO_LEAVE_TEAM = 2,         // 离开队伍。
    ETO_KICK_PLAYER = 3,        // 剔除
    ETO_INVITE_PLAYER = 4,      // 邀请。

    ETO_CHAT = 5,               // 聊天

    ETO_GET_READY = 6,          // 请求准备

    ETO_FIGHT = 7,              // 约战

    ETO_FINISH = 8,             // 完成约战

    ETO_GET_TOP = 9,            // 查看队伍 前三名

    ETO_CREATE_TEAM = 10,        // 创建队伍

    ETO_ENTER_BUZHEN = 11,      // 进入布阵界面前，

    ETO_SYNC_BUZHEN = 12,        // 服务器需要做的处理

    ETO_MERCENARY_ADD_TEAM = 13,   // 加入雇佣兵队伍
}
