/*
 * Guild ranking message holding a list of GuildWarGuildScore entries and a guild_id that is always
 * written under tag 3.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCGuildWarGlobalGuildRanking
    {
        [ProtoMember(3, IsRequired=true)]
        public uint guild_id;
        [ProtoMember(1)]
        public List<GuildWarGuildScore> GuildScores;
    }
}
