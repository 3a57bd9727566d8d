/*
 * Four required fields: a bPaid flag, an iActivityID and two long values, each written even when
 * it is false or zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCLunaCardData
    {
        [ProtoMember(1, IsRequired=true)]
        public bool bPaid;
        [ProtoMember(2, IsRequired=true)]
        public int iActivityID;
        [ProtoMember(3, IsRequired=true)]
        public long iBuyEndTime;
        [ProtoMember(4, IsRequired=true)]
        public long iCDEndTime;
    }
}
