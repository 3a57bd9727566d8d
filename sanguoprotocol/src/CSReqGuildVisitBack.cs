/*
 * Protobuf-net request of four optional uints: op_time, op_type, op_uid and char_uid; any zero
 * value is left out of the wire.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGuildVisitBack
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public uint op_time;
		
		[global::ProtoBuf.ProtoMember(2)]
		public uint op_type;
		
		[global::ProtoBuf.ProtoMember(3)]
		public uint op_uid;
		
		[global::ProtoBuf.ProtoMember(4)]
		public uint char_uid;
		
		
	}
}
