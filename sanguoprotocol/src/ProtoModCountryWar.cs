/*
 * Protobuf-net messages for a faction-based city campaign. CCGroupInfo is the largest snapshot,
 * nesting the reader's own CCPlayer, lists of CCCity and CCMoveTeam, a CCFinalRewardInfo and a
 * CCAutoBuyBingli. CCBattleData describes one clash between a from side and a tar side, each with
 * its own CCBattleCreature list. The remaining types either wrap lists (CCDailyEventMessage,
 * CCFactionSamepleInfoList, CCGuildFlags, CCPlayback) or describe one city, team, faction or flag.
 * No member here is IsRequired, so default values are never written. Several types skip field
 * numbers: CCCity jumps from 7 to 12, CCGroupInfo skips 6 and CCGuildFlag skips 4.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class CCAutoBuyBingli
	{
		[ProtoMember(1)]
		public int autoBuyBingliInitCount { get; set; }
		[ProtoMember(2)]
		public int autoBuyBingliFinishCount { get; set; }
		[ProtoMember(3)]
		public int autoTotalZhangong { get; set; }
		[ProtoMember(4)]
		public int autoTotalDamage { get; set; }
	}
	[ProtoContract]
	public class CCBattleCreature
	{
		[ProtoMember(1)]
		public int playerId { get; set; }
		[ProtoMember(2)]
		public int miliType { get; set; }
		/// <summary>
		/// maxBingli and bingli travel as separate ints, and no check here keeps bingli within 0 to
		/// maxBingli.
		/// </summary>
		[ProtoMember(3)]
		public int maxBingli { get; set; }
		[ProtoMember(4)]
		public int bingli { get; set; }
		[ProtoMember(5)]
		public string playerName { get; set; }
		/// <summary>
		/// posX and posY are signed ints, so negative coordinates round-trip but take ten bytes
		/// each as varints.
		/// </summary>
		[ProtoMember(6)]
		public int posX { get; set; }
		[ProtoMember(7)]
		public int posY { get; set; }
		[ProtoMember(8)]
		public int zhanli { get; set; }
	}
	[ProtoContract]
	public class CCBattleData
	{
		[ProtoMember(1)]
		public int fromFaction { get; set; }
		[ProtoMember(2)]
		public int fromTeam { get; set; }
		[ProtoMember(3)]
		public int fromZhenxing { get; set; }
		[ProtoMember(4)]
		public List<CCBattleCreature> fromCreatures { get; set; }
		[ProtoMember(5)]
		public int tarFaction { get; set; }
		[ProtoMember(6)]
		public int tarTeam { get; set; }
		[ProtoMember(7)]
		public int tarZhenxing { get; set; }
		[ProtoMember(8)]
		public List<CCBattleCreature> tarCreatures { get; set; }
		[ProtoMember(9)]
		public int tarYuanjunCnt { get; set; }
		[ProtoMember(10)]
		public int tarCityId { get; set; }
		[ProtoMember(11)]
		public int chengfang { get; set; }
		[ProtoMember(12)]
		public bool tarAnyMore { get; set; }
		[ProtoMember(13)]
		public List<int> qixieEnhance { get; set; }
		[ProtoMember(14)]
		public bool zhangongdouble { get; set; }
		[ProtoMember(15)]
		public int damageThreshold { get; set; }
		/// <summary>
		/// The float members use protobuf fixed32 encoding (four bytes) and the double below uses
		/// fixed64 (eight bytes), whatever the value. A value of exactly 0 is omitted.
		/// </summary>
		[ProtoMember(16)]
		public float damageReduceRate { get; set; }
		[ProtoMember(17)]
		public float tagedCityAddRate { get; set; }
		[ProtoMember(18)]
		public double zhangongReduceRate { get; set; }
	}
	[ProtoContract]
	public class CCCity
	{
		[ProtoMember(1)]
		public int csvID { get; set; }
		[ProtoMember(2)]
		public int chengfang { get; set; }
		[ProtoMember(3)]
		public int faction { get; set; }
		[ProtoMember(4)]
		public int totalZhanli { get; set; }
		[ProtoMember(5)]
		public int playerCnt { get; set; }
		[ProtoMember(6)]
		public int tuzhu { get; set; }
		[ProtoMember(7)]
		public int shanzei { get; set; }
		/// <summary>
		/// Field numbers jump from 7 to 12 here. Data sent under 8 to 11 has no member in this
		/// class and is skipped when reading.
		/// </summary>
		[ProtoMember(12)]
		public List<int> lastBattleInfo { get; set; }
		[ProtoMember(13)]
		public int nextAttckTime { get; set; }
		[ProtoMember(14)]
		public int chengfangPend { get; set; }
		[ProtoMember(15)]
		public int chengshiExp { get; set; }
		[ProtoMember(16)]
		public int gatherEndTime { get; set; }
		[ProtoMember(17)]
		public int szPlayerBingli { get; set; }
		[ProtoMember(18)]
		public int szAttackEndTime { get; set; }
	}
	[ProtoContract]
	public class CCDailyEvent
	{
		[ProtoMember(1)]
		public uint date { get; set; }
		[ProtoMember(2)]
		public int eventType { get; set; }
		/// <summary>
		/// Each string in stringParams is written as its own length-prefixed UTF-8 field, and an
		/// empty list writes nothing at all.
		/// </summary>
		[ProtoMember(3)]
		public List<string> stringParams { get; set; }
	}
	[ProtoContract]
	public class CCDailyEventMessage
	{
		[ProtoMember(1)]
		public List<CCDailyEvent> factionEvents { get; set; }
	}
	[ProtoContract]
	public class CCDisbandTeam
	{
		[ProtoMember(1)]
		public int teamId { get; set; }
		/// <summary>
		/// city embeds a full CCCity snapshot, so a disband message carries the city's state
		/// alongside preCityFaction.
		/// </summary>
		[ProtoMember(2)]
		public CCCity city { get; set; }
		[ProtoMember(3)]
		public int reason { get; set; }
		[ProtoMember(4)]
		public int preCityFaction { get; set; }
	}
	[ProtoContract]
	public class CCFactionInfo
	{
		[ProtoMember(1)]
		public int faction { get; set; }
		/// <summary>
		/// king, minister and commander are separate optional CCPlayer messages, and any of them
		/// may be null after reading.
		/// </summary>
		[ProtoMember(2)]
		public CCPlayer king { get; set; }
		[ProtoMember(3)]
		public CCPlayer minister { get; set; }
		[ProtoMember(4)]
		public CCPlayer commander { get; set; }
		[ProtoMember(5)]
		public string declare { get; set; }
		[ProtoMember(6)]
		public List<int> tagAttackCitys { get; set; }
		[ProtoMember(7)]
		public List<int> tagDefenceCitys { get; set; }
		[ProtoMember(8)]
		public List<int> allyCitys { get; set; }
		/// <summary>
		/// impeachRate is a float, written as four fixed bytes when it is non-zero.
		/// </summary>
		[ProtoMember(9)]
		public float impeachRate { get; set; }
	}
	[ProtoContract]
	public class CCFactionSampleInfo
	{
		[ProtoMember(1)]
		public int faction { get; set; }
		[ProtoMember(2)]
		public string kingName { get; set; }
		[ProtoMember(3)]
		public int cityCount { get; set; }
	}
	[ProtoContract]
	public class CCFactionSamepleInfoList
	{
		/// <summary>
		/// Wraps the repeated CCFactionSampleInfo field so the whole list travels as one top-level
		/// message.
		/// </summary>
		[ProtoMember(1)]
		public List<CCFactionSampleInfo> factions { get; set; }
	}
	[ProtoContract]
	public class CCFinalRewardInfo
	{
		[ProtoMember(1)]
		public int selfZhangong { get; set; }
		[ProtoMember(2)]
		public int selfTopRank { get; set; }
		[ProtoMember(3)]
		public int selfJunjie { get; set; }
	}
	[ProtoContract]
	public class CCGroupInfo
	{
		[ProtoMember(1)]
		public int seasonID { get; set; }
		[ProtoMember(2)]
		public int stage { get; set; }
		[ProtoMember(3)]
		public int winFaction { get; set; }
		[ProtoMember(4)]
		public CCPlayer selfInfo { get; set; }
		[ProtoMember(5)]
		public List<CCCity> citys { get; set; }
		/// <summary>
		/// Field 6 is skipped, so teams is read from field 7 and a sender must use 7 for this list.
		/// </summary>
		[ProtoMember(7)]
		public List<CCMoveTeam> teams { get; set; }
		[ProtoMember(8)]
		public int selfZhangong { get; set; }
		[ProtoMember(9)]
		public CCFinalRewardInfo rewardInfo { get; set; }
		[ProtoMember(10)]
		public CCAutoBuyBingli autoBuyBingli { get; set; }
		[ProtoMember(11)]
		public List<CCRaoxiInfo> raoxiList { get; set; }
	}
	[ProtoContract]
	public class CCGuildFlag
	{
		[ProtoMember(1)]
		public int guildId { get; set; }
		[ProtoMember(2)]
		public int serverId { get; set; }
		[ProtoMember(3)]
		public int cityId { get; set; }
		/// <summary>
		/// Numbering skips 4, so flagParam1 sits at field 5, and a value sent under 4 is skipped
		/// when reading.
		/// </summary>
		[ProtoMember(5)]
		public int flagParam1 { get; set; }
		[ProtoMember(6)]
		public int flagParam2 { get; set; }
		[ProtoMember(7)]
		public string creatorName { get; set; }
		[ProtoMember(8)]
		public string guildName { get; set; }
		/// <summary>
		/// readyTime is carried as a string, unlike the numeric time fields in the other types
		/// here.
		/// </summary>
		[ProtoMember(9)]
		public string readyTime { get; set; }
	}
	[ProtoContract]
	public class CCGuildFlags
	{
		[ProtoMember(1)]
		public List<CCGuildFlag> guildFlag { get; set; }
	}
	[ProtoContract]
	public class CCMoveTeam
	{
		[ProtoMember(1)]
		public int teamId { get; set; }
		[ProtoMember(2)]
		public int faction { get; set; }
		/// <summary>
		/// goTime and reachTime are independent uints; nothing here enforces an order between them.
		/// </summary>
		[ProtoMember(3)]
		public uint goTime { get; set; }
		[ProtoMember(4)]
		public uint reachTime { get; set; }
		[ProtoMember(5)]
		public int fromCity { get; set; }
		[ProtoMember(6)]
		public int tarCity { get; set; }
		/// <summary>
		/// players is a repeated embedded CCPlayer field, with each entry length-prefixed.
		/// </summary>
		[ProtoMember(7)]
		public List<CCPlayer> players { get; set; }
		[ProtoMember(8)]
		public int creatorID { get; set; }
		[ProtoMember(9)]
		public string creatorName { get; set; }
		[ProtoMember(10)]
		public int buffID { get; set; }
		[ProtoMember(11)]
		public int joinBingliMin { get; set; }
		[ProtoMember(12)]
		public int shanzeiCount { get; set; }
	}
	[ProtoContract]
	public class CCPlayback
	{
		[ProtoMember(1)]
		public List<CCPlaybackItem> playback { get; set; }
	}
	[ProtoContract]
	public class CCPlaybackItem
	{
		[ProtoMember(1)]
		public int cityId { get; set; }
		[ProtoMember(2)]
		public int cityFromFaction { get; set; }
		[ProtoMember(3)]
		public int cityToFaction { get; set; }
		/// <summary>
		/// Each entry is a CCPlayerbackAttacker message, written with one tag per element.
		/// </summary>
		[ProtoMember(4)]
		public List<CCPlayerbackAttacker> attackedMeCity { get; set; }
	}
}
