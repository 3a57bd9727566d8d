/// <summary>
/// 对应 GPBuyCondition
/// </summary>
public enum EGPBuyCondition {
	/// <summary>
	/// The codes start at 1 for "no condition". 0 is not listed.
	/// </summary>
	GPBC_WITHOUT_ANY = 1, //< 无条件 
	GPBC_ZHANLI = 2, //< 战力
	GPBC_RECHARGE = 3, //< 累计充值数
	GPBC_CARD = 4, //< 指定武将拥有
	GPBC_LOGIN_RECORD = 5, //< 回归玩家
	GPBC_TIME = 6, //< 具体时间点
}
