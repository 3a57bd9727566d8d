/*
 * Protobuf-net request pairing iBattleType with an iOrder list; the list elements go on the wire
 * in list order.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSChangeBattleTroopOrder
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int iBattleType;
		
		[global::ProtoBuf.ProtoMember(2)]
		public List<int> iOrder;
		
	
	}
}
