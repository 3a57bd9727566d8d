public enum EEquipmentType {
	/// <summary>
	/// 0 means no equipment. Real kinds start at 1.
	/// </summary>
	EET_None = 0,
	EET_XJ = 1, //< 普通强度的装备
	EET_JG = 2, //< 甲骨
	EET_JM = 3, //< 金鳞
	EET_Trap = 4, //< 陷阱 (EGridType.EGT_Trap)
}
