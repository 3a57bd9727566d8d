using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSReqAccreditCard
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public List<AccreditCardRequestNode> AccreditRequests;
		
	
	}
}
