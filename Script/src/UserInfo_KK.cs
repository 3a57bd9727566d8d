/// <summary>
/// The signed-in Kakao user as the channel SDK gives it.
/// </summary>
public class UserInfo_KK
{
    public string kkuid;
    public bool can_be_sent;
    public bool message_blocked;
}
