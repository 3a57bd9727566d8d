/// <summary>
/// Message and event numbers of the large-map heartbeat and remote player views.
/// </summary>
public class sangodef
{
    public class MsgType
    {
        public const int HeartBeatGame_ViewInAdd = 20001;
        public const int HeartBeatGame_ViewInRemove = 20002;
        public const int HeartBeatGame_ViewInMove = 20003;
        public const int MSG_ENTER_RESULT_LARGEMAP = 20004;
    }

    public class EventType
    {
        public const int EventType_CasualFightResult = 20001;
        public const int EventType_LookupRemotePlayerInfo = 20002;
    }
}
