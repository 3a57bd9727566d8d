/*
 * Protobuf message for one warrior placed in a troop: a table id, a starting X/Y as floats, a
 * skill priority and a formation id under tags 1 to 5. None of these members is IsRequired, so
 * zero values are left off the wire.
 */
using ProtoBuf;
namespace sanguoprotocol
{
    /// <summary>
    /// 兵团武将事例对象(根据csvid和数据持久化创建的真实对象)
    /// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public  class TroopWarrior 
	{
        /// <summary>
        /// csv表格中武将的id
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1)]
        public int nCsvId;
		[global::ProtoBuf.ProtoMemberAttribute(2)]
		public float fStartPosX;
		[global::ProtoBuf.ProtoMemberAttribute(3)]
		public float fStartPosY;
		[global::ProtoBuf.ProtoMemberAttribute(4)]
		public int nSkillPriority;
        /// <summary>
        /// 武将自身的阵法
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5)]
        public int nZhanfa;
    }
}
