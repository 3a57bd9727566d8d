/*
 * Protobuf entry for one room member with player id, name, fighting and title, all optional
 * fields.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GlobalWarRoomMemberInfo {
        [ProtoMember(1)]
        public uint player_id = default(uint);
        [ProtoMember(2)]
        public string name;
        [ProtoMember(3)]
        public uint fighting = default(uint);
        [ProtoMember(4)]
        public uint title = default(uint);
    }
}
