public enum EGuildType {
	/// <summary>
	/// EGT_COUNT (2) is the number of sides and can size per-side arrays.
	/// </summary>
	EGT_RED = 0, // 红方
	EGT_BLUE = 1, // 蓝
	EGT_COUNT = 2, // 种类数量 
}
