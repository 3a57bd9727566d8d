internal enum EPriceType {
	/// <summary>
	/// 0 is the default when nothing is specified.
	/// </summary>
	EPT_None = 0, // 没有任何指定，也就是导表的默认值
	EPT_Free = 1, // 默认获得，无消耗
	EPT_Price = 2, // 指定资源直接消耗
	EPT_Condition = 3, // 通过其他方式激活的，如绑定，成就等
}
