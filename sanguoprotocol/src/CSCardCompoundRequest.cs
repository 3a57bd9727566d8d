using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSCardCompoundRequest
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int nCardIndex;
		
	
	}
}
