public enum EGuideState {
	/// <summary>
	/// The states advance in order: preview (0), guiding (1), over (2).
	/// </summary>
	Preview = 0, // 引导预备状态
	Guiding = 1, // 正在进行引导
	Over = 2, // 引导已经结束
}
