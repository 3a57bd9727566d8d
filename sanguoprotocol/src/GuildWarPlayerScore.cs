/*
 * Protobuf score row for one player in a guild war: rank, id, name, server, guild id and name,
 * total and round wins, and round contribution, all required.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarPlayerScore {
        [ProtoMember(1, IsRequired = true)]
        public uint rank = default(uint);
        [ProtoMember(2, IsRequired = true)]
        public uint player_id = default(uint);
        [ProtoMember(3, IsRequired = true)]
        public string player_name;
        [ProtoMember(4, IsRequired = true)]
        public uint server_id = default(uint);
        [ProtoMember(5, IsRequired = true)]
        public uint guild_id = default(uint);
        [ProtoMember(6, IsRequired = true)]
        public string guild_name;
        /// <summary>
        /// total_win and round_win are at tags 7 and 8, while GlobalWarPlayerScore puts round_win
        /// and round_contribution at tags 5 and 6, so the two layouts differ.
        /// </summary>
        [ProtoMember(7, IsRequired = true)]
        public uint total_win = default(uint);
        [ProtoMember(8, IsRequired = true)]
        public uint round_win = default(uint);
        [ProtoMember(9, IsRequired = true)]
        public uint round_contribution = default(uint);
    }
}
