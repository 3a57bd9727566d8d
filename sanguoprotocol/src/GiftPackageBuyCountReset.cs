/*
 * Request naming a gift package whose buy count is reset.
 */
using ProtoBuf;
namespace sanguoprotocol
{
///礼包重置购买次数
	[ProtoContract]
	public class GiftPackageBuyCountReset
	{
		[ProtoMember(1,IsRequired = true)]
		public int nPackageID;

	}
}
