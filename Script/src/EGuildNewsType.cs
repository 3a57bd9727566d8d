internal enum EGuildNewsType {
	/// <summary>
	/// For type 4 the row uses the rank value.
	/// </summary>
	GUILD_NEWS_MEMBER_DONATE = 0, // 成员捐款
	GUILD_NEWS_GUILD_UPGRADE = 1, // 军团升级
	GUILD_NEWS_RANK_IMPROVE = 2, // 个人排名上升 
	GUILD_NEWS_BE_VICE_MASTER = 3, // 成为副会长
	GUILD_NEWS_HUANGJIN_RANK = 4, // 黄巾奖励，行数用rank值
}
