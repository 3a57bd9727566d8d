/*
 * Protobuf-net request with three required ints and an optional nSmritiType.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSCardSmritiRequest
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int nOutCardGuid;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int nInCardGuid;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int nSmritiLevel;
		
		/// <summary>
		/// Not required, so a zero nSmritiType is left out and reads back as zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4)]
		public int nSmritiType;
		
		
	}
}
