/*
 * Protobuf wrapper holding only a list of TrainingCardData, each element written as a nested
 * message under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
    /// <summary>
    ///  兵书（武将研习数据）
    /// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class TrainingCardInfo 
	{
		[global::ProtoBuf.ProtoMemberAttribute(1)]
		public System.Collections.Generic.List<TrainingCardData> kTrainingCardData;
		
	}
}
