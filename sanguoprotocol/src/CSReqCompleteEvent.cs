/*
 * Protobuf-net request of two required uints, event_owner and post_event, written even when zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqCompleteEvent
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint event_owner;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public uint post_event;
		
	
	}
}
