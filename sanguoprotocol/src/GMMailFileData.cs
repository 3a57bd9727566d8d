/*
 * Protobuf message carrying one content string, tagged with the same operation and client ids as
 * GMMailFileCreate.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMMailFileData {
        [ProtoMember(1, IsRequired = true)]
        public int nOperationID = default(int);
        [ProtoMember(2, IsRequired = true)]
        public int nClientID = default(int);
        [ProtoMember(3, IsRequired = true)]
        public string strContent;
    }
}
