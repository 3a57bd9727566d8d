/*
 * Protobuf-net message for one entry of the list in CCSelfBRecordList; all six fields are optional
 * ints, so zero values are left out.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CCSelfBRecord
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int side;
		
		[global::ProtoBuf.ProtoMember(2)]
		public int battleType;
		
		[global::ProtoBuf.ProtoMember(3)]
		public int time;
		
		[global::ProtoBuf.ProtoMember(4)]
		public int playerDmgs;
		
		[global::ProtoBuf.ProtoMember(5)]
		public int chengfangDmgs;
		
		[global::ProtoBuf.ProtoMember(6)]
		public int zhangong;
		
	
	}
}
