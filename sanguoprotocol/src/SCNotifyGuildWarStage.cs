/*
 * Wraps one GuildWarGlobalInfo as season_info under tag 1.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCNotifyGuildWarStage
    {
        [ProtoMember(1)]
        public GuildWarGlobalInfo season_info;
    }
}
