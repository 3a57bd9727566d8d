/*
 * Protobuf-net message holding one optional dstBattleType; a zero value is left out.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSCopyBattleTroop
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int dstBattleType;
		
	
	}
}
