internal enum EGuildActivityType {
	/// <summary>
	/// 0 means the entry is not an activity.
	/// </summary>
	GUILD_ACTIVITY_NULL = 0, // 不是活动
	GUILD_ACTIVITY_HUANGJINRUQIN = 1, // 黄巾入侵活动
	GUILD_ACTIVITY_JUBAOPEN = 2, // 聚宝盆活动
}
