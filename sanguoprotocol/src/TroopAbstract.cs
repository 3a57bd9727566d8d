/*
 * Protobuf message summarizing a troop under tags 1 to 8: an unsigned id, an integer score,
 * several strings, an integer list and a server number.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class TroopAbstract 
	{
		[global::ProtoBuf.ProtoMemberAttribute(1)]
		public uint pid;
		[global::ProtoBuf.ProtoMemberAttribute(2)]
		public int zhanli;
		[global::ProtoBuf.ProtoMemberAttribute(3)]
		public string pname;
		[global::ProtoBuf.ProtoMemberAttribute(4)]
		public string sname;
		[global::ProtoBuf.ProtoMemberAttribute(5)]
		public string head;
		/// <summary>
		/// A null or empty list writes nothing, so after deserialization this comes back null
		/// rather than empty.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(6)]
		public System.Collections.Generic.List<int> csvid;
		[global::ProtoBuf.ProtoMemberAttribute(7)]
		public int serverid;
		[global::ProtoBuf.ProtoMemberAttribute(8)]
		public string tname;
	}
}
