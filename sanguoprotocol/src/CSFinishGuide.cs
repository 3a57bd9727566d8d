/*
 * Protobuf-net message with two required ints, prototype and eGuideType, written even when zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSFinishGuide
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int prototype;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int eGuideType;
		
	
	}
}
