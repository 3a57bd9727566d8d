/*
 * Player ranking split into two lists, PlayerScores_a and PlayerScores_b under tags 2 and 3, next
 * to an always-written player_id.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCGuildWarRoundGuildPlayerRanking
    {
        [ProtoMember(1, IsRequired=true)]
        public uint player_id;
        [ProtoMember(2)]
        public List<GuildWarPlayerScore> PlayerScores_a;
        [ProtoMember(3)]
        public List<GuildWarPlayerScore> PlayerScores_b;
    }
}
