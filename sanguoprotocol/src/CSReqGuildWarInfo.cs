/*
 * Protobuf-net request with the required uints guild_id and server_id; its layout matches
 * CSReqGuildWarPairInfo.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGuildWarInfo
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint guild_id;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public uint server_id;
		
	
	}
}
