/*
 * Room snapshot of four unsigned values and a GlobalRoomMemberList. Every member is optional, so
 * zeros and a null member list are not sent.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCNotifyGlobalRoomInfo
    {
        [ProtoMember(1)]
        public uint room_state;
        [ProtoMember(2)]
        public GlobalRoomMemberList player_list;
        [ProtoMember(3)]
        public uint master_id;
        [ProtoMember(4)]
        public uint room_id;
        [ProtoMember(5)]
        public uint start_match_time;
    }
}
