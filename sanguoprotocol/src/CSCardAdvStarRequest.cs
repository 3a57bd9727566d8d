/*
 * Protobuf-net request naming two card guids and a target csv id, all required, so each is written
 * even when zero.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	// 武将升阶升级申请消息
	[global::ProtoBuf.ProtoContract()]
	public class CSCardAdvStarRequest
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int nparentCardGuid;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int nextraCardGuid;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int targetCardCsvId;
		
	}
}
