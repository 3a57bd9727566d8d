using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSDailyFreeDiamond
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int prototype;
		
	
	}
}
