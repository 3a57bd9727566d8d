/// <summary>
/// 对应 FindType
/// </summary>
public enum EFindType {
	/// <summary>
	/// These codes pick how targets are searched for. 0 is a circular area.
	/// </summary>
	FT_Circle = 0, //< 圆形 */
	FT_Militype = 1, //< 兵种 */
	FT_Line = 2, //< 直线 */
	FT_Count = 3, //< 数量 */
}
