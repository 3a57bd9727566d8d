/*
 * Protobuf message wrapping a list of ValuePair key/value entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class ValueGroup
	{
		[global::ProtoBuf.ProtoMemberAttribute(1)]
		public System.Collections.Generic.List<ValuePair> values;
	}
}
