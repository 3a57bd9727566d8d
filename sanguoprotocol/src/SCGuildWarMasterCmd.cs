/*
 * Wraps a single GuildWarMasterCmdNode as field 1 of its own message.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCGuildWarMasterCmd
    {
        [ProtoMember(1)]
        public GuildWarMasterCmdNode cmd;
    }
}
