internal enum ELevelState {
	/// <summary>
	/// These are plain codes, not bit flags: 3 equals 1 | 2.
	/// </summary>
	ELS_None = 0x00,
	ELS_Cur = 0x01, // 当前挑战关卡 
	ELS_Passed = 0x02, // 已通过的关卡 
	ELS_NotPass = 0x03, // 未通过且已攻破的关卡
}
