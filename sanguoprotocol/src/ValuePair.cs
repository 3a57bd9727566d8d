/*
 * One integer key/value pair; IsRequired makes both fields serialize even when they are zero.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class ValuePair 
	{
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
		public int key;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
		public int value;
	}
}
