using ProtoBuf;
namespace sanguoprotocol
{
	///全局玩家
	[ProtoContract]
	public class GlobalPlayer
	{
		[ProtoMember(1)]
		public int iRegionId;		//区间ID

		[ProtoMember(2)]
		public int iServerId;		//Server ID

		[ProtoMember(3)]
		public int iPlayerId;		//Player ID

		[ProtoMember(4)]
		public string strName;		// 名称

		[ProtoMember(5)]
		public int iShowCard;		// 展示卡

		[ProtoMember(6)]
		public int iZhanli;		// 战力

		/// <summary>
		/// 0 means unknown, 1 means online, and 2 means away for 15 minutes.
		/// </summary>
		[ProtoMember(7)]
		public int iState;		// 状态 0未知 1 在线 2 离开（15分钟）

		[ProtoMember(8)]
		public SelfAvatar avatarInfo;		//自拍照

	}
}
