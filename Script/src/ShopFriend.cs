/// <summary>
/// A helper friend the card shop shows, known by its card id.
/// </summary>
public class ShopFriend
{
    public int vCard_id;
}
