/// <summary>
/// Draw choices 1 and 2; ELW_Count, 3, counts the members before it.
/// </summary>
internal enum ELotterResOrWeaponCount {
	ELW_None = 0,
	ELW_One = 1, // 抽１次
	ELW_Muiltiple = 2, // 抽６次
	ELW_Count = 3,
}
