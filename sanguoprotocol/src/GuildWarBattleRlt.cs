/*
 * Protobuf result naming a guild by server id, guild id and name with a uint battle_rlt value, all
 * required.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildWarBattleRlt {
        [ProtoMember(1, IsRequired = true)]
        public uint server_id = default(uint);
        [ProtoMember(2, IsRequired = true)]
        public uint guild_id = default(uint);
        [ProtoMember(3, IsRequired = true)]
        public string guild_name;
        [ProtoMember(4, IsRequired = true)]
        public uint battle_rlt = default(uint);
    }
}
