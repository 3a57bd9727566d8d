/*
 * Soldier tech upgrade request with three required ints: a prototype, a military type and an item
 * index.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///兵种科技升级

	[ProtoContract]
	public class CSSoldireTechUpgrade
	{
		[ProtoMember(1,IsRequired = true)]
		public int prototype;

		[ProtoMember(2,IsRequired = true)]
		public int militype;

		[ProtoMember(3,IsRequired = true)]
		public int itemindex;

	}
}
