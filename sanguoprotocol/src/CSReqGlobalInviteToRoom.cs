/*
 * Protobuf-net request with an optional uint invitee_id; a zero value is left out.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGlobalInviteToRoom
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public uint invitee_id;
		
	
	}
}
