public enum ENPCTYPE {
	/// <summary>
	/// 0 means none.
	/// </summary>
	None = 0,
	ENPC = 1,
	ETransferPoint = 2, // 传送点, 如进入炼狱关卡的门。
	EGiftBox = 3, // 过图后自动出现的一个宝箱。
	EActivityNPC = 4, // 活动NPC
	EHolidayTalkNPC = 5, // 道宫供奉仙童
	ENPCTYPE_RESERVE = 6, // 红包活动NPC
}
