public enum EExtraReward {
	/// <summary>
	/// These are upper limits, not identifiers. The listed order does not follow the values (7 is
	/// listed before 3).
	/// </summary>
	EER_Max_Lottype = 7, //< 最大抽奖类型
	EER_Max_RewardType = 3, //< 最大奖励类型
}
