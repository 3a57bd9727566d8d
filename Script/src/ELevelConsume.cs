public enum ELevelConsume {
	/// <summary>
	/// The values are 1, 2 and 3. They are plain codes, not bit flags: 3 equals 1 | 2.
	/// </summary>
	ELC_Res = 0x01, //<! 消耗资源 *
	ELC_ChallangeCount = 0x02, //<! 挑战次数 *
	ELC_GongFangCount = 0x03, //<! 攻防次数 *
}
