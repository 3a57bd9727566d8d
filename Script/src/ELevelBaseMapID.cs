/// <summary>
/// 对应 LevelBaseMapID
/// </summary>
internal enum ELevelBaseMapID {
	/// <summary>
	/// These are base map ids for the stage groups: normal at 1, hell at 150 and holiday at 250.
	/// </summary>
	EBM_Normal = 1, // 普通关卡 
	EBM_Hell = 150, // 炼狱关卡
	EBM_Holiday = 250, // 节日关卡
}
