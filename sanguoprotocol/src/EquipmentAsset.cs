/*
 * Wraps the list of equipment asset entries as one message.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///装备系统信息
	[ProtoContract]
	public class EquipmentAsset
	{
		[ProtoMember(1,IsRequired = false)]
		public List<EquipmentAssetData> AssetData;

	}
}
