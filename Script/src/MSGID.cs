/// <summary>
/// Message numbers of the mail replies, as the protocol numbers them.
/// </summary>
public enum MSGID
{
    MSGID_MAILASSET_UPDATE = ProtocolType.SC_MAIL_BASE_INFO,
    MSGID_MAILDETAIL_UPDATE = ProtocolType.SC_MAIL_DETAIL_INFO,
    MSGID_CS_MailRead_Update = ProtocolType.SC_MAIL_READ,
    MSGID_CS_MailGetAffix_Update = ProtocolType.SC_MAIL_GET_AFFIX,
}
