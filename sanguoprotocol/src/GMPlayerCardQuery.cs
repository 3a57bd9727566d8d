/*
 * Protobuf request naming a server id and a player id, both required ints.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMPlayerCardQuery {
        [ProtoMember(1, IsRequired = true)]
        public int nServerID = default(int);
        [ProtoMember(2, IsRequired = true)]
        public int nPlayerID = default(int);
    }
}
