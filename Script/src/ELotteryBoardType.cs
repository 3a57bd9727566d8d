public enum ELotteryBoardType {
	/// <summary>
	/// The codes start at 1 and name display regions.
	/// </summary>
	LBT_1 = 1, // 武将名称区 
	LBT_2 = 2, // 武将名称下方区 
	LBT_3 = 3, // 所有新武将区 
}
