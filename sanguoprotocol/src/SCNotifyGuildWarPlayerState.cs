/*
 * Player state update: a list of GuildWarPlayerState entries plus the two guild ids guild_id_a and
 * guild_id_b, which are always written.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCNotifyGuildWarPlayerState
    {
        [ProtoMember(1)]
        public List<GuildWarPlayerState> player_state;
        [ProtoMember(2, IsRequired=true)]
        public uint guild_id_a;
        [ProtoMember(3, IsRequired=true)]
        public uint guild_id_b;
    }
}
