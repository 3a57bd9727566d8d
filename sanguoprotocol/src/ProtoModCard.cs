/*
 * Protobuf-net messages for card attributes, for per-player and ranking records keyed by uid and
 * server_id, and for gift-bag purchase state. Every member is optional, so any member at zero or
 * null is left out of the encoded bytes.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class CardAttr
	{
		[ProtoMember(1)]
		public int iWuli { get; set; }
		[ProtoMember(2)]
		public int iZhili { get; set; }
		[ProtoMember(3)]
		public int iBingli { get; set; }
	}
	[ProtoContract]
	public class CardTransferBloodNode
	{
		[ProtoMember(1)]
		public uint uid { get; set; }
		[ProtoMember(2)]
		public uint get_blood { get; set; }
		[ProtoMember(3)]
		public uint server_id { get; set; }
		[ProtoMember(4)]
		public string name { get; set; }
		[ProtoMember(5)]
		public uint get_card_soul { get; set; }
		[ProtoMember(6)]
		public uint round_idx { get; set; }
		[ProtoMember(7)]
		public uint time { get; set; }
	}
	[ProtoContract]
	public class CardTransferBloodRankingNode
	{
		[ProtoMember(1)]
		public uint ranking { get; set; }
		[ProtoMember(2)]
		public uint uid { get; set; }
		[ProtoMember(3)]
		public uint total_blood { get; set; }
		[ProtoMember(4)]
		public uint server_id { get; set; }
		[ProtoMember(5)]
		public string name { get; set; }
	}
	[ProtoContract]
	public class CashGiftBagItem
	{
		[ProtoMember(1)]
		public int id { get; set; }
		/// <summary>
		/// finishTime is a signed 32-bit int, while time fields in other types here are uint or
		/// long. A negative value would be encoded as a ten-byte varint.
		/// </summary>
		[ProtoMember(2)]
		public int finishTime { get; set; }
		[ProtoMember(3)]
		public int buyCount { get; set; }
		[ProtoMember(4)]
		public int iRegionBuyCount { get; set; }
		[ProtoMember(5)]
		public int iRewardRecord { get; set; }
	}
}
