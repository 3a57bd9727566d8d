public enum EFriendListType {
	/// <summary>
	/// List kinds start at 1, so 0 selects no list.
	/// </summary>
	EFLT_AllFriend = 1, // 全部玩家
	EFLT_OnLineFriend = 2, // 在线玩家
	EFLT_RemotePlayer = 3, // 推荐玩家
	EFLT_ReqFriend = 4, // 请求列表
	EFLT_AllyPlayer = 5, // 带鶼列表
}
