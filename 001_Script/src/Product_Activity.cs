/// <summary>
/// The lottery activities the card shop labels, by their activity type (SYSLotteryCard.m_lActivityType).
/// </summary>
public enum Product_Activity
{
    Product_Activity_Wheel = (int)EActivityType.EAT_ExtraReward,
    Product_Activity_Accumu = (int)EActivityType.EAT_Accumulation,
    Product_Activity_WinExtra = (int)EActivityType.EAT_MagicWeaponLottery,
}
