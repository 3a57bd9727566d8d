/*
 * Core of a cross-server PvP report: attacker and defender each identified by server plus player
 * id, the home server, a report type, and three spare int params.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///全局PVP战报基本信息
	[ProtoContract]
	public class GlobalPVPBattleBase
	{
		[ProtoMember(1)]
		public int attackServer;		//攻击方服务器ID

		[ProtoMember(2)]
		public int attackPID;		//攻击方PID

		[ProtoMember(3)]
		public int defenceServer;		//防守方服务证ID

		[ProtoMember(4)]
		public int defencePID;		//防守方PID

		[ProtoMember(5)]
		public int masterServer;		//主场所在服务器

		[ProtoMember(6)]
		public int type;		// 战报类型

		[ProtoMember(7)]
		public int param1;		// 保留参数1

		[ProtoMember(8)]
		public int param2;		//保留参数2

		[ProtoMember(9)]
		public int param3;		// 保留参数3

	}
}
