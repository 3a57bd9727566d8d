/*
 * Protobuf message holding one command string at tag 1, always written.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GMCommand {
        [ProtoMember(1, IsRequired = true)]
        public string strCommand;
    }
}
