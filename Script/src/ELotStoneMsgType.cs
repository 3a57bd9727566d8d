public enum ELotStoneMsgType {
	/// <summary>
	/// 0 means no message.
	/// </summary>
	ESMT_None = 0,
	ESMT_Lottery = 1, // 单次抽卡
	ESMT_Reward = 2, // 接受奖励
	ESMT_Luck = 3, // 进入幸运抽卡
}
