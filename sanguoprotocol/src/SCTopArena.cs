/*
 * Arena state message with twenty optional members: ints, bools, a uint uiSeasonEndTime, a
 * BattleAbstract, a list of TopArenaRecord and a SelfAvatar. Zero ints, false bools and null
 * references are not written, so a reader gets defaults for them. Tags run without gaps from 1 to
 * 20.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCTopArena
    {
        [ProtoMember(1)]
        public int iOpType;
        [ProtoMember(2)]
        public bool bFirstReward;
        [ProtoMember(3)]
        public int iBattleCount;
        [ProtoMember(4)]
        public int iActiveReward;
        [ProtoMember(5)]
        public int iRiseReward;
        [ProtoMember(6)]
        public bool bIsNewSeason;
        [ProtoMember(7)]
        public int iContinueWin;
        [ProtoMember(8)]
        public int iSeasonId;
        /// <summary>
        /// uiSeasonEndTime is the only uint member, so as an unsigned varint it never takes the
        /// ten-byte form a negative int would.
        /// </summary>
        [ProtoMember(9)]
        public uint uiSeasonEndTime;
        [ProtoMember(10)]
        public int iBattleChance;
        [ProtoMember(11)]
        public int iErrorCode;
        [ProtoMember(12)]
        public BattleAbstract kBattleAbstract;
        [ProtoMember(13)]
        public int iMyScore;
        [ProtoMember(14)]
        public int iMaxScore;
        /// <summary>
        /// Unpacked list of nested messages, sent as one tag-15 record per TopArenaRecord.
        /// </summary>
        [ProtoMember(15)]
        public List<TopArenaRecord> kTopArenaRecord;
        [ProtoMember(16)]
        public int iDailyWin;
        [ProtoMember(17)]
        public SelfAvatar avatarInfo;
        [ProtoMember(18)]
        public int iTargetScore;
        [ProtoMember(19)]
        public int iChanceBuyCount;
        [ProtoMember(20)]
        public int iInitScore;
    }
}
