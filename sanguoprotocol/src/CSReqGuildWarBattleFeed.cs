/*
 * Protobuf-net request naming two guilds, guild_id_a and guild_id_b, both required uints.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGuildWarBattleFeed
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint guild_id_a;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public uint guild_id_b;
		
	
	}
}
