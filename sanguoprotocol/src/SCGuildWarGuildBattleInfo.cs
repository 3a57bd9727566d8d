/*
 * Guild battle summary in which simple_info and self_score are always written, while
 * pair_battle_rlts carries zero or more GuildWarBattleRlt entries.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCGuildWarGuildBattleInfo
    {
        [ProtoMember(1, IsRequired=true)]
        public GuildWarGuildSimpleInfo simple_info;
        [ProtoMember(2, IsRequired=true)]
        public uint self_score;
        [ProtoMember(3)]
        public List<GuildWarBattleRlt> pair_battle_rlts;
    }
}
