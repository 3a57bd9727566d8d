/// <summary>
/// 0 means refuse and 1 means confirm, so a default or zeroed field reads as a refusal.
/// </summary>
internal enum EEndTrainType {
	EETT_Refuse = 0, // 拒绝转职 
	EETT_Confirm = 1, // 确认转职 
}
