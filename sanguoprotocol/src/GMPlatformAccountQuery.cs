/*
 * Protobuf request carrying one account id string as required tag 1.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMPlatformAccountQuery {
        [ProtoMember(1, IsRequired = true)]
        public string strAccountID;
    }
}
