/*
 * Describes a placed piece of equipment: its csv id, x and y position, and a list of growth
 * entries.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class EquipDesc
	{
		[ProtoMember(1,IsRequired = false)]
		public int csvid;

		[ProtoMember(2,IsRequired = false)]
		public float posx;

		[ProtoMember(3,IsRequired = false)]
		public float posy;

		[ProtoMember(4,IsRequired = false)]
		public List<EquipGrowth> growth;

	}
}
