using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSFinishResTask
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int iTaskId;
		
	
	}
}
