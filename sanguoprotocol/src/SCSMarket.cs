/*
 * One market's state: eight optional ints and a list of MarketItem entries under tag 5. Zero ints
 * are not written and read back as zero.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCSMarket
    {
        [ProtoMember(1)]
        public int iMarketCsvId;
        [ProtoMember(2)]
        public int iItemCount;
        [ProtoMember(3)]
        public int iDiscount;
        [ProtoMember(4)]
        public int iOpen;
        /// <summary>
        /// Each MarketItem is written as its own length-prefixed tag-5 record.
        /// </summary>
        [ProtoMember(5)]
        public List<MarketItem> items;
        [ProtoMember(6)]
        public int iTriggerType;
        [ProtoMember(7)]
        public int iLockPositionMask;
        [ProtoMember(8)]
        public int iDayRefreshCount;
        [ProtoMember(9)]
        public int iDayBuyCount;
    }
}
