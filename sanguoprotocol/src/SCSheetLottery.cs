/*
 * Lottery sheet state: a nested SCLotteryCard, sheet_id, two int index lists and lucy_count. The
 * lists are unpacked, with one tag per element.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCSheetLottery
    {
        [ProtoMember(1)]
        public SCLotteryCard card;
        [ProtoMember(2)]
        public int sheet_id;
        [ProtoMember(3)]
        public List<int> rewarded_cell_idxs;
        [ProtoMember(4)]
        public int lucy_count;
        [ProtoMember(5)]
        public List<int> rewarded_bingo_idxs;
    }
}
