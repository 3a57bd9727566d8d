/*
 * Recharge status made of two required ints, a bRecharged flag and a bitFlag byte array, all
 * written under tags 1 to 4.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCRechargeBackAsset
    {
        [ProtoMember(1, IsRequired=true)]
        public int iFirstActivityID;
        [ProtoMember(2, IsRequired=true)]
        public bool bRecharged;
        [ProtoMember(3, IsRequired=true)]
        public int iAcitivityID;
        [ProtoMember(4, IsRequired=true)]
        public byte[] bitFlag;
    }
}
