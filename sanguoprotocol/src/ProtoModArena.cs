/*
 * Protobuf-net messages for arena state. ArenaAsset carries one player's counters and times plus a
 * list of ArenaTarget records, and each ArenaTarget can embed a SelfAvatar message under field 10.
 * The number in each ProtoMember, not the property name, identifies a value on the wire.
 * Renumbering a member therefore stops it matching peers built against the current numbers.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class ArenaTarget
	{
		[ProtoMember(1)]
		public int iPlayerId { get; set; }
		[ProtoMember(2)]
		public int iPlayerType { get; set; }
		[ProtoMember(3)]
		public int iBuffType { get; set; }
		[ProtoMember(4)]
		public int iBuffParam { get; set; }
		[ProtoMember(5)]
		public string strName { get; set; }
		[ProtoMember(6)]
		public int iAvater { get; set; }
		[ProtoMember(7)]
		public int iArenaLevel { get; set; }
		[ProtoMember(8)]
		public List<int> iCsvCards { get; set; }
		[ProtoMember(9)]
		public int iZhanli { get; set; }
		[ProtoMember(10)]
		public SelfAvatar avatarInfo { get; set; }
	}
	[ProtoContract]
	public class ArenaAsset
	{
		[ProtoMember(1, IsRequired = true)]
		public int iBattleCount { get; set; }
		[ProtoMember(2, IsRequired = true)]
		public int iArenaLevel { get; set; }
		[ProtoMember(3, IsRequired = true)]
		public int iArenaPoint { get; set; }
		[ProtoMember(4, IsRequired = true)]
		public int iAdvancedBattleCount { get; set; }
		[ProtoMember(5, IsRequired = true)]
		public int iAdvancedBattleWinCount { get; set; }
		/// <summary>
		/// This ulong time is an unsigned varint and lacks IsRequired, so a zero value is not
		/// written and reads back the same as an absent one.
		/// </summary>
		[ProtoMember(6)]
		public ulong uiSeasonEndTime { get; set; }
		[ProtoMember(7, IsRequired = true)]
		public int iCurSeasonID { get; set; }
		[ProtoMember(8)]
		public int iPersonPoint { get; set; }
		[ProtoMember(9)]
		public int iChestInfo { get; set; }
		[ProtoMember(10)]
		public int iRefreshCount { get; set; }
		[ProtoMember(11)]
		public ulong uiRecoverStartTime { get; set; }
		[ProtoMember(12)]
		public List<ArenaTarget> ArenaTargets { get; set; }
		[ProtoMember(13)]
		public ulong iBattleCountLastRefreshTime { get; set; }
		[ProtoMember(14)]
		public int iBuyBattleCount { get; set; }
	}
}
