/*
 * Protobuf-net request naming two rooms, room_id_a and room_id_b, both required uints.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGlobalWarBattleFeed
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint room_id_a;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public uint room_id_b;
		
	
	}
}
