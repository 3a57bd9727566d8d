/// <summary>
/// 对应 EquipGrowth
/// </summary>
public enum EEquipGrowth {
	/// <summary>
	/// Codes are grouped in bands of hundreds: 1-2 are ranges, 100s damage, 200s buffs, 300s
	/// ability locks, 400 extra combo hits, 500s generators and 600s healing. A new code belongs in
	/// its band. These are exchanged values, so existing numbers must not change.
	/// </summary>
	EG_TriggerRange = 1, //< 触发范围，默认值１ */
	EG_EffectRange = 2, //< 作用范围 */
	/// <summary>
	/// Damage over time is a pair: 101 holds the amount and 102 holds how many rounds it lasts.
	/// </summary>
	EG_EffectOnceDamage = 100, //< 造成伤害值 */
	EG_EffectLastedDamage = 101, //< 持续伤害值 */
	EG_EffectLastedDamageLifeRound = 102, //< 持续伤害回合数 */
	/// <summary>
	/// In the buff band each stat takes an even amount code followed by an odd round-count code.
	/// For example, force is 200 for the amount and 201 for its rounds.
	/// </summary>
	EG_EffectBuffForce = 200, //< 增益武力值 */
	EG_EffectBuffForceLifeRound = 201, //< 增益武力持续回合数 */
	EG_EffectBuffIntel = 202, //< 增益智力值 */
	EG_EffectBuffIntelLifeRound = 203, //< 增益智力持续回合数 */
	EG_EffectBuffTroops = 204, //< 增益兵力 */
	EG_EffectBuffTroopsLifeRound = 205, //< 持续增益兵力回合数 */
	EG_EffectBuffCure = 206, //< 增益治疗 */
	EG_EffectBuffCureLifeRound = 207, //< 增益治疗持续回合数 */
	EG_EffectBuffSpeed = 208, //< 增益速度 */
	EG_EffectBuffSpeedLifeRound = 209, //< 增益速度持续回合数 */
	/// <summary>
	/// Damage increase breaks the pattern. It sits at 226/227, and its duration is named LastTime
	/// rather than LifeRound.
	/// </summary>
	EG_EffectBuffAddDamage = 226, //< 增伤 */
	EG_EffectBuffAddDamageLastTime = 227, //< 增伤持续时间 */
	/// <summary>
	/// The 300s carry only durations, in rounds, for which the unit cannot act or cannot be
	/// targeted. They have no amount code.
	/// </summary>
	EG_EffectAbilityCantSkillLifeRound = 300, //< 封技持续回合数 */
	EG_EffectAbilityCantMoveLifeRound = 301, //< 禁足持续回合数 */
	EG_EffectAbilityCantBeAttackLifeRound = 302, //< 不可被攻击持续回合数 */
	EG_EffectAbilityCantBeSkillLifeRound = 303, //< 不可被技能攻击持续回合数 */
	EG_EffectBattleMore = 400, //< 增加连击 */
	EG_EffectCreateForce = 500, //< 武力产生器*/
	EG_EffectCreateIntel = 501, //< 智力产生器 */
	EG_EffectCreateTroops = 502, //< 兵力产生器 */
	EG_EffectCreateAttackRange = 503, //< 攻击范围产生器 */
	EG_EffectCreateSpeed = 504, //< 速度器 */
	EG_EffectCreateAbility = 505, //< 特技产生器 */
	EG_EffectCreateMility = 506, //< 神机产生器 */
	EG_EffectOnceCure = 600, //< 治疗 */
	/// <summary>
	/// Healing over time follows the damage-over-time pairing: 601 holds the amount and 602 holds
	/// the rounds.
	/// </summary>
	EG_EffectLastedCure = 601, //< 持续治疗 */
	EG_EffectLastedCureLifeRound = 602, //< 持续治疗回合数 */
}
