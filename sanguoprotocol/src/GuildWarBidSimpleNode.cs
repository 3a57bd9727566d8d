/*
 * Protobuf bid entry that adds guild_id at tag 1, which puts name and bid_count at tags 2 and 3
 * rather than 1 and 2 as in GuildWarBidFeedNode.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarBidSimpleNode {
        [ProtoMember(1)]
        public uint guild_id = default(uint);
        [ProtoMember(2)]
        public string name;
        [ProtoMember(3)]
        public uint bid_count = default(uint);
    }
}
