public enum EJianghunType {
	/// <summary>
	/// JT_Count (5) is one past the highest value; 0 is not a valid soul type.
	/// </summary>
	JT_Jiangjun = 1, // 将军魂
	JT_Yongjiang = 2, // 勇将魂
	JT_Zhijiang = 3, // 智将魂
	JT_Ceshi = 4, //测试副本掉落（1倍金币）
	JT_Count = 5,
}
