/*
 * Full PvP report: base info, attacker and defender registrations, and plunder info carried under
 * tag 5.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///全局PVP战报信息
	[ProtoContract]
	public class GlobalPVPBattleInfo
	{
		[ProtoMember(1)]
		public GlobalPVPBattleBase baseInfo;		//基本信息

		[ProtoMember(2)]
		public PVPRegister attacker;		//进攻方

		[ProtoMember(3)]
		public PVPRegister defence;		//防守方

		[ProtoMember(5)]
		public PVPBattlePlunderInfo plunderInfo;		//资源信息

	}
}
