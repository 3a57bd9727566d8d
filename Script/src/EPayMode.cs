public enum EPayMode {
	/// <summary>
	/// Codes 0 to 2 match EPayType. Code 3 has no EPayType counterpart.
	/// </summary>
	PM_Money = 0, // 仅限金钱支付，如折扣商店.
	PM_CardSoul = 1, // 仅限武将魂支付.
	PM_MoneyOrCardSoul = 2, // (MobileCn)金钱或武将魂均可支付，支付时优先选择金钱.
	PM_MoneyAndCardSoul = 3, // (KorKakao)金钱和武将魂均可支付，支付时合理利用编辑器数据，如优先选武将魂.
}
