/*
 * Wraps the list of equipment deployment entries as one message.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///装备部署信息
	[ProtoContract]
	public class EquipmentDeployAsset
	{
		[ProtoMember(1)]
		public List<EquipmentDeployData> DeployData;

	}
}
