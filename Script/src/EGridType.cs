/// <summary>
/// 对应 GridType
/// </summary>
public enum EGridType {
	/// <summary>
	/// EGT_Count (4) is one past the highest real type (3), so it can size arrays indexed by these
	/// codes.
	/// </summary>
	EGT_None = 0x00,
	EGT_Warrior = 0x01, //< 工具类型　武将　 *
	EGT_Equipment = 0x02, //< 工具类型　装备　 *
	EGT_Trap = 0x03, //< 工具类型　陷阱　 *
	EGT_Count = 0x04, //< 工具类型　总数　 *
}
