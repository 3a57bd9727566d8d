/*
 * Protobuf-net message that combines a required iChallengeCount with three lists of
 * ChallengeDataNode index/value pairs.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class ChallengeDataAsset
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int iChallengeCount;
		
		/// <summary>
		/// Each list is optional; with no elements nothing is sent, and the field may decode as
		/// null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2)]
		public List<ChallengeDataNode> ChallengeLevels;
		
		[global::ProtoBuf.ProtoMember(3)]
		public List<ChallengeDataNode> ChallengeItems;
		
		[global::ProtoBuf.ProtoMember(4)]
		public List<ChallengeDataNode> ChallengeMaxLevelRecords;
		
	
	}
}
