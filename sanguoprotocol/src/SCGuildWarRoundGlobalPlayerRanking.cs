/*
 * Has the same shape as the global player ranking: an always-written player_id plus a list of
 * GuildWarPlayerScore entries.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCGuildWarRoundGlobalPlayerRanking
    {
        [ProtoMember(1, IsRequired=true)]
        public uint player_id;
        [ProtoMember(2)]
        public List<GuildWarPlayerScore> PlayerScores;
    }
}
