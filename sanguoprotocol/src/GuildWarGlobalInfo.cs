/*
 * Protobuf state of a guild war: war index, round and stage indexes, stage end time, an
 * in_guild_war value and a master server, all optional uints left off when 0.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarGlobalInfo {
        [ProtoMember(1)]
        public uint guild_war_idx = default(uint);
        [ProtoMember(2)]
        public uint round_idx = default(uint);
        [ProtoMember(3)]
        public uint stage_idx = default(uint);
        [ProtoMember(4)]
        public uint stage_end_time = default(uint);
        [ProtoMember(5)]
        public uint in_guild_war = default(uint);
        [ProtoMember(6)]
        public uint master_server = default(uint);
    }
}
