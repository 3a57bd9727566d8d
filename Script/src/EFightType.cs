internal enum EFightType {
	/// <summary>
	/// The codes start at 1, so 0 is not a valid fight type.
	/// </summary>
	EFT_Fight = 1, // 闯关
	EFT_Repeat = 2, // 重打
}
