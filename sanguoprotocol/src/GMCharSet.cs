/*
 * Protobuf message pairing a head string with a charSet string, both always written.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMCharSet {
        [ProtoMember(1, IsRequired = true)]
        public string head;
        [ProtoMember(2, IsRequired = true)]
        public string charSet;
    }
}
