public enum ENewPlayerUIType {
	/// <summary>
	/// ENP_Count (3) is one past the last value; 0 is unused.
	/// </summary>
	ENP_Login = 1, // 新手登录活动
	ENP_Tast = 2, // 新手任务
	ENP_Count = 3,
}
