/*
 * Response carrying a gift package id as its one required field.
 */
using ProtoBuf;
namespace sanguoprotocol
{
///礼包请求应答
	[ProtoContract]
	public class GiftPackageRsp
	{
		[ProtoMember(1,IsRequired = true)]
		public int nPackageID;

	}
}
