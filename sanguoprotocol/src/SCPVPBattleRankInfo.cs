/*
 * Five required fields, four ints and a long, all written even at zero; a negative int takes ten
 * varint bytes.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCPVPBattleRankInfo
    {
        [ProtoMember(1, IsRequired=true)]
        public int prototype;
        [ProtoMember(2, IsRequired=true)]
        public int battlerankvalue;
        [ProtoMember(3, IsRequired=true)]
        public int battlecountmax;
        [ProtoMember(4, IsRequired=true)]
        public int battlecount;
        [ProtoMember(5, IsRequired=true)]
        public long lastreqpvpbattletime;
    }
}
