/// <summary>
/// A Kakao friend as the channel SDK gives it.
/// </summary>
public class Friend_KK
{
    public string user_id;
    public string profile_image_url;
    public string nickname;
}
