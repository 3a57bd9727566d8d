/*
 * Protobuf-net request with two required ints and an optional sacrificeCardList; an empty list
 * sends nothing, so the server may read null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSCardAdvanced
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int prototype;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int advcardguid;
		
		[global::ProtoBuf.ProtoMember(3)]
		public List<int> sacrificeCardList;
		
	
	}
}
