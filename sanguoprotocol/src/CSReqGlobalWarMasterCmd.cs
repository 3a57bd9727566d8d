/*
 * Protobuf-net message with an optional cmd_type and building_id, laid out like
 * CSReqGuildWarMasterCmd.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGlobalWarMasterCmd
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public uint cmd_type;
		
		[global::ProtoBuf.ProtoMember(2)]
		public uint building_id;
		
	
	}
}
