public enum ELotStoneResMsgType {
	/// <summary>
	/// 0 means no result message.
	/// </summary>
	ESRMT_None = 0,
	ESRMT_Result = 1, // 抽卡结果
	ESRMT_Reward = 2, // 发送奖励
}
