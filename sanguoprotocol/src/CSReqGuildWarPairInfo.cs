/*
 * Protobuf-net request of the required uints guild_id and server_id, written even when zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGuildWarPairInfo
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint guild_id;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public uint server_id;
		
	}
}
