/*
 * Protobuf-net message pairing an int iType with an opaque byte payload.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class ChatItem
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int iType;
		
		[global::ProtoBuf.ProtoMember(2)]
		public byte[] item = null;
		
	
	}
}
