/*
 * Protobuf-net request with one required uint guild_id, sent even when zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGuildWarGuildBattleInfo
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint guild_id;
		
	
	}
}
