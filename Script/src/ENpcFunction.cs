internal enum ENpcFunction {
	/// <summary>
	/// The codes start at 1.
	/// </summary>
	ENF_Shop = 1, // 商店按钮
	ENF_Rank = 2, // 排行榜
	ENF_Robot = 3, // 排行榜切磋
}
