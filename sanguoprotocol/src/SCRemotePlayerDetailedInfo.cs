/*
 * Detailed view of another player. The required id, name and six int stats come first, then
 * optional card lists, challengeDisable, guildName, a SelfAvatar and strPlanName. kTroopInfo and
 * kMercenaryTroopInfo share the OneCard type but travel under separate tags, 10 and 14, so only
 * the tag tells them apart on the wire.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace sanguoprotocol
{
    [ProtoContract]
    public class SCRemotePlayerDetailedInfo
    {
        [ProtoMember(1, IsRequired=true)]
        public int iRemotePlayerID;
        [ProtoMember(2, IsRequired=true)]
        public string strRemotePlayerName;
        [ProtoMember(3, IsRequired=true)]
        public int iTechGong;
        [ProtoMember(4, IsRequired=true)]
        public int iTechQiang;
        [ProtoMember(5, IsRequired=true)]
        public int iTechQi;
        [ProtoMember(6, IsRequired=true)]
        public int iZhanValue;
        [ProtoMember(7, IsRequired=true)]
        public int iZhanLvl;
        [ProtoMember(8, IsRequired=true)]
        public int iArenaLvl;
        [ProtoMember(9)]
        public List<ShrinkedCard> kShrinkedCardsInfo;
        [ProtoMember(10)]
        public List<OneCard> kTroopInfo;
        [ProtoMember(11)]
        public int challengeDisable;
        [ProtoMember(12)]
        public string guildName;
        [ProtoMember(13)]
        public SelfAvatar avatarinfo;
        [ProtoMember(14)]
        public List<OneCard> kMercenaryTroopInfo;
        [ProtoMember(15)]
        public string strPlanName;
    }
}
