/*
 * Battle result naming two guilds, guild_id_winner and guild_id_loser, both written even when
 * zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCNotifyGuildWarBattleRlt
    {
        [ProtoMember(1, IsRequired=true)]
        public uint guild_id_winner;
        [ProtoMember(2, IsRequired=true)]
        public uint guild_id_loser;
    }
}
