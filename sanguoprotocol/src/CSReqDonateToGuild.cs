/*
 * Protobuf-net request holding one required uint, donate_id.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqDonateToGuild
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public uint donate_id;
		
	
	}
}
