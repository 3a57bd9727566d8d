/*
 * Pairs a list of iOpenSmarketIds with one nested SCSMarket under tag 2.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCSMarketInfo
    {
        [ProtoMember(1)]
        public List<int> iOpenSmarketIds;
        [ProtoMember(2)]
        public SCSMarket market;
    }
}
