/*
 * Protobuf message holding a list of nested Item entries, each with two ints and a float speed.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class Zhanfa 
	{
		[global::ProtoBuf.ProtoMemberAttribute(1)]
		public System.Collections.Generic.List<Zhanfa.Item> items;
		
		[global::ProtoBuf.ProtoContractAttribute()]
		public  class Item 
		{
			/// <summary>
			/// IsRequired forces all three Item fields onto the wire even when zero, unlike the
			/// outer items list.
			/// </summary>
			[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
			public int nPath;
			[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
			public int nMiliType;
			[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
			public float fSpeed;
		}
		
	}
}
