/// <summary>
/// Message numbers of the main-city activity screen.
/// </summary>
public enum ACTMsgType
{
    ACTMSG_TYPE_EVENT = SSMsgType.SC_MAINCITYGAMEEVENT,
}
