/*
 * Protobuf bid feed entry with a name and a bid count, both optional.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarBidFeedNode {
        [ProtoMember(1)]
        public string name;
        [ProtoMember(2)]
        public uint bid_count = default(uint);
    }
}
