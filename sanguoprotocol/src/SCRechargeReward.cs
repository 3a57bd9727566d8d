/*
 * Recharge reward in which the required prototype, rspType and totalRecharge ints surround an
 * optional list of SCShopCardData cards under tag 3.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCRechargeReward
    {
        [ProtoMember(1, IsRequired=true)]
        public int prototype;
        [ProtoMember(2, IsRequired=true)]
        public int rspType;
        [ProtoMember(3)]
        public List<SCShopCardData> cards;
        [ProtoMember(4, IsRequired=true)]
        public int totalRecharge;
    }
}
