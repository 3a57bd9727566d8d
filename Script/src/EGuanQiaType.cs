/// <summary>
/// 对应 GuanQiaType
/// </summary>
public enum EGuanQiaType {
	/// <summary>
	/// There are no stages at 4 or 5. GQ_Count (7) is one past the highest value, and the holiday
	/// entry uses the prefix CQ rather than GQ.
	/// </summary>
	GQ_Normal = 0, //< 普通关卡 */
	GQ_Hell = 1, //< 炼狱关卡 */
	CQ_Holiday = 2, //< 节日副本 */
	GQ_Rune = 3, //< 杀戮孔明 */
	GQ_Bandit = 6, //< 黄巾贼 */
	GQ_Count = 7,
}
