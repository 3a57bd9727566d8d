/// <summary>
/// Message numbers of the main-city activity screen.
/// </summary>
public enum ACTMsgType
{
    ACTMSG_TYPE_EVENT = (int)SSMsgType.SC_MAINCITYGAMEEVENT,
}
