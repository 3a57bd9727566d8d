/// <summary>
/// Game events the screens send through SYSEventSystem, valued as the request they go out as.
/// </summary>
public class SYSEventDefine
{
    public enum eMailContent
    {
        EMailRead = ProtocolType.CS_MAIL_DETAIL_INFO,
        EMailGrepAffix = ProtocolType.CS_MAIL_GET_AFFIX,
    }
}
