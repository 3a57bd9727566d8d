/// <summary>
/// Cash gift bag kinds by CSVCashGiftBag.nGiftType, following ECashGiftBagType (1 to 6); the
/// new-monster bag is the one shown at a fixed 180 scale, as the reminder shows its advance bag.
/// </summary>
public enum CashGiftBagTypePool
{
    CGT_NewMonster = 7,
    CGT_EquipTreasure = 8,
}
