/*
 * Protobuf-net request pairing a uint guild_id with a uint op_type, both required.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqApplyGuild
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint guild_id;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public uint op_type;
		
	
	}
}
