/// <summary>
/// 对应 EnhanceEquipAttr
/// </summary>
public enum EEnhanceEquipAttr {
	/// <summary>
	/// The seven codes run from 0 to 6. The five generic parameters take 2 to 6 in order, so ParamN
	/// equals N + 1.
	/// </summary>
	EEEA_LifeTime = 0, //< 持续时间
	EEEA_EffectRange = 1, //< 作用范围
	EEEA_Param1 = 2, //< 参数1
	EEEA_Param2 = 3, //< 参数2
	EEEA_Param3 = 4, //< 参数3
	EEEA_Param4 = 5, //< 参数4
	EEEA_Param5 = 6, //< 参数5
}
