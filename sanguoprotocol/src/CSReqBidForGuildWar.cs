/*
 * Protobuf-net request with the required uints op_type and bid_count, written even when zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqBidForGuildWar
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint op_type;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public uint bid_count;
		
	}
}
