/*
 * Shop purchase request with two required int codes and a required string goods id, all always
 * serialized.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///商店购买

	[ProtoContract]
	public class CSReqShopBuy
	{
		[ProtoMember(1,IsRequired = true)]
		public int prototype;

		[ProtoMember(2,IsRequired = true)]
		public int goodstype;

		[ProtoMember(3,IsRequired = true)]
		public string goodsid;

	}
}
