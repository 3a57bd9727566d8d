/*
 * Player record carried as a protobuf-net message: each public field is written under the integer
 * tag of its ProtoMember attribute, so the tags, not the field names, fix the wire format and must
 * stay unchanged for both ends to agree. No field is marked required, so under protobuf-net's
 * implicit-zero rule a 0, false or null value is left out and the receiver cannot tell it from a
 * field that was never set.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CCPlayer
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int playerID;
		
		[global::ProtoBuf.ProtoMember(2)]
		public string strName;
		
		[global::ProtoBuf.ProtoMember(3)]
		public int faction;
		
		[global::ProtoBuf.ProtoMember(4)]
		public int zhanli;
		
		[global::ProtoBuf.ProtoMember(5)]
		public int zhangong;
		
		[global::ProtoBuf.ProtoMember(6)]
		public int bingli;
		
		[global::ProtoBuf.ProtoMember(7)]
		public int city;
		
		[global::ProtoBuf.ProtoMember(8)]
		public int autoBuyBingliCnt;
		
		/// <summary>
		/// An integer list with no fixed length; a null or empty list puts nothing on the wire, so
		/// a decoded message may hold null here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9)]
		public List<int> resource;
		
		[global::ProtoBuf.ProtoMember(10)]
		public List<int> qixies;
		
		[global::ProtoBuf.ProtoMember(11)]
		public int equipQixie;
		
		[global::ProtoBuf.ProtoMember(12)]
		public int buyResCnt;
		
		[global::ProtoBuf.ProtoMember(13)]
		public int ba_level;
		
		[global::ProtoBuf.ProtoMember(14)]
		public int ba_rank;
		
		[global::ProtoBuf.ProtoMember(15)]
		public int voteTarget;
		
		[global::ProtoBuf.ProtoMember(16)]
		public int impeachTarget;
		
		[global::ProtoBuf.ProtoMember(17)]
		public int joinShanzeiCity;
		
		[global::ProtoBuf.ProtoMember(18)]
		public int electMoney;
		
		[global::ProtoBuf.ProtoMember(19)]
		public int prestige;
		
		[global::ProtoBuf.ProtoMember(20)]
		public bool isJoinedShanzei;
		
		[global::ProtoBuf.ProtoMember(21)]
		public string declare;
		
		[global::ProtoBuf.ProtoMember(22)]
		public int impeachDate;
		
		[global::ProtoBuf.ProtoMember(23)]
		public int serverID;
		
		[global::ProtoBuf.ProtoMember(24)]
		public int followKingWillCount;
		
		[global::ProtoBuf.ProtoMember(25)]
		public int shanzeiJoinBookFaction;
		
		[global::ProtoBuf.ProtoMember(26)]
		public int shanzeiTreasureId;
		
		[global::ProtoBuf.ProtoMember(27)]
		public int resourceSource;
		
	
	}
}
