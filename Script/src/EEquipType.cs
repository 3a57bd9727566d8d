/// <summary>
/// 对应 EquipType
/// </summary>
public enum EEquipType {
	/// <summary>
	/// 0 is the general weapon class; the specific weapon kinds use 1 to 5.
	/// </summary>
	EQUIP_COMMON = 0, //< 通用兵器（包括水果刀，军刀）*
	EQUIP_KNIFE = 1, //< 刀 *
	EQUIP_SWORD = 2, //< 剑 *
	EQUIP_SPEAR = 3, //< 长枪 *
	EQUIP_BOW = 4, //< 弓 *
	EQUIP_FD_FAN = 5, //< 纨扇 *
}
