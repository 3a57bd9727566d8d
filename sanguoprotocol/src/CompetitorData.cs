/*
 * Protobuf-net message holding one result with the win and lose names, a streak count and points,
 * all required, plus an optional int type.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CompetitorData
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint id;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string strWinName;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string strLoseName;
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public uint iStreakWinCount;
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public uint iPoint;
		
		/// <summary>
		/// Optional, so a zero type is left out and reads back as zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6)]
		public int type;
		
	
	}
}
