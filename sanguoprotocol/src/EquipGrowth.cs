/*
 * One growth entry pairing an int type with a float value.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class EquipGrowth
	{
		[ProtoMember(1,IsRequired = false)]
		public int type;

		[ProtoMember(2,IsRequired = false)]
		public float value;

	}
}
