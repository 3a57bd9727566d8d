/*
 * Protobuf message pairing a troop index with a TroopAbstract summary and a BattleTroop, both
 * nested as sub-messages.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class TroopData 
	{
		[global::ProtoBuf.ProtoMemberAttribute(1)]
		public int iTroopIndex;
		[global::ProtoBuf.ProtoMemberAttribute(2)]
		public TroopAbstract abstractTroop;
		
		[global::ProtoBuf.ProtoMemberAttribute(3)]
		public BattleTroop battleTroop;
		
	}
}
