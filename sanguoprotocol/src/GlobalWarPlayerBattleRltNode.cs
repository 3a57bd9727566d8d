/*
 * Battle result for one player: the player id and round contribution.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///工会战玩家战斗结果信息
	[ProtoContract]
	public class GlobalWarPlayerBattleRltNode
	{
		[ProtoMember(1)]
		public uint player_id;		// PID

		[ProtoMember(2)]
		public uint round_contribution;		// 玩家当前轮次的贡献

	}
}
