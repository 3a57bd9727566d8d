/*
 * Sends a troop deployment: a required prototype, a formation index, and positions as nested
 * vector2 entries holding x, y and a tactic flag.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
///改变部队部队信息
	[ProtoContract]
	public class CSTroopsBuzhenInfo
	{
		[ProtoMember(1,IsRequired = true)]
		public int prototype;

		[ProtoMember(2)]
		public List<vector2> positions;
		[ProtoContract]
		public class vector2
		{
			[ProtoMember(1,IsRequired = true)]
			public float fx;//x
			[ProtoMember(2,IsRequired = true)]
			public float fy;//y
			[ProtoMember(3,IsRequired = true)]
			public int zhanfa;//1 表示启用，0表示不启用

		}

		[ProtoMember(3)]
		public int index;			// 阵型索引

	}
}
