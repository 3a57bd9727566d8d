/*
 * Protobuf command entry with a command id, a command type, a building id and a send time, all
 * optional uints.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarMasterCmdNode {
        [ProtoMember(1)]
        public uint cmd_id = default(uint);
        [ProtoMember(2)]
        public uint cmd_type = default(uint);
        [ProtoMember(3)]
        public uint building_id = default(uint);
        [ProtoMember(4)]
        public uint send_time = default(uint);
    }
}
