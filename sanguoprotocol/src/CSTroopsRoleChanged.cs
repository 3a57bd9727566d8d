/*
 * Changes a role inside a troop with required prototype, role type, troop index and new role
 * index, plus an optional formation index.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///部队领军靠后
	[ProtoContract]
	public class CSTroopsRoleChanged
	{
		[ProtoMember(1,IsRequired = true)]
		public int prototype;

		[ProtoMember(2,IsRequired = true)]
		public int roletype;

		[ProtoMember(3,IsRequired = true)]
		public int troopindex;

		[ProtoMember(4,IsRequired = true)]
		public int newroleindex;

		[ProtoMember(5)]
		public int index;			// 阵型索引

	}
}
