/*
 * Protobuf message tagging a ValueGroup with an integer group ID, nested under tag 2.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class ValueGroupInfo 
	{
		[global::ProtoBuf.ProtoMemberAttribute(1)]
		public int groupID;
		[global::ProtoBuf.ProtoMemberAttribute(2)]
		public ValueGroup valueGroup;
	}
}
