public enum EInheritRlt {
	/// <summary>
	/// 0 is the only success code.
	/// </summary>
	EIN_SUCCESS = 0, // 成功
	EIN_USED = 1, // 已使用
	EIN_NO_CODE = 2, // 无此兑换码
	EIN_WRONG_CHANNEL = 3, // 渠道不符
}
