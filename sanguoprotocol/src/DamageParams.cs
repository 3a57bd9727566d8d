/*
 * Battle test tuning values sent as seven required floats: coefficients, attack and skill radii,
 * and a morale increment.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///战斗测试参数
	[ProtoContract]
	public class DamageParams
	{
		/// <summary>
		/// Every field here is required, so a zero coefficient is still written rather than
		/// dropped.
		/// </summary>
		[ProtoMember(1,IsRequired = true)]
		public float fDefForceCoef;		// 防御力系数

		[ProtoMember(2,IsRequired = true)]
		public float fHPTroopsCoef;		// 群体兵力系数

		[ProtoMember(3,IsRequired = true)]
		public float fHand2HandRadius;		// 肉搏兵种攻击半径

		[ProtoMember(4,IsRequired = true)]
		public float fLongdistAttackRadius;		// 远程兵种攻击半径

		[ProtoMember(5,IsRequired = true)]
		public float fSkillRadius;		// 英雄被动技能触发半径

		[ProtoMember(6,IsRequired = true)]
		public float fMoralIncrease;		// 冲锋战法的士气累加值

		[ProtoMember(7,IsRequired = true)]
		public float fQiangjianRadius;		// 枪兵攻速加快半径

	}
}
