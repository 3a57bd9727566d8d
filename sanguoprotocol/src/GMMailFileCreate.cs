/*
 * Protobuf message naming a file for one operation and client, using the same two id fields as
 * GMMailFileData and GMMailFileEnd.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMMailFileCreate {
        [ProtoMember(1, IsRequired = true)]
        public int nOperationID = default(int);
        [ProtoMember(2, IsRequired = true)]
        public int nClientID = default(int);
        [ProtoMember(3, IsRequired = true)]
        public string strFileName;
    }
}
