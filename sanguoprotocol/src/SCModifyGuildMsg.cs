/*
 * Holds new_msg, an optional string field; a null value writes nothing.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCModifyGuildMsg
    {
        [ProtoMember(1)]
        public string new_msg;
    }
}
