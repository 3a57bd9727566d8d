/// <summary>
/// 对应 GiftConditionType
/// </summary>
public enum EGiftConditionType {
	/// <summary>
	/// 0 means no condition, which is different from 1, a free claim.
	/// </summary>
	EGCT_None = 0, //< 无条件 
	EGCT_Free = 1, //< 免费领取
	EGCT_Zhanli = 2, //< 战力条件
	EGCT_Recharge = 3, //< 充值达到数量
	EGCT_Card = 4, //< 上场武将
	EGCT_LoginTimes = 5, //< 登录天数
	EGCT_TimeLimit = 6, //< 时间到期
}
