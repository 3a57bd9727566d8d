/*
 * Leaderboard page holding topCsvID, a changed flag, updateDate and nextResetDate, a list of
 * SCTopItem rows, selfScore as a long like SCTopItem.score, and selfParam.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCTopList
    {
        [ProtoMember(1)]
        public int topCsvID;
        [ProtoMember(2)]
        public bool changed;
        [ProtoMember(3)]
        public int updateDate;
        [ProtoMember(4)]
        public int nextResetDate;
        [ProtoMember(5)]
        public List<SCTopItem> topItems;
        [ProtoMember(6)]
        public long selfScore;
        [ProtoMember(7)]
        public int selfParam;
    }
}
