/*
 * Protobuf-net messages that nest into one battle record. BattleInfo holds a full BattleData and a
 * shorter BattleAbstract, and BattleData holds three BattleTroop sides (attack, defence, npc).
 * Each BattleTroop carries lists of warriors and equipment plus several embedded messages. Nested
 * messages are length-prefixed on the wire, and a null nested member is simply not written.
 * Readers must therefore expect null for any part the sender left out.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class BattleData
	{
		[ProtoMember(1)]
		public string id { get; set; }
		[ProtoMember(2)]
		public int type { get; set; }
		[ProtoMember(3)]
		public int runmode { get; set; }
		[ProtoMember(4)]
		public int limitround { get; set; }
		[ProtoMember(5)]
		public int randnum { get; set; }
		[ProtoMember(6)]
		public BattleTroop attack { get; set; }
		[ProtoMember(7)]
		public BattleTroop defence { get; set; }
		/// <summary>
		/// Any of attack, defence and npc may be null after reading; nothing here requires all
		/// three to be present.
		/// </summary>
		[ProtoMember(8)]
		public BattleTroop npc { get; set; }
		[ProtoMember(9)]
		public bool fromwin { get; set; }
	}
	[ProtoContract]
	public class BattleTroop
	{
		[ProtoMember(1)]
		public uint pid { get; set; }
		[ProtoMember(2)]
		public int control { get; set; }
		[ProtoMember(3)]
		public int zhanli { get; set; }
		[ProtoMember(4)]
		public int hitnum { get; set; }
		[ProtoMember(5)]
		public int extramorale { get; set; }
		[ProtoMember(6)]
		public TechRestraint tech { get; set; }
		[ProtoMember(7)]
		public SkillCastQueue skillQueue { get; set; }
		[ProtoMember(8)]
		public List<WarriorDesc> warriors { get; set; }
		[ProtoMember(9)]
		public List<EquipDesc> equipments { get; set; }
		[ProtoMember(10)]
		public string pname { get; set; }
		[ProtoMember(11)]
		public int head { get; set; }
		[ProtoMember(12)]
		public int serverid { get; set; }
		[ProtoMember(13)]
		public SelfAvatar avatarInfo { get; set; }
		/// <summary>
		/// teammember is a repeated int field. Protobuf-net writes it unpacked, one tag per
		/// element, because IsPacked is not set.
		/// </summary>
		[ProtoMember(14)]
		public List<int> teammember { get; set; }
	}
	[ProtoContract]
	public class BattleAbstract
	{
		[ProtoMember(1)]
		public string id { get; set; }
		[ProtoMember(2)]
		public bool bwin { get; set; }
		[ProtoMember(3)]
		public int time { get; set; }
		[ProtoMember(4)]
		public TroopAbstract attack { get; set; }
		[ProtoMember(5)]
		public TroopAbstract defence { get; set; }
		[ProtoMember(6)]
		public int masterserverid { get; set; }
	}
	[ProtoContract]
	public class BattleInfo
	{
		[ProtoMember(1)]
		public uint pid { get; set; }
		[ProtoMember(2)]
		public string bid { get; set; }
		[ProtoMember(3)]
		public int time { get; set; }
		[ProtoMember(4)]
		public int type { get; set; }
		[ProtoMember(5)]
		public int iround { get; set; }
		[ProtoMember(6)]
		public int iGetStar { get; set; }
		[ProtoMember(7)]
		public int checkresult { get; set; }
		[ProtoMember(8)]
		public bool bWin { get; set; }
		[ProtoMember(9)]
		public List<int> iparam { get; set; }
		/// <summary>
		/// battledata and battleabs are independent members; either, both or neither may be present
		/// in a given BattleInfo.
		/// </summary>
		[ProtoMember(10)]
		public BattleData battledata { get; set; }
		[ProtoMember(11)]
		public BattleAbstract battleabs { get; set; }
	}
}
