/// <summary>
/// The lottery activities the card shop labels, by their activity type (SYSLotteryCard.m_lActivityType).
/// </summary>
public enum Product_Activity
{
    Product_Activity_Wheel = EActivityType.EAT_ExtraReward,
    Product_Activity_Accumu = EActivityType.EAT_Accumulation,
    Product_Activity_WinExtra = EActivityType.EAT_MagicWeaponLottery,
}
