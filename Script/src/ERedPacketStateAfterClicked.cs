public enum ERedPacketStateAfterClicked {
	/// <summary>
	/// 0 means not clicked; 2 and 3 are different kinds of failure.
	/// </summary>
	ERPSAC_None = 0, //没有点击过
	ERPSAC_Successed = 1, //成功领取
	ERPSAC_Failed1 = 2, // 抢到了却被别人领走了
	ERPSAC_Failed2 = 3, // 点的时候被别人领走了
}
