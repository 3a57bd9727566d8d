/*
 * Protobuf-net request of six required fields (iGoodsId, iGoodsCount, iPlatformMoney,
 * iPlatformType, iZoneID, strNote) plus an optional iCashGiftBagId.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqBuyGoods
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int iGoodsId;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int iGoodsCount;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int iPlatformMoney;
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int iPlatformType;
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int iZoneID;
		
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public string strNote;
		
		/// <summary>
		/// Optional, so a zero id is left out and the receiver reads zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7)]
		public int iCashGiftBagId;
		
	}
}
