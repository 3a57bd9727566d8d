/// <summary>
/// 对应 LevelRepeatCondition
/// </summary>
public enum ELevelRepeatCondition {
	/// <summary>
	/// The codes start at 1; 0 means no condition.
	/// </summary>
	ERC_Zhanli = 1, //< 战力条件 */
	ERC_Star = 2, //< 星级条件 */
	ERC_FinishIndex = 3, //< 完成第多少关卡的条件 */
}
