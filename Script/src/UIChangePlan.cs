/*
 * Builds the list of troop-plan buttons and turns a button click into a plan switch. On Start,
 * InitUI clones the hidden template item once per plan slot into the grid and binds each clone's
 * click to OnChangePlan with its index. OnChangePlan either shows a notice (defence mode or a
 * locked slot) or stores the index and opens a confirm dialog. Confirming resets the main UI and
 * requests the change. SetData can be called again later to redraw the existing items.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChangePlan : MonoBehaviour {	
    private UIBuzhenNew m_kUIMain;
    private List<UIChangePlanItem> m_kListChangePlanItems = new List<UIChangePlanItem>();
    /// <summary>
    /// Kept in a field because the confirm callback takes no arguments and reads it from here.
    /// </summary>
    int m_nTargetPlanIndex;   // 希望切换编队方案Index
	private int m_nMaxTroopCount;

	public UIGrid m_kGrid;
	public UIChangePlanItem m_kItem;
	public UIDraggablePanel m_kDraggablePanel;
	public SpringPanel m_kSpringPanel;	// 用于防守的时候,定位到当前防守编队的位置

	public void SetData(UIBuzhenNew kMainUI)
	{		
        m_kUIMain = kMainUI;
        if(!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        // Before Start has run the list is empty and nothing is redrawn; InitUI draws each item as
        // it creates it.
        if(m_kListChangePlanItems.Count > 0)
        {
	        for (int i = 0; i < m_kListChangePlanItems.Count; ++i)
	        {
				m_kListChangePlanItems[i].SetData(i);
			}
		}
	}
	
	void Start () 
	{
		InitUI();
	}

	void InitUI()
	{
		// The template is hidden so only the clones show; each clone starts inactive and activates
		// itself in its own SetData.
		m_kItem.gameObject.SetActive(false);
		// 初始化编队按钮列表
		for (int i = 0; i < Singleton<SYSBuduiSystem>.Instance().GetAllTroopPlanMaxCount(); ++i) 
		{
			GameObject go = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
			// A slot whose clone or component is missing is skipped, so list positions can drift
			// from plan indices.
			if(go == null)
			{
				continue;
			}

			UIChangePlanItem item = go.GetComponent<UIChangePlanItem>();
			if(item == null)
			{
				continue;
			}

			m_kListChangePlanItems.Add(item);
			item.SetData(i);
		}

		m_kGrid.repositionNow = true;

		// 添加按钮事件
		for (int i = 0; i < m_kListChangePlanItems.Count; ++i) 
		{
			// A per-iteration copy is needed because the lambda would otherwise capture the shared
			// loop variable and every button would see its final value.
			int nPlanIndex = i; 
			UIEventListener.Get(m_kListChangePlanItems[i].gameObject).onClick += (GameObject go) =>{
				OnChangePlan(nPlanIndex);
			};
		}

		if (IsDefendMode())
		{
			int usingPlan = Singleton<SYSTopArenaSystem>.Instance().GetUsingDefendPlanIndex();
			// Each row is 70 units tall and the scroll target is capped at 395, so plan 3 scrolls
			// to 210 while plan 6 (420) stops at 395.
			float positionY = usingPlan * 70f;
			m_kSpringPanel.target.y = positionY > 395 ? 395 : positionY;
			m_kSpringPanel.enabled = true;
		}
	}

	bool IsDefendMode()
	{
		return Singleton<SYSBuzhen>.Instance().GetBuzhenBattleType() == EBattleType.EBT_TopArena &&
			Singleton<SYSTopArenaSystem>.Instance().GetBuzhenMode() == ETopArenaBuzhenMode.EM_Defence;
	}

	void OnChangePlan(int index)
	{
		if (IsDefendMode())
        {
			// In defence mode no switch happens; the notice shows the defence plan in use, made
			// 1-based.
			SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_TopArena22, Singleton<SYSTopArenaSystem>.Instance().GetUsingDefendPlanIndex() + 1));
		}			
        else
		{	// 是否是锁定编队，则不弹窗，显示信息
			// Indices at or above the unlocked count are locked slots; every path through this
			// branch returns without switching.
			if(index >= Singleton<SYSBuduiSystem>.Instance().GetCurPlanTroopsCount())
			{				
				if(index < 5)
				{
					// 判断是否是战力不够解锁
					int nZhanli = SYSInfoSystem.Instance().GetZhanliLevel();
					// A limit of 0 or less means no power requirement, so the check is skipped.
					if(nZhanli < Singleton<SYSBuduiSystem>.Instance().GetLimitZhanli(index) && Singleton<SYSBuduiSystem>.Instance().GetLimitZhanli(index) > 0)
					{
						CSVZhanliLevel.Item limitItem = CSVZhanliLevel.Instance().GetItem(Singleton<SYSBuduiSystem>.Instance().GetLimitZhanli(index));
						if(limitItem != null)
						{
							SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Budui_TroopLimit, limitItem.nZhanliLimit));
							return;
						}						
					}
				}
				else
				{
					// 后面需要通过雇佣解锁的编队，显示文本
					if(index < Singleton<SYSBuduiSystem>.Instance().GetAllTroopPlanMaxCount())
					{
						int maxZhanli = SYSInfoSystem.Instance().GetMaxZhanli();
						// Slots from index 5 onward all use the unlock limit of mercenary config
						// entry 1, compared against the player's max power.
						CSVMercenaryConf.Item mercenaryItem = CSVMercenaryConf.Instance().GetItem(1);
						if(mercenaryItem != null && maxZhanli < mercenaryItem.nUnlockZhanliLimit)
						{
							SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Budui_TroopLimit, mercenaryItem.nUnlockZhanliLimit));
							return;
						}
					}
				}					

				// Reached when no specific limit message applies, such as an index past the plan
				// count.
				SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Budui_Plan_Tip006);
				return;
			}

			m_nTargetPlanIndex = index;
			string strName = string.Empty;
			DefendTroopInfo troopInfo = Singleton<SYSBuduiSystem>.Instance().GetDefendTroopInfoByUsingPlan(m_nTargetPlanIndex);
			if(troopInfo != null)
			{
				strName = string.Format(ConstString.UI_Budui_Plan_Tip004, m_nTargetPlanIndex + 1, troopInfo.strName);
			}

			string strContent = string.Format(ConstString.UI_Budui_ChangePlan_Confirm, m_nTargetPlanIndex + 1);

			// The troop name prefix is added only when defend troop info exists for the target
			// plan.
			if(strName != string.Empty)
			{
				strContent = strName + strContent;
			}
			
			Singleton<UIManager>.Instance().ShowConfirmAskUI(strContent,
																						OnConfimChangePlan,
																						OnCloseAskUI);
		}
        
    }

    /// <summary>
    /// Runs only from the confirm dialog and uses the index stored by the last OnChangePlan.
    /// </summary>
    void OnConfimChangePlan()
    {
        if(m_kUIMain != null)
        {
            m_kUIMain.Reset();
        }

        Singleton<SYSBuduiSystem>.Instance().OnReqChangePlan(m_nTargetPlanIndex);
    }

	void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}	

	/// <summary>
	/// Lets other UI code tell a drag of this list apart from other input.
	/// </summary>
	public bool IsDraggablePanelPressed() 
	{ 
		return  m_kDraggablePanel.IsPressed(); 
	}
}
