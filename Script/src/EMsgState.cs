/// <summary>
/// Chat message states numbered 0 to 2.
/// </summary>
internal enum EMsgState {
	EMS_OnSelect = 0, // 聊天页面正在打开中
	EMS_NewMsg = 1, // 有新消息提醒，但是聊天框没打开
	EMS_Nothing = 2,
}
