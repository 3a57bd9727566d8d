/// <summary>
/// 对应 GWTextType
/// </summary>
public enum EGWTextType {
	/// <summary>
	/// Codes 3 and 4 carry the same description, but they are separate codes and must be handled
	/// separately.
	/// </summary>
	EGWTT_Notice = 1, // 商店公告
	EGWTT_Title = 2, // 商品标题
	EGWTT_Round = 3, // 轮播文字
	EGWTT_FX = 4, // 轮播文字
}
