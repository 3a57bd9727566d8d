/// <summary>
/// 与Server/PB/Supermarket.proto中的PayType保持一致
/// </summary>
public enum EPayType {
	/// <summary>
	/// This must match PayType in Supermarket.proto.
	/// </summary>
	PT_Money = 0, // 金钱
	PT_CardSoul = 1, // 武将魂
	PT_MoneyOrCardSoul = 2, // 金钱或武将魂均可
}
