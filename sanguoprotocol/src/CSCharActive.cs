/*
 * Protobuf-net request of five required fields: four strings and the uint iPlayerId. strIsNew is a
 * string rather than a bool, so both ends must agree on its text.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSCharActive
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string strSdkUid;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public uint iPlayerId;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string strSdkIpv4;
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public string strSdkUname;
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public string strIsNew;
		
	
	}
}
