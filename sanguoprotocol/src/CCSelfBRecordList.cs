/*
 * Protobuf-net wrapper that carries a repeated list of CCSelfBRecord entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CCSelfBRecordList
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public List<CCSelfBRecord> battleList;
		
	
	}
}
