public enum ELotPanelSound {
	/// <summary>
	/// 0 means no sound.
	/// </summary>
	ELPS_None = 0,
	ELPS_First = 1, // 索引点
	ELPS_Second = 2, // 铜钱转
	ELPS_Luck = 3, // 进入幸运抽卡
	ELPS_MultiLot = 4, // 连续抽卡
}
