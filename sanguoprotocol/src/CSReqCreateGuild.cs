/*
 * Protobuf-net request with a required guild_name string and a required uint pay_id.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqCreateGuild
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string guild_name;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public uint pay_id;
		
	
	}
}
