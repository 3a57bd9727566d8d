public enum ETalentButtonType
{
	/// <summary>
	/// Button states with implicit values from 0 to 3.
	/// </summary>
	ETBT_None = 0,	// 无
	ETBT_Open,		// 开放
	ETBT_Close,		// 锁定
	ETBT_Free,		// 免费
}
