/// <summary>
/// Message numbers of the mail replies.
/// </summary>
public enum MSGID
{
    MSGID_MAILASSET_UPDATE = 20101,
    MSGID_MAILDETAIL_UPDATE,
    MSGID_CS_MailRead_Update,
    MSGID_CS_MailGetAffix_Update,
}
