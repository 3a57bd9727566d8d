using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGlobalKickOffFromRoom
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public uint kicked_id;
		
	
	}
}
