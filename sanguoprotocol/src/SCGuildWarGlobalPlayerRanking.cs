/*
 * Player ranking message pairing a player_id, written even when zero, with a list of
 * GuildWarPlayerScore entries.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCGuildWarGlobalPlayerRanking
    {
        [ProtoMember(1, IsRequired=true)]
        public uint player_id;
        [ProtoMember(2)]
        public List<GuildWarPlayerScore> PlayerScores;
    }
}
