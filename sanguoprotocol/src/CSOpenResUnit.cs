/*
 * Protobuf-net request that picks a unit by unitindex along with an ipaytype and prototype; all
 * three are required.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSOpenResUnit
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int prototype;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int unitindex;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int ipaytype;
		
	
	}
}
