/*
 * One friend's profile as shown in a friend list: ids, name, showcase card, power, gift counts,
 * online state, ladder rank, guild, avatar and times.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///友军信息
	[ProtoContract]
	public class FriendData
	{
		[ProtoMember(1)]
		public int iPlayerID;		// 玩家ID

		[ProtoMember(2)]
		public string strName;		// 玩家名字

		[ProtoMember(3)]
		public int iCardID;		// 展示的武将 ID

		[ProtoMember(4)]
		public int iSkill;		// 被动战法的解锁等级

		[ProtoMember(5)]
		public int iZhanli;		// 玩家战力

		[ProtoMember(6)]
		public int iReciveGiftCount;		// 收礼的数量

		[ProtoMember(7)]
		public int iCharType;		//性别

		/// <summary>
		/// bOnLine is an int rather than a bool, unlike nCanCallReturn below, so peers must send it
		/// as a number.
		/// </summary>
		[ProtoMember(8)]
		public int bOnLine;		// 是否上线

		[ProtoMember(9)]
		public int iRankType;		// 天梯段位

		[ProtoMember(10)]
		public int iRankNum;		// 天梯排名

		[ProtoMember(11)]
		public int iLastOnlineTime;		// 上次在线时间

		[ProtoMember(12)]
		public bool nCanCallReturn;		// 是否可以召回

		[ProtoMember(13)]
		public string guildName;		// 所在的工会

		[ProtoMember(14)]
		public SelfAvatar avatarInfo;		//头像信息

		[ProtoMember(15)]
		public int iServerID;		// 服务器ID

		[ProtoMember(16)]
		public int iReceiveGiftTime;		// 领取体力的时间

		[ProtoMember(17)]
		public int iShowCardIntel;		// 展示卡的智力

	}
}
