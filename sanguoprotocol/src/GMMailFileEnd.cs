/*
 * Protobuf message closing an operation for a client and giving nPackCount as an int; all three
 * fields are required.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMMailFileEnd {
        [ProtoMember(1, IsRequired = true)]
        public int nOperationID = default(int);
        [ProtoMember(2, IsRequired = true)]
        public int nClientID = default(int);
        [ProtoMember(3, IsRequired = true)]
        public int nPackCount = default(int);
    }
}
