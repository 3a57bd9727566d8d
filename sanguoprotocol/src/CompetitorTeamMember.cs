/*
 * Protobuf-net message for one member: playerID, playerName, avatarID, zhanli, a cardCsvList of
 * ints, memberRank and a nested SelfAvatar, all optional.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CompetitorTeamMember
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int playerID;
		
		[global::ProtoBuf.ProtoMember(2)]
		public string playerName;
		
		[global::ProtoBuf.ProtoMember(3)]
		public int avatarID;
		
		[global::ProtoBuf.ProtoMember(4)]
		public int zhanli;
		
		[global::ProtoBuf.ProtoMember(5)]
		public List<int> cardCsvList;
		
		[global::ProtoBuf.ProtoMember(6)]
		public int memberRank;
		
		/// <summary>
		/// A null avatarInfo is not written, so receivers must allow for it to be absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7)]
		public SelfAvatar avatarInfo;
		
	
	}
}
