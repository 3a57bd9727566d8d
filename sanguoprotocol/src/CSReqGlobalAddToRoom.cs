/*
 * Protobuf-net request with an optional uint room_id; a zero value is left out.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGlobalAddToRoom
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public uint room_id;
		
	
	}
}
