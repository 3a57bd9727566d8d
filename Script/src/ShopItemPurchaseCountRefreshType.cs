/// <summary>
/// When a shop item's purchase count starts again (its nDaily).
/// </summary>
public enum ShopItemPurchaseCountRefreshType
{
    PPT_Forever,
    PPT_Today,
    PPT_Daily,
}
