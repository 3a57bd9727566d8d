/*
 * Protobuf-net request carrying prototype, cardguid and levelnum, all required, so protobuf-net
 * writes each one even when its value is zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	// 武将升级申请消息
	[global::ProtoBuf.ProtoContract()]
	public class CSCardUpgrade
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int prototype;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int cardguid;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int levelnum;
		
	
	}
}
