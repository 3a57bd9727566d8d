/*
 * Protobuf room summary with room id, master name, average fighting and member count, all
 * optional, so zeros are omitted.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GlobalWarRoomInfo {
        [ProtoMember(1)]
        public uint room_id = default(uint);
        [ProtoMember(2)]
        public string master_name;
        [ProtoMember(3)]
        public uint avg_fighting = default(uint);
        [ProtoMember(4)]
        public uint mem_count = default(uint);
    }
}
