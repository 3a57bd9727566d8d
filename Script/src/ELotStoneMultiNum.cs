/// <summary>
/// Multi-draw values equal their draw counts, 1 and 5; luck lottery is 0.
/// </summary>
public enum ELotStoneMultiNum {
	ESMN_LuckLottery = 0,
	ESMN_OneMulti = 1, // 连续抽卡一次
	ESMN_FiveMulti = 5, // 连续抽卡五次
}
