/*
 * List row that shows its Data object as the tip label's text.
 */
using UnityEngine;

/// <summary>
/// UI抽卡礼包推荐信息，每一条
/// </summary>
public class UISheetLotteryTipItem : UIDragBaseItem
{
	public UILabel	m_kLabelTip;
	
	// 根据Data刷新数据
	protected override void RefreshData()
	{
		m_kLabelTip.text = Data as string;
	}
}
