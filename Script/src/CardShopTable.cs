/// <summary>
/// Card shop settings: the shop shows three helper friends (Shop's list starts with room for 3).
/// </summary>
public class CardShopTable
{
    public const int DEFAULT_FRIENDS_COUNT = 3;
}
