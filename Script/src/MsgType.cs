/// <summary>
/// Message numbers of activity screens.
/// </summary>
public enum MsgType
{
    MSG_ACTIVITY_EVENT_ANSWER = SSMsgType.SC_ANSWERGAME,
}
