/*
 * Pairs an equipment activity id with a count; both fields are optional.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///装备副本数据
	[ProtoContract]
	public class EquipmentActivityData
	{
		[ProtoMember(1,IsRequired = false)]
		public int ActivityID;

		[ProtoMember(2,IsRequired = false)]
		public int Count;

	}
}
