/// <summary>
/// 与MiliType保持同步
/// </summary>
public enum EMiliType {
	MT_QiangBing = 0,
	MT_GongBing = 1,
	MT_QiBing = 2,
	MT_Tower = 3,
	MT_Turret = 4,
	MT_Muniu = 5,
	MT_Renche = 6,
	MT_FangQiang = 7,
	MT_GongQiang = 8,
	MT_FangGong = 9,
	MT_GongGong = 10,
	MT_FangQi = 11,
	MT_GongQi = 12,
	/// <summary>
	/// MT_Count, 13, is the number of kinds 0 to 12; MT_Max repeats it.
	/// </summary>
	MT_Count = 13,
	MT_Max = MT_Count,
	/// <summary>
	/// Names below reuse earlier values: MT_BuBing and MT_JunQi both equal MT_QiangBing, 0.
	/// </summary>
	MT_BIGSWORD = MT_QiangBing,
	MT_SPEAR = MT_QiBing,
	MT_BIGSWORDHERO = MT_FangQiang,
	MT_SNIPERHERO = MT_GongQi,
	MT_Julu = MT_Renche,
	MT_Zhanche = MT_QiBing,
	MT_BuBing = MT_QiangBing,
	MT_JunQi = MT_QiangBing,
}
