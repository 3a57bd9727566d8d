/*
 * Protobuf-net message with two required strings, deviceMac and deviceIfa.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class ClientIdentifyInfo
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string deviceMac;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string deviceIfa;
		
	
	}
}
