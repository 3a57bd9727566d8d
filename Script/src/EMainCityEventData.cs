internal enum EMainCityEventData {
	/// <summary>
	/// Indices 0 to 6 are contiguous.
	/// </summary>
	EMCED_ActivityID = 0, //活动ID
	EMCED_SubType = 1, //子活动类型
	EMCED_EventType = 2, //活动类型
	EMCED_SendBlessingCount = 3, //祝福发送的次数
	EMCED_ReceiveBlessingCount = 4, //祝福接受的次数
	EMCED_Int_FreeRefreshCount = 5, //免费刷新剩余次数
	EMCED_Int_RecoverStartTime = 6, //恢复开始的时间
}
