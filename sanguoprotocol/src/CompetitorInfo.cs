/*
 * Protobuf-net wrapper holding a list of CompetitorData entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CompetitorInfo
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public List<CompetitorData> kCompetitorInfo;
		
	
	}
}
