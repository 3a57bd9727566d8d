/*
 * One equipment type's state: its type id, a state flag, and per-attribute levels held in an int
 * list.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///装备资产信息
	[ProtoContract]
	public class EquipmentAssetData
	{
		[ProtoMember(1,IsRequired = false)]
		public int EquipmentTypeID;

		[ProtoMember(2,IsRequired = false)]
		public int StateFlag;		// 0: 正常态、1：不能辩论(未解锁)、2：待升级(可以使用钻石补全升级)

		[ProtoMember(3,IsRequired = false)]
		public List<int> AttributeLevel;

	}
}
