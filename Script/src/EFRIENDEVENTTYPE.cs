/// <summary>
/// 对应 FRIENDEVENTTYPE
/// </summary>
public enum EFRIENDEVENTTYPE {
	/// <summary>
	/// 0 is the only success code; every other value is a reason the friend request was turned
	/// down.
	/// </summary>
	FRIEND_REQ_OK = 0, // 好友请求成功
	FRIEND_REQ_SELF_FULL = 1, // 请求者的好友数量已达上限
	FRIEND_REQ_TARGET_FULL = 2, // 目标玩家的好友数量已达上限
	FRIEND_REQ_ALREADY = 3, // 已请求对方为好友
	FRIEND_REQ_INVALID_TARGET = 4, // 非法目标玩家
	FRIEND_REQ_HAS_REQ = 5, // 已存在待处理的请求
}
