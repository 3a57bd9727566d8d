/*
 * Purchase result with five required members, three ints followed by two strings under tags 1 to
 * 5, so zero counts are still written.
 */
using ProtoBuf;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCRltBuyGoods
    {
        [ProtoMember(1, IsRequired=true)]
        public int iGoodsId;
        [ProtoMember(2, IsRequired=true)]
        public int iGoodsCount;
        [ProtoMember(3, IsRequired=true)]
        public int iPlatformMoney;
        [ProtoMember(4, IsRequired=true)]
        public string strNote;
        [ProtoMember(5, IsRequired=true)]
        public string strCooOrderSerial;
    }
}
