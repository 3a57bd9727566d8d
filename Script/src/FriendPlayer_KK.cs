/// <summary>
/// A Kakao friend's game ranking entry: the friend's Kakao account and highest zhanli.
/// </summary>
public class FriendPlayer_KK
{
    public string accountID;
    public int maxZhanli;
}
