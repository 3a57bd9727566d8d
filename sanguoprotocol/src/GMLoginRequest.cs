/*
 * Protobuf login message with username, password and signature strings, all marked required so
 * each is always written.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMLoginRequest {
        [ProtoMember(1, IsRequired = true)]
        public string username;
        [ProtoMember(2, IsRequired = true)]
        public string password;
        [ProtoMember(3, IsRequired = true)]
        public string signature;
    }
}
