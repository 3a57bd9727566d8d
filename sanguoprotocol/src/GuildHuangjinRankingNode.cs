/*
 * Protobuf ranking row naming a guild with its ranking, huangjin member count and huangjin total
 * killed, all required fields.
 */
using ProtoBuf;


namespace sanguoprotocol {
    [ProtoContract]
    public class GuildHuangjinRankingNode {
        [ProtoMember(1, IsRequired = true)]
        public uint ranking = default(uint);
        [ProtoMember(2, IsRequired = true)]
        public string name;
        [ProtoMember(3, IsRequired = true)]
        public uint huangjin_member_count = default(uint);
        [ProtoMember(4, IsRequired = true)]
        public uint huangjin_total_killed = default(uint);
    }
}
