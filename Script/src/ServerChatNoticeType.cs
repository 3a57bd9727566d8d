/// <summary>
/// Kinds of server chat notices.
/// </summary>
public enum ServerChatNoticeType
{
    SCNT_NORMAL,
}
