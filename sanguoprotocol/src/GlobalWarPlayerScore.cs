/*
 * Protobuf record of one player's standing: rank, id, name, server, round wins, round contribution
 * and room id, all required.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GlobalWarPlayerScore {
        [ProtoMember(1, IsRequired = true)]
        public uint rank = default(uint);
        [ProtoMember(2, IsRequired = true)]
        public uint player_id = default(uint);
        [ProtoMember(3, IsRequired = true)]
        public string player_name;
        [ProtoMember(4, IsRequired = true)]
        public uint server_id = default(uint);
        /// <summary>
        /// round_win and round_contribution sit at tags 5 and 6 here but at 8 and 9 in
        /// GuildWarPlayerScore, so bytes of one type can't be read as the other.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public uint round_win = default(uint);
        [ProtoMember(6, IsRequired = true)]
        public uint round_contribution = default(uint);
        [ProtoMember(7, IsRequired = true)]
        public uint room_id = default(uint);
    }
}
