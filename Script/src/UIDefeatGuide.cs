/*
 * Shows a horizontally scrolling list of defeat-guide cards filled from SYSDefeatGuideSystem.
 * Update polls the system's dirty flag. When the flag changes, the grid is rebuilt from the
 * open-guide list with items 447 units apart, and the spring panel is centred on the top item
 * type. The arrows step to the item next to the one nearest the scroll position, and updateArrow
 * hides each arrow at its end of the list. The Set*Panel methods switch between the main, resource
 * and strategy panels. Closing goes through UIManager with a flag taken from m_nParam1.
 */
using UnityEngine;

public class UIDefeatGuide : UIScriptBase
{
    public GameObject m_kFrontUI;

    public SpringPanel m_kSpringPanel;
    public GameObject m_kDragPanel;
    public GameObject m_kGrid;
    public GameObject m_kItemSeed;
    public GameObject m_kClose;

    public UIDefeatRes m_kRes;

    public GameObject m_kArrowLeft;
    public GameObject m_kArrowRight;

    public GameObject m_kMainPanel;

    public GameObject m_kResPanel;
    public GameObject m_kResPanelReturn;
    public GameObject m_kResPanelClose;

    public GameObject m_kStrategyPanel;
    public GameObject m_kStrategyPanelReturn;
    public GameObject m_kStrategyPanelClose;

    /// <summary>
    /// Starts at -1, so the first Update rebuilds unless the system flag is itself -1.
    /// </summary>
    int m_nDefeatShowDirtyflag = -1;

