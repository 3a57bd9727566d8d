public enum ELevel {
	/// <summary>
	/// LVL_Count (14) is one past the last scene and can size per-scene arrays. New scenes go
	/// before it.
	/// </summary>
	LVL_Start = 0, // 进入系统的初始启动场景，待机启动动画 */
	LVL_CharCreate = 1, // 角色创建 
	LVL_Town = 2, // 主场景 */
	LVL_Jinzhou = 3, // 手机特有场景-金州 *
	LVL_Junying = 4, // 网吧特有场景-军营 *
	LVL_BattleField_0 = 5, // 战场-步战（导致武将数传的不一样） *
	LVL_BattleField_1 = 6, // 战场-战略 *
	LVL_Guild_Day = 7, // 公会战白天 *
	LVL_Guild_Night = 8, // 公会战夜晚 *
	LVL_Guild_Battle = 9, // 公会战战斗场景 *
	LVL_CupCountry = 10, // 足球竞猜*
	LVL_CupCountryBattleField = 11, // 足球竞猜战场*
	LVL_ScenesTransition = 12, //转场动画过渡场景
	LVL_Disconnection = 13, //战斗中断线之后显示的场景
	LVL_Count = 14,
	LVL_None = -1,
	LVL_Level = LVL_Town, // first gameplay scene
	LVL_Max = LVL_Count,
}
