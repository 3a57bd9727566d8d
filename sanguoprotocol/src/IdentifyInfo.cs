/*
 * Protobuf identity message with an int flag and two device strings, deviceMac and deviceIfa, all
 * required.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class IdentifyInfo {
        [ProtoMember(1, IsRequired = true)]
        public int iFlag = default(int);
        [ProtoMember(2, IsRequired = true)]
        public string deviceMac;
        [ProtoMember(3, IsRequired = true)]
        public string deviceIfa;
    }
}
