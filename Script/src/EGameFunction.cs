public enum EGameFunction {
	/// <summary>
	/// The values are powers of two, so several unlocked functions fit in one mask. Keep any new
	/// entry a power of two.
	/// </summary>
	GF_BuduiSystem = 1, //< 阵型系统 */
	GF_CardSystem = 2, //< 武将系统（武将详细界面） */
	GF_TechSystem = 4, //< 太学（天下争霸） */
	GF_ArenaSystem = 8, //< 竞技场（黄巾之乱） */
	GF_InfoSystem = 16, //< 信息查看系统 */
	GF_ChartSystem = 32, //< 排行榜系统 */
	GF_TownFightingSystem = 64, //< 战场系统 */
}
