/*
 * Holds a required guild_id, written as a varint even when it is zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCQuitGuild
    {
        [ProtoMember(1, IsRequired=true)]
        public uint guild_id;
    }
}
