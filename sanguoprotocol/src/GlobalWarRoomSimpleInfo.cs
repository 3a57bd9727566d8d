/*
 * Protobuf room summary with only a room id and a total fighting value.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GlobalWarRoomSimpleInfo {
        [ProtoMember(1)]
        public uint room_id = default(uint);
        /// <summary>
        /// Uses tag 5, not 2, and the number must match the peer's definition.
        /// </summary>
        [ProtoMember(5)]
        public uint total_fighting = default(uint);
    }
}
