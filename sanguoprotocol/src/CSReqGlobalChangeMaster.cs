/*
 * Protobuf-net request carrying an optional uint new_master_id; a zero value is left out.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGlobalChangeMaster
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public uint new_master_id;
		
	
	}
}
