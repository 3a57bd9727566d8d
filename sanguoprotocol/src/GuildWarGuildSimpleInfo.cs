/*
 * Protobuf guild summary used inside GuildWarPairNode and GuildWarSingleServerGuilds, with id,
 * name, rank, level, total fighting, server, member count, backup_flag and master name.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarGuildSimpleInfo {
        /// <summary>
        /// Every field is optional, so fields that are 0 are left off the wire and read back as 0.
        /// </summary>
        [ProtoMember(1)]
        public uint guild_id = default(uint);
        [ProtoMember(2)]
        public string guild_name;
        [ProtoMember(3)]
        public uint rank = default(uint);
        [ProtoMember(4)]
        public uint level = default(uint);
        [ProtoMember(5)]
        public uint total_fighting = default(uint);
        [ProtoMember(6)]
        public uint server_id = default(uint);
        [ProtoMember(7)]
        public uint mem_count = default(uint);
        [ProtoMember(8)]
        public uint backup_flag = default(uint);
        [ProtoMember(9)]
        public string master_name;
    }
}
