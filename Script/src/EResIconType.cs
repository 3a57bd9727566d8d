/// <summary>
/// Icon sizes 0 and 1, holiday 2; ERI_Border jumps to 10.
/// </summary>
public enum EResIconType {
	EBI_Small = 0,
	EBI_Big = 1,
	EBI_Holiday = 2, // 武将技能图标
	ERI_Border = 10,
}
