/*
 * Request naming a gift package by its required id.
 */
using ProtoBuf;
namespace sanguoprotocol
{
///礼包请求
	[ProtoContract]
	public class GiftPackageReq
	{
		[ProtoMember(1,IsRequired = true)]
		public int nPackageID;

	}
}
