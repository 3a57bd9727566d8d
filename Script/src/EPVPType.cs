/// <summary>
/// 与 Server/PB/Pvp_rank.proto 保持一致
/// </summary>
public enum EPVPType {
	/// <summary>
	/// This must match Pvp_rank. EPVPT_MAX (3) is one past the highest value.
	/// </summary>
	EPVPT_RANK = 0, //PVP排行
	EPVPT_RES_PLUNDER = 0x1, //资源掠夺
	EPVPT_REVENGE_PLUNDER = 0x2, //仇敌掠夺
	EPVPT_MAX = 0x3,
}
