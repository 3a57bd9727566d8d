/*
 * Sets skill priority for a troop index, with an optional formation index.
 */
using ProtoBuf;
namespace sanguoprotocol
{
///设定部队内技能优先级
	[ProtoContract]
	public class CSTroopsSetSkillPriority
	{
		[ProtoMember(1,IsRequired = true)]
		public int troopindex;

		[ProtoMember(2,IsRequired = true)]
		public int Priority;

		[ProtoMember(3)]
		public int index;			// 阵型索引

	}
}
