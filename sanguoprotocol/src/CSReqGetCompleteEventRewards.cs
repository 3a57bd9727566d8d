/*
 * Protobuf-net request holding one required uint, event_count, sent even when zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGetCompleteEventRewards
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint event_count;
		
	
	}
}
