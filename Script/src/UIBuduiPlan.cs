/*
 * Builds the troop-plan panel. On Start it clones a hidden template item once for each plan slot
 * and once for each defend battle type, wires up the close buttons, and subscribes to two
 * broadcast messages. Only the defend-plan items are kept in a list, so later messages can
 * reassign their battle types or toggle their config state. Closing plays the show animation
 * backwards and then closes the UI after a delay. OnDestroy removes the listeners added in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBuduiPlan : MonoBehaviour
{
    public UIGrid m_kGrid;
    public UIBuduiPlanItem m_kItem;
    public UnityEngine.Animation m_kAniShow;

    public UnityEngine.GameObject m_kCloseChange;
    public UnityEngine.GameObject[] m_kCloseCollider = new UnityEngine.GameObject[4];

    public UIGrid m_kDefendGrid;
    public UIBuduiDefendPlanItem m_kDefendItem;

    private List<UIBuduiDefendPlanItem> kDefendList = new List<UIBuduiDefendPlanItem>();

	void Start ()
	{
        // The template is hidden so that only clones appear in the grid; each clone is made
        // visible by UIBuduiPlanItem.SetData.
        m_kItem.gameObject.SetActive(false);
	    // The loop index becomes the zero-based plan index of each row.
	    for (int i = 0; i < SYSBuduiSystem.Instance().GetAllTroopPlanMaxCount(); ++i)
	    {
		    GameObject newItem = NGUITools.AddChild (m_kGrid.gameObject, m_kItem.gameObject);
		    // A failed clone is skipped, so the grid can end up with fewer rows than the maximum
		    // count.
		    if (null == newItem)
			    continue;
		
		    UIBuduiPlanItem comp = newItem.GetComponent<UIBuduiPlanItem>();
		    if (null == comp)
			    continue;
		
		    comp.SetData(i);
	    }
        m_kGrid.repositionNow = true;

        InitDefendPlan();

        m_kCloseChange.SetActive(false);
        UIEventListener.Get(m_kCloseChange).onClick += OnCloseChange;
        for (int i = 0; i < m_kCloseCollider.Length; ++i)
        {
            UIEventListener.Get(m_kCloseCollider[i]).onClick += OnClose;
        }

        MessageHelper.AddListener<bool, int>(MessageName.MN_DoChangeDefendPlan, StartChangeDefendPlan);
        MessageHelper.AddListener(MessageName.MN_RefresfDefendPlan, RefreshDefendPlan);
	}

    void InitDefendPlan()
    {
        // The defend template is hidden for the same reason; each clone takes the battle type at
        // its position.
        m_kDefendItem.gameObject.SetActive(false);
        List<int> listType = SYSBuduiSystem.Instance().GetDefendPlanBattleTypeList();
        for (int i = 0; i < listType.Count; ++i)
        {
            GameObject newItem = NGUITools.AddChild(m_kDefendGrid.gameObject, m_kDefendItem.gameObject);
            if (null == newItem)
                continue;

            UIBuduiDefendPlanItem comp = newItem.GetComponent<UIBuduiDefendPlanItem>();
            if (null == comp)
                continue;

            comp.SetData(listType[i]);
            // Only these items are stored, because the refresh and change-state messages act on
            // them.
            kDefendList.Add(comp);
        }
        m_kDefendGrid.repositionNow = true;
    }

    void RefreshDefendPlan()
    {
        List<int> listType = SYSBuduiSystem.Instance().GetDefendPlanBattleTypeList();
        // Battle types are reassigned by position. If the list shrank, the extra items keep their
        // old type. If it grew, the new types get no item, because items are only created in
        // InitDefendPlan.
        for (int i = 0; i < kDefendList.Count; ++i)
        {
            if (i < listType.Count)
                kDefendList[i].SetData(listType[i]);
        }
    }

    void StartChangeDefendPlan(bool bFlag, int nBattleType)
    {
        // The flag is stored in the system so that UIBuduiPlanItem.OnClick can tell it should send
        // a defend-plan request instead of switching plans.
        SYSBuduiSystem.Instance().SetDefendPlanChangingFlag(bFlag);
        m_kCloseChange.SetActive(bFlag);

        for (int i = 0; i < kDefendList.Count; ++i)
        {
            kDefendList[i].SetConfigState(bFlag, nBattleType);
        }
    }

    void OnCloseChange(GameObject kGo)
    {
        // Passing false leaves changing mode; the battle type 0 is ignored there.
        StartChangeDefendPlan(false, 0);
    }

    void OnClose(GameObject kGo)
    {
        // Clicks are ignored while the animation plays, so it is not restarted in the middle.
        if (m_kAniShow.isPlaying)
            return;
        ResourceMgr.ReplayAnimatioinBackwards(m_kAniShow.gameObject);
        // Invoke looks up the method by its name, so renaming OnCloseUI would stop the panel from
        // closing without any error.
        Invoke("OnCloseUI",0.5f);
    }
    void OnCloseUI()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_ChangeTroop);
    }

    void OnDestroy()
    {
        // These must match the handlers added in Start, or later broadcasts would still reach this
        // destroyed panel.
        MessageHelper.RemoveListener<bool, int>(MessageName.MN_DoChangeDefendPlan, StartChangeDefendPlan);
        MessageHelper.RemoveListener(MessageName.MN_RefresfDefendPlan, RefreshDefendPlan);
    }
}
