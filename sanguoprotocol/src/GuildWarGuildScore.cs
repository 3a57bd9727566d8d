/*
 * Protobuf score row for one guild: rank, server, guild id and name, win count, and its own and
 * opponent scores, all required.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarGuildScore {
        [ProtoMember(1, IsRequired = true)]
        public uint rank = default(uint);
        [ProtoMember(2, IsRequired = true)]
        public uint server_id = default(uint);
        [ProtoMember(3, IsRequired = true)]
        public uint guild_id = default(uint);
        [ProtoMember(4, IsRequired = true)]
        public string guild_name;
        [ProtoMember(5, IsRequired = true)]
        public uint win_count = default(uint);
        /// <summary>
        /// self_score and opponent_score are separate fields, and nothing here derives or checks
        /// one from the other.
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public uint self_score = default(uint);
        [ProtoMember(7, IsRequired = true)]
        public uint opponent_score = default(uint);
    }
}
