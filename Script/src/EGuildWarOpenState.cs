public enum EGuildWarOpenState {
	/// <summary>
	/// 0 means closed, so a zeroed state reads as not started.
	/// </summary>
	EGWOS_CLOSE = 0, // 未开启
	EGWOS_OPEN = 1, // 已开启
}
