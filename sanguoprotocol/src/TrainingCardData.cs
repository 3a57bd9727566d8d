/*
 * Protobuf contract holding two integers and an integer list; the ProtoMember numbers, not the
 * field order, define the wire format.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
    /// <summary>
    ///  兵书（武将研习数据）
    /// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class TrainingCardData 
	{
		[global::ProtoBuf.ProtoMemberAttribute(1)]
		public int iGUID;
		[global::ProtoBuf.ProtoMemberAttribute(2)]
		public int iIndex;
		[global::ProtoBuf.ProtoMemberAttribute(3)]
		public System.Collections.Generic.List<int> iBookID;
		
	}
}
