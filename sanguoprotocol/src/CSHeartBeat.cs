/*
 * Protobuf-net message made of a required prototype int and a required somewords string.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSHeartBeat
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int prototype;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string somewords;
		
	
	}
}
