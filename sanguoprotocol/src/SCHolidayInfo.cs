/*
 * Carries a set of signed holiday counters and a list of shop_ids. Every member is optional, so
 * zeros go unwritten. A negative int would cost ten bytes, because plain int32 uses non-zigzag
 * varints.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCHolidayInfo
    {
        [ProtoMember(1)]
        public int self_jifen;
        [ProtoMember(2)]
        public int self_guild_contribution;
        [ProtoMember(3)]
        public int guild_contribution;
        [ProtoMember(4)]
        public int guild_rewarded;
        [ProtoMember(5)]
        public int server_contribution;
        [ProtoMember(6)]
        public int server_rewarded;
        [ProtoMember(7)]
        public int left_challenge_count;
        [ProtoMember(8)]
        public int cur_challenge_buy_count;
        [ProtoMember(9)]
        public int unlock_mapid;
        /// <summary>
        /// IsPacked is not set, so each shop id goes out as its own tag-10 entry.
        /// </summary>
        [ProtoMember(10)]
        public List<int> shop_ids;
    }
}
