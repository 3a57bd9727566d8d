internal enum ELimitIntIndex {
	/// <summary>
	/// This set is indexed from 0, unlike ELimitIndex, which starts at 1.
	/// </summary>
	LII_TroopCount = 0, // 兵力上限
	LII_CardUpgrade = 1, // 武将修炼等级
}
