public enum ERankType {
	/// <summary>
	/// Ranking codes fall into bands: 0-3, the 100s, 2000s, 3000s and 5001.
	/// </summary>
	ERT_Plunder = 0x00, //< 征伐榜 */
	ERT_Consume = 0x01, //< 消费榜 */
	ERT_Arena = 0x02, //< 太学榜 */
	ERT_Guild = 0x03, //< 军团排行榜 */
	ERT_Zhanli = 100, //< 战力排行榜 */
	ERT_WorldZhanli = 101, //< 巅峰战力榜 */
	ERT_KungfuDaily = 2000, //< 南征录日榜 */
	ERT_KungfuGlobal = 2001, //< 南征录历史榜 */
	ERT_Rune = 2010, //< 符文榜 */
	ERT_BattleArray = 2011, //< 名将探索排行榜 */
	ERT_TopArena = 2020, //< 乱舞英雄排行榜 */
	ERT_TopArena_Last = 2021, //< 乱舞英雄上一赛季排行榜
	ERT_GuildWarList = 3000, //< 公会排行榜 */
	/// <summary>
	/// The answer rankings use 3101 to 3199, with ERT_AnswerEnd at the top.
	/// </summary>
	ERT_Answer1 = 3101, //< 帝国专家每日排行 */
	ERT_Answer2 = 3102, //< 帝国终极大总统排行 */
	ERT_AnswerEnd = 3199, //< 答题排行 */
	ERT_Bandit = 5001, //< 黄巾贼排行榜 */
	ERT_Bandits = ERT_Bandit,
	ERT_Explores = ERT_BattleArray,
}
