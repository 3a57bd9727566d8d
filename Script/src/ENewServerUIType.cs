internal enum ENewServerUIType {
	/// <summary>
	/// The codes start at 1.
	/// </summary>
	ENS_Rank = 1, // 排行榜
	ENS_Score = 2, // 积分任务
	ENS_Store = 3, // 超值商店
	ENS_ActivityTime = 4, // 活动时间
	ENS_GetCardSoul = 5, // 获得武将魂
	ENS_CostCardSoul = 6, // 消耗武将魂
}
