/// <summary>
/// 对应 EventType
/// </summary>
public enum EEventType {
	/// <summary>
	/// 0 is the skill event, so a zeroed event type reads as ET_SKILL.
	/// </summary>
	ET_SKILL = 0, //< 每一个都可用技能 */
	ET_DEATH = 1, //< 当前召唤物死亡 */
	ET_PK = 2, //< 打报名
	ET_RESTARTBATTLE_ASK = 0x1a,
	ET_RESTARTBATTLE_EXTRA_INFO = 0x1b,
	ET_BATTLEEXCEPTION = 0x24,
	Event_Arena_InBattle = 0x25,
}
