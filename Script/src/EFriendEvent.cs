internal enum EFriendEvent {
	/// <summary>
	/// Here 0 is a failure (count used up) and 1 is success. This is the reverse of the friend
	/// request codes, where 0 means OK.
	/// </summary>
	EFE_CountNotEnough = 0, // 次数不足
	EFE_Success = 1, // 送信成功
	EFE_PlayerNotOnLine = 2, // 不在线
	EFE_NotFriend = 3, // 对方不是好友
	EFE_NoFriendValue = 4, // 带鶼没有好友度可添加
}
