/*
 * Protobuf-net message holding one required iIndex and iValue pair, used in the ChallengeDataAsset
 * lists.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class ChallengeDataNode
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int iIndex;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int iValue;
		
	
	}
}
