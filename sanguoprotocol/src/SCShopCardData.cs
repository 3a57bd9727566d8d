/*
 * One shop card record of seven required ints, so every member is written whether or not it is
 * zero; SCRechargeReward uses this type for its cards list.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCShopCardData
    {
        [ProtoMember(1, IsRequired=true)]
        public int cardStatus;
        [ProtoMember(2, IsRequired=true)]
        public int goodsid;
        [ProtoMember(3, IsRequired=true)]
        public int guid;
        [ProtoMember(4, IsRequired=true)]
        public int cardID;
        [ProtoMember(5, IsRequired=true)]
        public int cardLevel;
        [ProtoMember(6, IsRequired=true)]
        public int cardAdvLevel;
        [ProtoMember(7, IsRequired=true)]
        public int consumeCount;
    }
}
