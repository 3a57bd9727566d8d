/*
 * A player standing on a guild war building: identity, server and room, win streak, battle counts
 * including bought ones, tired layer, power and round contribution.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///工会战建筑上的玩家信息
	[ProtoContract]
	public class GlobalWarBuildingPlayerNode
	{
		/// <summary>
		/// All fields are optional, so zero values are not sent; avatarInfo is a nested message.
		/// </summary>
		[ProtoMember(1)]
		public uint player_id;		// PID

		[ProtoMember(2)]
		public string player_name;		// 玩家的名字

		[ProtoMember(3)]
		public uint avatar_id;		//头像ID

		[ProtoMember(4)]
		public uint server_id;		// 玩家的服务器ID

		[ProtoMember(5)]
		public uint room_id;		// 房间ID

		[ProtoMember(6)]
		public uint room_title;		// 房间的类型

		[ProtoMember(7)]
		public uint win_count;		// 连胜次数

		[ProtoMember(8)]
		public uint battle_count;		// 战斗次数

		[ProtoMember(9)]
		public uint tired_layer;		// 疲惫状态

		[ProtoMember(10)]
		public uint fighting;		// 战力

		[ProtoMember(11)]
		public uint buy_battle_count;		// 购买的战斗次数

		[ProtoMember(12)]
		public uint round_contribution;		// 轮次的总贡献值

		[ProtoMember(13)]
		public SelfAvatar avatarInfo;		//头像信息

	}
}
