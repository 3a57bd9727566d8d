/*
 * Protobuf message describing one warrior in full: stats, skills, position, levels and flags. Tags
 * 1 to 14 are IsRequired, so they are written even when zero. Tags 15 and up are written only when
 * they hold a non-default value. Two members reuse ValueGroup to carry key/value attribute sets.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	/// <summary>
	/// 武将数据简介
	/// </summary>   
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class WarriorDesc 
	{
        /// <summary>
        /// 力
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
		public int nForce;

        /// <summary>
        /// 智力
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
		public int nIntelligence;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
		public int nTroops;

        /// <summary>
        /// 士气比例(?)1.3f = 130%
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true)]
		public float fMorale;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true)]
		public int nSkillID;

        /// <summary>
        /// 武将自身计略的id
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true)]
		public int nMiliType;

        /// <summary>
        /// 武将的阵法id
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true)]
		public int nZhanfa;
		/// <summary>
		/// The start position is sent as two separate floats, X here and Y under tag 9, the same
		/// pairing TroopWarrior uses.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true)]
		public float fStartPosX;
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true)]
		public float fStartPosY;
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true)]
		public int nNation;

        /// <summary>
        /// csv表格中武将的id
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = true)]
		public int csvid;

        /// <summary>
        /// 武将自身技能优先值
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = true)]
		public int nSkillPriority;
		[global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = true)]
		public int nAdvLevel;

        /// <summary>
        /// 武将的等级 从1开始
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = true)]
		public int nLevel;

        /// <summary>
        /// 武将基础被动技能集合
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(15)]
		public System.Collections.Generic.List<int> passiveskills;
		/// <summary>
		/// From tag 15 on, nothing is IsRequired, so false, zero and null values are omitted and
		/// read back as the C# defaults.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(16)]
		public bool hasMatchWeapon;

        /// <summary>
        /// 是否是法术召唤物
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(17)]
		public bool summonedunit;
		/// <summary>
		/// gender and ability are plain ints with no enum, so serialization passes any value
		/// through unchecked.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(18)]
		public int gender;
		[global::ProtoBuf.ProtoMemberAttribute(19)]
		public int ability;
		[global::ProtoBuf.ProtoMemberAttribute(20)]
		public float speed;
		/// <summary>
		/// Float members such as speed and attackRange are encoded by protobuf as fixed 32-bit
		/// values.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(21)]
		public float attackRange;
		[global::ProtoBuf.ProtoMemberAttribute(22)]
		public int createEquipID;

        /// <summary>
        /// 主武将ID
        /// </summary>       
        [global::ProtoBuf.ProtoMemberAttribute(23)]
		public int masterGID;

        /// <summary>
        /// 将魂武将 战斗中解锁的被动技能
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(24)]
		public System.Collections.Generic.List<int> jianghun_passiveskills;
		[global::ProtoBuf.ProtoMemberAttribute(25)]
		public bool is_jianghun_active;
        /// <summary>
        /// 武将的兵种等级
        ///0级
        ///1级枪兵
        ///2级盾兵
        ///3级剑兵
        ///4级大刀兵
        ///5级槊兵
        ///6级弓兵
        ///7级斧兵
        ///8级长枪兵
        ///9级神机营
        /// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(26)]
		public int nSoldierLevel;

		/// <summary>
		/// Tag 29 appears before tags 27 and 28 in the source, but only the tag numbers decide the
		/// wire format, so each number must stay unique and unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(29)]
		public int nTrainingLevel;
		/// <summary>
		/// A key/value attribute set carried as a nested ValueGroup; null sends nothing, and a
		/// missing value reads back as null.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(27)]
		public ValueGroup smeltAttrs;

        /// <summary>
        /// Same ValueGroup shape as smeltAttrs, under its own tag 28.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(28)]
        public ValueGroup kNewPassiveSkill;

        [global::ProtoBuf.ProtoMemberAttribute(30)]
        public int nController;

        /// <summary>
        /// 普通战战斗入场回合
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(31)]
		public int nJoinRound;
	}
}
