/// <summary>
/// Reward claim modes; EGRT_Once and EGRT_Infinity equal ERT_Single, 1, and ERT_Circulation, 2.
/// </summary>
public enum EGetRewardType {
	ERT_Single = 1, //< 单次
	ERT_Circulation = 2, //< 循环
	ERT_Choose = 3, //< 选择 
	EGRT_Once = ERT_Single,
	EGRT_Infinity = ERT_Circulation,
}
