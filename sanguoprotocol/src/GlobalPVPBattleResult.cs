/*
 * PvP result notice: base info plus a required red-win value.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///全局PVP战报通知
	[ProtoContract]
	public class GlobalPVPBattleResult
	{
		[ProtoMember(1)]
		public GlobalPVPBattleBase baseInfo;		//基本信息

		[ProtoMember(2,IsRequired = true)]
		public int redwin;		// 胜利方

	}
}