    void Awake()
    {
        UIEventListener.Get(m_kResPanelClose).onClick += onClose;
        UIEventListener.Get(m_kStrategyPanelClose).onClick += onClose;

        UIEventListener.Get(m_kResPanelReturn).onClick += onReturn;
        UIEventListener.Get(m_kStrategyPanelReturn).onClick += onReturn;

        UIEventListener.Get(m_kArrowLeft).onClick += onArrow;
        UIEventListener.Get(m_kArrowRight).onClick += onArrow;

        // Runs in Awake so the resource view is ready before any Start or Update.
        m_kRes.Init();
    }

	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(m_kClose).onClick += onClose;
	}

    /// <summary>
    /// Treats a return as a close with no clicked object.
    /// </summary>
    void OnReturn()
    {
        onClose(null);
    }

    void onArrow(GameObject kGo)
    {
        // The step starts from the nearest item; for example, from index 2 the left arrow targets
        // 1, and centerToIndex clamps at both ends.
        int idx = getCurIndex();
        if (kGo == m_kArrowLeft)
        {
            idx--;
        }
        else if (kGo == m_kArrowRight)
        {
            idx++;
        }

        centerToIndex(idx);
    }

    /// <summary>
    /// The front UI is shown while this view is enabled, hidden when it is disabled, and shown
    /// again on destroy.
    /// </summary>
    void OnEnable()
    {
        if (m_kFrontUI != null)
            m_kFrontUI.SetActive(true);
    }

    void OnDisable()
    {
        if (m_kFrontUI != null)
            m_kFrontUI.SetActive(false);
    }

    void OnDestroy()
    {
        if (m_kFrontUI != null)
            m_kFrontUI.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () 
    {
        // The rebuild happens only when the system's dirty flag changes; arrows are checked every
        // frame.
        if (m_nDefeatShowDirtyflag != Singleton<SYSDefeatGuideSystem>.Instance().GetShowDirtyflag())
        {
            refreshUI();
            // Must follow refreshUI because it searches the freshly built grid children.
            CenterToType(Singleton<SYSDefeatGuideSystem>.Instance().GetTopItemType());
            m_nDefeatShowDirtyflag = Singleton<SYSDefeatGuideSystem>.Instance().GetShowDirtyflag();
        }
        updateArrow();
	}

    void refreshUI()
    {
        clearItem();

        var guideList = Singleton<SYSDefeatGuideSystem>.Instance().GetDefeatGuideOpenList();

        for (int i = 0; i < guideList.Count; i++)
        {
            var obj = NGUITools.AddChild(m_kGrid, m_kItemSeed);
            obj.SetActive(true);
            obj.GetComponent<UIDefeatGuideItem>().SetGuideType(guideList[i]);
            // Items are spaced by the same 447 units that updateArrow assumes; for example, the
            // third item sits at x = 894.
            obj.transform.localPosition = new Vector3(i * 447, obj.transform.localPosition.y, obj.transform.localPosition.z);
        }
    }

    void updateArrow()
    {
        int nCount = m_kGrid.transform.childCount;
        // For 3 items maxOffset is -894, so the right arrow hides below -889 and the left arrow
        // hides above -5.
        float maxOffset = -(nCount - 1) * 447;
        float curOffset = m_kDragPanel.transform.localPosition.x;
        m_kArrowRight.SetActive(curOffset < maxOffset + 5 ? false : true);
        m_kArrowLeft.SetActive(curOffset > 0 - 5 ? false : true);
    }

    void clearItem()
    {
        for (int i = m_kGrid.transform.childCount - 1; i >= 0; i--)
        {
            Transform kChild = m_kGrid.transform.GetChild(i);
            // Detaching first takes the child out of childCount at once, since Destroy only
            // finishes at the end of the frame and CenterToType runs in that same frame.
            kChild.parent = null;
            Object.Destroy(kChild.gameObject);
        }
    }

    void onClose(GameObject kGo)
    {
        // A nonzero m_nParam1 from the base class is passed to CloseDefeatUI as true.
        Singleton<UIManager>.Instance().CloseDefeatUI(m_nParam1 == 0 ? false : true);
    }

    void onReturn(GameObject kGo)
    {
        SetMainPanel();
    }

    public void SetMainPanel()
    {
        m_kMainPanel.SetActive(true);
        m_kResPanel.SetActive(false);
        m_kStrategyPanel.SetActive(false);
    }

    public void SetResPanel()
    {
        m_kMainPanel.SetActive(false);
        m_kResPanel.SetActive(true);
        m_kStrategyPanel.SetActive(false);
    }

    public void SetStrategyPanel()
    {
        m_kMainPanel.SetActive(false);
        m_kResPanel.SetActive(false);
        m_kStrategyPanel.SetActive(true);
    }

    public void CenterToType(EBattleGuideType eType)
    {
        for (int i = 0; i < m_kGrid.transform.childCount; i++)
        {
            UIDefeatGuideItem item = m_kGrid.transform.GetChild(i).gameObject.GetComponent<UIDefeatGuideItem>();
            if (item.GetGuideType() == eType)
            {
                // The panel moves by the item's negated x to bring that item to the centre; only
                // the first match is used.
                m_kSpringPanel.target = new Vector3(-item.transform.localPosition.x, item.transform.localPosition.y, item.transform.localPosition.z);
                m_kSpringPanel.enabled = true;
                break;
            }
        }
    }

    void centerToIndex(int nIndex)
    {
        // Clamps out-of-range steps from the arrows to the first or last child.
        if (nIndex < 0)
        {
            nIndex = 0;
        }
        if (nIndex >= m_kGrid.transform.childCount)
        {
            nIndex = m_kGrid.transform.childCount - 1;
        }
        var go = m_kGrid.transform.GetChild(nIndex);
        var offset = go.localPosition.x;
        // Only the target's x changes; y and z keep their current values.
        m_kSpringPanel.target.x = -offset;
        m_kSpringPanel.enabled = true;
    }

    int getCurIndex()
    {
        // Finds the child nearest the panel's negated x. For example, at -500 with items at 0, 447
        // and 894, the distances are 500, 53 and 394, so index 1 wins.
        var pos = m_kSpringPanel.transform.localPosition;
        float posX = -pos.x;

        int nIndex = 0;
        float fOffsetMin = 100000;
        for (int i = 0; i < m_kGrid.transform.childCount; i++)
        {
            UIDefeatGuideItem item = m_kGrid.transform.GetChild(i).gameObject.GetComponent<UIDefeatGuideItem>();
            float fcurOffset = Mathf.Abs(item.transform.localPosition.x - posX);
            if (fcurOffset < fOffsetMin)
            {
                fOffsetMin = fcurOffset;
                nIndex = i;
            }
        }
        return nIndex;
    }
}
