/// <summary>
/// 与 Server/PB/WorldMapPB.proto:EGuildWarState 保持同步
/// </summary>
public enum EGuildWarState {
	/// <summary>
	/// This must match the server's EGuildWarState. Values 0 to 3 are the war phases in order: bid,
	/// deploy, battle, rest. 4 means peace.
	/// </summary>
	ES_Bid = 0, // 竞标阶段
	ES_Deploy = 1, // 部署阶段
	ES_Battle = 2, // 战斗阶段
	ES_Idle = 3, // 休整阶段
	ES_Peace = 4, // 和平时期
}
