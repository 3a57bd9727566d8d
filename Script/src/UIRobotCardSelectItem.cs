/*
 * Card entry for a drag list whose refresh and drag-select hooks do nothing.
 */
using UnityEngine;

/// <summary>
/// 机器人作战界面中卡牌选择界面的卡牌项
/// </summary>
public class UIRobotCardSelectItem : UIDragBaseItem 
{
	protected override void RefreshData() 
	{
	}
	
	protected override void OnDragSelect(bool selected) 
	{
	}
}
