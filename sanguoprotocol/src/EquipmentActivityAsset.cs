/*
 * Wraps the list of equipment activity entries as one message.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///装备副本资产
	[ProtoContract]
	public class EquipmentActivityAsset
	{
		[ProtoMember(1)]
		public List<EquipmentActivityData> Data;

	}
}
