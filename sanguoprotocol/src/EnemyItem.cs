/*
 * One enemy record: who fought and when, the outcome type, lost resources, the battle record id,
 * and display data for the opponent.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///敌方信息
	[ProtoContract]
	public class EnemyItem
	{
		[ProtoMember(1,IsRequired = true)]
		public int bNew;		// 是否有新信息

		[ProtoMember(2,IsRequired = true)]
		public int iEnemyPID;		// 对方的 ID

		/// <summary>
		/// LastTime is the only 64-bit field in this message.
		/// </summary>
		[ProtoMember(3,IsRequired = true)]
		public long LastTime;		// 具体战斗时间

		[ProtoMember(4,IsRequired = true)]
		public int iType;		// 0 - 被攻击， 1 - 成功攻击(扩展发生切磋 2 - 被攻击，不扣获得奖励)

		[ProtoMember(5,IsRequired = true)]
		public int LostRes;		// 丢失的资源（不同科技，这个可能不正确，需要UI自行计算）

		[ProtoMember(6,IsRequired = true)]
		public int RecordID;		// 战报ID

		[ProtoMember(7)]
		public List<int> WarriorID;		// 都必须是 IsUnlock = true 的

		/// <summary>
		/// Tags jump from 7 to 12; keep these numbers as they are, since they fix the wire layout.
		/// </summary>
		[ProtoMember(12,IsRequired = true)]
		public int iMaxZhanli;

		[ProtoMember(13,IsRequired = true)]
		public string strName;

		[ProtoMember(14)]
		public int serverID;

		[ProtoMember(15)]
		public int showCard;

		[ProtoMember(16)]
		public int iLostResTask;

		[ProtoMember(17)]
		public int iLostRewardLevel;

		[ProtoMember(18)]
		public SelfAvatar avatarInfo;

	}
}
