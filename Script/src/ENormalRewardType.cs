public enum ENormalRewardType {
	/// <summary>
	/// The codes start at 58 and are shared reward ids, so existing numbers must not change.
	/// </summary>
	RNT_SMELT_REFRESH_STONE = 58, //火龙珠 *
	RNT_SMELT_RESET_STONE = 59, //屠龙珠 *
	RNT_RUNE_UPGRADE_STONE = 60, //符文升级石 *
	RNT_RUNE_REFINE_STONE = 61, //符文提炼石 *
	RNT_RUNE_ENCHANT_STONE = 62, //符文附灵石 *
	RNT_RUNE_SILVER_SHELL = 63, //海贝 *
	RNT_EQUIP_RESET_TICKET = 64, //重置符
	RNT_BATTLE_ARRAY_EXP = 65, //名将探索 *
	RNT_BATTLE_ARRAY_EXP_LAST_SEASON = 66, //上一个赛季名将探索经验
	RNT_LUCKY_COIN = 67, ///< 幸运币，点券换取，用于抽武将
	RNT_RUNE_SMRITI_STONE = 68, //符文逐梦石 *
	RNT_CC_FLYER = 69, //飞行节战力招募传单
	RNT_COLOR_STONE = 70, //战争之泪 *
	RNT_TOPARENA_CHANCE = 71, //武斗挑战次数 *
	RNT_SCHOOL_TRAIN = 72, //武将特训次数
	RNT_SCHOOL_UPGRADE = 73, //黄金时空卷轴
	RNT_SCHOOL_SPEED = 74, //拜师抵扣券
	RNT_MERCENARY_VALUE = 75, //雇佣经验
	/// <summary>
	/// 76 is skipped before this entry.
	/// </summary>
	RNT_GOLDEN_BEAN = 77, //金豆
}
