/*
 * Holds the enemy entry list and a defence reward count.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///敌军信息
	[ProtoContract]
	public class EnemyAsset
	{
		[ProtoMember(1)]
		public List<EnemyItem> arrEnemyItem;

		[ProtoMember(2)]
		public int defenceRewardCount;

	}
}
