/*
 * Holds new_notice as a required length-prefixed UTF-8 string under tag 1.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCModifyGuildNotice
    {
        [ProtoMember(1, IsRequired=true)]
        public string new_notice;
    }
}
