/*
 * Protobuf pairing of two GuildWarGuildSimpleInfo guilds, a and b, with a result and a score for
 * each side plus a uint result list per side.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarPairNode {
        [ProtoMember(1, IsRequired = true)]
        public GuildWarGuildSimpleInfo guild_info_a = null;
        [ProtoMember(2, IsRequired = true)]
        public GuildWarGuildSimpleInfo guild_info_b = null;
        [ProtoMember(3, IsRequired = true)]
        public uint battle_rlt_a = default(uint);
        [ProtoMember(4, IsRequired = true)]
        public uint battle_rlt_b = default(uint);
        [ProtoMember(5, IsRequired = true)]
        public uint battle_score_a = default(uint);
        [ProtoMember(6, IsRequired = true)]
        public uint battle_score_b = default(uint);
        /// <summary>
        /// rlts_a and rlts_b are independent lists; nothing here keeps their lengths equal, and an
        /// empty one can read back as null.
        /// </summary>
        [ProtoMember(7)]
        public List<uint> rlts_a;
        [ProtoMember(8)]
        public List<uint> rlts_b;
    }
}
