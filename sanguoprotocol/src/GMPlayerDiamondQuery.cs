/*
 * Protobuf request carrying one required player id int.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMPlayerDiamondQuery {
        [ProtoMember(1, IsRequired = true)]
        public int nPlayerID = default(int);
    }
}
