/*
 * Protobuf pair of a guild id and its rank, both optional.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarGuildRanking {
        [ProtoMember(1)]
        public uint guild_id = default(uint);
        [ProtoMember(2)]
        public uint rank = default(uint);
    }
}
