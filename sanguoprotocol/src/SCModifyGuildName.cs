/*
 * Holds guild_name as a required length-prefixed UTF-8 string under tag 1.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCModifyGuildName
    {
        [ProtoMember(1, IsRequired=true)]
        public string guild_name;
    }
}
