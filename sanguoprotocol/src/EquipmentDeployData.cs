/*
 * Places one equipment type at a float x, y position.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///装备部署数据
	[ProtoContract]
	public class EquipmentDeployData
	{
		[ProtoMember(1)]
		public int EquipmentTypeID;

		[ProtoMember(2)]
		public float fPosx;

		[ProtoMember(3)]
		public float fPosy;

	}
}
