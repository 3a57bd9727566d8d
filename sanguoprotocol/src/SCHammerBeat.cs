/*
 * Holds five unsigned values, none of them required, so a zero value is left off the wire and the
 * reader still gets zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCHammerBeat
    {
        [ProtoMember(1)]
        public uint type;
        [ProtoMember(2)]
        public uint get_blood;
        [ProtoMember(3)]
        public uint get_card_soul;
        [ProtoMember(4)]
        public uint hammer_time;
        [ProtoMember(5)]
        public uint round_idx;
    }
}
