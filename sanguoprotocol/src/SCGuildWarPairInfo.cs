/*
 * Guild-war pairing message in which season_info and guild_id are always written, while pairs
 * holds zero or more GuildWarRoundPairNode entries.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCGuildWarPairInfo
    {
        [ProtoMember(1, IsRequired=true)]
        public GuildWarGlobalInfo season_info;
        [ProtoMember(2)]
        public List<GuildWarRoundPairNode> pairs;
        [ProtoMember(3, IsRequired=true)]
        public uint guild_id;
    }
}
