/*
 * Sets the attack lineup for one battle type: formation and tactic indexes plus warrior and
 * equipment lists, all fields optional.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///设定攻击时阵容信息
	[ProtoContract]
	public class CSSetBattleTroop
	{
		[ProtoMember(1)]
		public int battleType;			// 战场类型

		[ProtoMember(2)]
		public int troopIndex;			// 阵法

		[ProtoMember(3)]
		public List<TroopWarrior> troopWarrior;		//攻击方部署，7个英雄

		[ProtoMember(4)]
		public int jianghunIndex;			// 战法

		[ProtoMember(5)]
		public List<TroopEquip> troopEquip;		//攻击方部署，2个装备

	}
}
