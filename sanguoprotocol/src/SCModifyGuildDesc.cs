/*
 * Holds new_desc, encoded as a length-prefixed UTF-8 string under tag 1.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCModifyGuildDesc
    {
        [ProtoMember(1, IsRequired=true)]
        public string new_desc;
    }
}
