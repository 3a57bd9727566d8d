/// <summary>
/// 对应 DllRunMode
/// </summary>
public enum EDllRunMode {
	/// <summary>
	/// The values are distinct powers of two (1, 2, 4, 8, 16), so modes can be OR-ed into one mask
	/// and tested with a bitwise AND. Keep any new mode a power of two.
	/// </summary>
	RM_TIMELIMIT = 1, //**< 限制时间进行推演 **
	RM_MANUAL = 2, //**< 手动进行推演(Debug模式) **
	RM_AUTO = 4, //**< 自动进行推演 **
	RM_REPLAY = 8, //**< 回放模式 **
	RM_VERIFY = 16, //** 验算模式 **
	RM_RECORDCENTER = 32,
}
