/*
 * Drives the challenge screen. Start sizes the two scrolling card lists to the screen, registers
 * OnTitleReturn for MN_CompoundSucess, builds the title, left-tab and bottom bars on m_kAnchor,
 * and opens straight into a card's level panel when SYSChallengeSystem asks for it. Tab selections
 * reach OnChangeType, which sets m_nCountryType. RefreshBaseUI then fills the JueXing and DuoTian
 * grids with that country's card ids, reusing item objects across tabs. Items report clicks
 * through ShowLevelPanel, which swaps the base panel for m_kLevelPanel. OnTitleReturn either goes
 * back from the level panel to the lists or closes the screen, and OnDestroy removes the listener
 * added in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

public class UIChallenge : MonoBehaviour {
    public UIGrid m_kJueXingGrid;
    public UIGrid m_kDuoTianGrid;

    public GameObject m_kItem;

    public GameObject m_kAnchor;
    public UIChallengeLevel m_kLevelPanel;
    public GameObject m_kBasePanel;

    public UIDraggablePanel m_kJueXingDraggablePanel;
    public UIDraggablePanel m_kDuoTianDraggablePanel;

    public int m_nCountryType;


    /// <summary>
    /// Item objects for each grid. These lists only grow; slots past the current country's card
    /// count are hidden rather than destroyed.
    /// </summary>
    List<UIChallengeBaseItem> m_kJueXingList=new List<UIChallengeBaseItem>();
    List<UIChallengeBaseItem> m_kDuoTianList = new List<UIChallengeBaseItem>();
    /// <summary>
    /// Tab icon data keyed by tab index 0-3 and refilled on every InitAnchorPanel call. The tab
    /// index comes back to OnChangeType.
    /// </summary>
    Dictionary<int, TabData> m_kListTitleData = new Dictionary<int, TabData>();
    SYSActivityChallenge kActChallenge;
    public SpringPanel m_kSpringJueXing;
    public SpringPanel m_kSpringDuoTian;
    /// <summary>
    /// Set through SetUICloseStyle. When true, OnTitleReturn closes the whole screen even while the
    /// level panel is open.
    /// </summary>
    private bool m_bCloseUIImmediate = false;

    /// <summary>
    /// Grid x position before the screen-width shift computed in Start is added.
    /// </summary>
    float m_fDefautGridPos = -265.0f;
    private UITitle m_kAnchorPanelTitle = null;
    private UIAnchorLeft m_kAnchorPanelLeft = null;
    private UIAnchorButtom m_kAnchorPanelButtom = null;

    //国家的分类
    public enum ECountryType
    {
        /// <summary>
        /// These values are cast straight to ENation in RefreshBaseUI, so their numbers must line
        /// up with that enum.
        /// </summary>
        ECT_None=0,
        ECT_Wei=1,
        ECT_Shu=2,
        ECT_WU=3,
        ECT_QUN=4
    }

    //初始化锚点面板
    private void InitAnchorPanel()
    {
        // Each bar is created only once. Later calls, such as the one from ShowLevelPanel, only
        // reset the bars' contents.
        if (m_kAnchorPanelTitle == null)
        {
            m_kAnchorPanelTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false,
                                                                          ERewardType.RT_Money,
                                                                          ERewardType.RT_Junling,
                                                                          ERewardType.RT_CardSoul);
        }
        // The fifth flag is true here and false in ShowLevelPanel; OnTitleReturn restores this
        // same base-list setting.
        m_kAnchorPanelTitle.SetTitleType(ERewardType.RT_ChallengeCount, ERewardType.RT_Junling, ERewardType.RT_Jade, 0, true, true);
        if (m_kAnchorPanelLeft == null)
        {
            m_kAnchorPanelLeft = Singleton<UIManager>.Instance().AddAnchorLeftToPanel(m_kAnchor);
        }
        m_kAnchorPanelLeft.SetTitleName("_Word/icon_Title_Challenge_Tex");

        m_kListTitleData.Clear();
        m_kListTitleData[0] = Singleton<UIManager>.Instance().GetTabIconData("_Word/icon_country01_tex", "Common/Button/icon_select01_tex");
        m_kListTitleData[1] = Singleton<UIManager>.Instance().GetTabIconData("_Word/icon_country02_tex", "Common/Button/icon_select01_tex");
        m_kListTitleData[2] = Singleton<UIManager>.Instance().GetTabIconData("_Word/icon_country03_tex", "Common/Button/icon_select01_tex");
        m_kListTitleData[3] = Singleton<UIManager>.Instance().GetTabIconData("_Word/icon_country04_tex", "Common/Button/icon_select01_tex");

        // Tab index 0-3 is passed to OnChangeType, which maps it to a country.
        m_kAnchorPanelLeft.SetLeftTabData(m_kListTitleData, OnChangeType);
        if (m_kAnchorPanelButtom == null)
        {
            m_kAnchorPanelButtom = Singleton<UIManager>.Instance().AddAnchorButtomToPanel(m_kAnchor,UIHelp.HelpItem.HI_None);
        }
        // The base lists show no help entry; ShowLevelPanel switches help on.
        SetHelp(false);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CompoundSucess, OnTitleReturn);
    }

    void Start()
    {
        //由于分辨率大小的不同,在这些分辨率下不正常伸缩,滚动条宽度一致,最终造成位置偏移
        //需要自适应拉伸宽度,保证清晰度的
        float dPosX = -(Mathf.Max((Screen.width*640)/Screen.height,960)/2)+460+SYSInfoSystem.Instance().GetSpecialDPIOffset();
        UIPanel kJueXingPanel = m_kJueXingDraggablePanel.GetComponent<UIPanel>();
        if (kJueXingPanel != null)
        {
            // Each clip rectangle is widened by |dPosX| and its grid is moved by half of dPosX.
            // With dPosX = -108 the clip grows by 108 and the grid starts at -265 - 54 = -319.
            kJueXingPanel.clipRange = new Vector4(kJueXingPanel.clipRange.x, kJueXingPanel.clipRange.y, kJueXingPanel.clipRange.z + Mathf.Abs(dPosX), kJueXingPanel.clipRange.w);
            m_kJueXingGrid.transform.localPosition = new Vector3(m_fDefautGridPos + dPosX / 2, m_kJueXingGrid.transform.localPosition.y,
                m_kJueXingGrid.transform.localPosition.z);
        }

        UIPanel kDuoTianPanel = m_kDuoTianDraggablePanel.GetComponent<UIPanel>();
        if (kDuoTianPanel != null)
        {
            kDuoTianPanel.clipRange = new Vector4(kDuoTianPanel.clipRange.x, kDuoTianPanel.clipRange.y, kDuoTianPanel.clipRange.z + Mathf.Abs(dPosX), kDuoTianPanel.clipRange.w);
            m_kDuoTianGrid.transform.localPosition = new Vector3(m_fDefautGridPos + dPosX / 2, m_kDuoTianGrid.transform.localPosition.y,
                m_kDuoTianGrid.transform.localPosition.z);
        }


        // Paired with the RemoveListener call in OnDestroy.
        MessageHelper.AddListener(MessageName.MN_CompoundSucess, OnTitleReturn);

        // The default country matches tab 0. The lists themselves are filled only when
        // OnChangeType runs.
        m_nCountryType = (int)ECountryType.ECT_Wei;
        InitAnchorPanel();
			
        // Only the first open activity of type 16 is kept. A null activity is skipped and the
        // search goes on with the next entry.
        foreach (KeyValuePair<int, CSVActivity.Item> pair in CSVActivity.Instance().m_kItems)
        {
            CSVActivity.Item kItem = pair.Value;
            SYSAcivityBase kActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(kItem.id);
            if (kActivity == null)
                continue;
            if (kItem.nType == (int)EActivityType.EAT_Challenge
                && kActivity.IsOpen())
            {
                kActChallenge = Singleton<SYSActivitySystem>.Instance().GetAcivity(kItem.id) as SYSActivityChallenge;
                ShowActivityIcon();
                break;
            }
        }

        // The flag is cleared before use, so the jump into the level panel happens once per
        // request, for the card id SYSChallengeSystem stored.
        if (Singleton<SYSChallengeSystem>.Instance().m_bShowChallengeUI)
        {
            Singleton<SYSChallengeSystem>.Instance().m_bShowChallengeUI = false;
            ShowLevelPanel(Singleton<SYSChallengeSystem>.Instance().m_nCardId);
        }
    }

    private void OnChangeType(int nIndex)
    {
        //--动画--//
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_OPEN_UI, "charCreateScene/cardFlyIn");
        // Indices outside 0-3 leave m_nCountryType unchanged but still refresh the lists.
        if (nIndex == 0)
        {
            m_nCountryType = (int)ECountryType.ECT_Wei;
        }
        if (nIndex == 1)
        {
            m_nCountryType = (int)ECountryType.ECT_Shu;
        }
        if (nIndex == 2)
        {
            m_nCountryType = (int)ECountryType.ECT_WU;
        }
        if (nIndex == 3)
        {
            m_nCountryType = (int)ECountryType.ECT_QUN;
        }
        RefreshBaseUI();
    }
	/// <summary>
	/// 刷新列表s
	/// </summary>
    void RefreshBaseUI()
    {

        // Both id lists come from SYSChallengeSystem for the selected country; each id becomes one
        // item in the matching grid.
        List<int> kJueXingCardIdList=Singleton<SYSChallengeSystem>.Instance().GetChallengeCardListByCountry(EUncommonType.EUT_JueXing,(ENation)m_nCountryType);
        List<int> kDuoTianCardIdList = Singleton<SYSChallengeSystem>.Instance().GetChallengeCardListByCountry(EUncommonType.EUT_DuoTian, (ENation)m_nCountryType);

        // The template is hidden so it never shows as a list entry; each item becomes visible when
        // SetCardID activates it.
        m_kItem.SetActive(false);
        // Only the shortfall is created. Switching from a country with 3 cards to one with 5 adds
        // 2 items; switching back adds none.
        if (kJueXingCardIdList.Count > m_kJueXingList.Count)
        {
            int nCount=kJueXingCardIdList.Count - m_kJueXingList.Count;
            for (int n = 0; n < nCount; n++)
            {
                GameObject kBaseGameObject = NGUITools.AddChild(m_kJueXingGrid.gameObject, m_kItem);
                // If a clone or its component is missing, the whole refresh stops here, before any
                // card id is assigned.
                if (kBaseGameObject == null)
                    return;
                UIChallengeBaseItem kChallengeInfo = kBaseGameObject.GetComponent<UIChallengeBaseItem>();
                if (kChallengeInfo == null)
                    return;
                //--拖拽--//
                kChallengeInfo.GetComponent<UIDragPanelContents>().draggablePanel = m_kJueXingDraggablePanel;
                m_kJueXingList.Add(kChallengeInfo);
	        }
        }

        if (kDuoTianCardIdList.Count > m_kDuoTianList.Count)
        {
            int nCount = kDuoTianCardIdList.Count - m_kDuoTianList.Count;
            for (int n = 0; n < nCount; n++)
            {
                GameObject kBaseGameObject = NGUITools.AddChild(m_kDuoTianGrid.gameObject, m_kItem);
                if (kBaseGameObject == null)
                    return;
                UIChallengeBaseItem kChallengeInfo = kBaseGameObject.GetComponent<UIChallengeBaseItem>();
                if (kChallengeInfo == null)
                    return;
                //--拖拽--//
                kChallengeInfo.GetComponent<UIDragPanelContents>().draggablePanel = m_kDuoTianDraggablePanel;
                m_kDuoTianList.Add(kChallengeInfo);
	        }
        }
        // Slots beyond the new count are hidden. With 6 items and 4 ids, items 0-3 get new ids and
        // items 4 and 5 go inactive.
        for (int i = 0; i < m_kJueXingList.Count; i++)
        {
            if (i < kJueXingCardIdList.Count)
            {
                m_kJueXingList[i].SetCardID(kJueXingCardIdList[i]);
            }
            else
            {
                m_kJueXingList[i].gameObject.SetActive(false);
            }
        }

        // Asks the grid to lay out its changed children.
        m_kJueXingGrid.repositionNow = true;

        for (int i = 0; i < m_kDuoTianList.Count; i++)
        {
            if (i < kDuoTianCardIdList.Count)
            {
                m_kDuoTianList[i].SetCardID(kDuoTianCardIdList[i]);
            }
            else
            {
                m_kDuoTianList[i].gameObject.SetActive(false);
            }
        }
        m_kDuoTianGrid.repositionNow = true;

        //--动画--//
        m_kSpringJueXing.target.x = 0.0f;
        m_kSpringJueXing.enabled = true;
        m_kSpringDuoTian.target.x = 0.0f;
        m_kSpringDuoTian.enabled = true;
    }

    void OnTitleReturn()
    {
        // Immediate-close mode skips the step back from the level panel.
        if (m_bCloseUIImmediate)
        {
            CloseUI();
            return;
        }
        // From the level panel, this restores what ShowLevelPanel hid: the base panel, the left
        // tabs, the title flag and help off, and it hides the remote card. From the lists, it
        // closes the screen.
        if (m_kLevelPanel.gameObject.activeSelf)
        {
            m_kBasePanel.SetActive(true);
            m_kAnchorPanelTitle.SetTitleType(ERewardType.RT_ChallengeCount, ERewardType.RT_Junling, ERewardType.RT_Jade, 0, true, true);
            m_kAnchorPanelLeft.gameObject.SetActive(true);
            SetHelp(false);
            m_kLevelPanel.gameObject.SetActive(false);
            m_kLevelPanel.DeleteRemoteCard();
        }
        else
        {
            CloseUI();
        }
    }

    void CloseUI()
    {
        // After this screen closes, UI_Play_Daily is shown unless it is already open.
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_BOSS_CHALLENGE);
        if (!Singleton<UIManager>.Instance().IsUIOpened(FULLSCREENUI.UI_Play_Daily))
        { 
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Play_Daily, 0,0);
        }
    }

    /// <summary>
    /// Called by items through SendMessageUpwards and by Start. InitAnchorPanel is rerun, creating
    /// the bars if needed and resetting tabs and help, before this method hides the tabs and turns
    /// help on.
    /// </summary>
    public void ShowLevelPanel(int nId)
    {
        m_kBasePanel.SetActive(false);

        InitAnchorPanel();
        m_kAnchorPanelLeft.gameObject.SetActive(false);
        m_kAnchorPanelTitle.SetTitleType(ERewardType.RT_ChallengeCount, ERewardType.RT_Junling, ERewardType.RT_Jade, 0, false, true);
        SetHelp(true);
        m_kLevelPanel.gameObject.SetActive(true);
        m_kLevelPanel.ShowCard(nId);     
    }

    public void ShowActivityIcon()
    {

    }

    public void SetUICloseStyle(bool bCloseUIImmediate)
    {
        // Read by OnTitleReturn when the MN_CompoundSucess message arrives.
        m_bCloseUIImmediate = bCloseUIImmediate;
    }

    void SetHelp(bool bFlag)
    {
        // Does nothing until InitAnchorPanel has created the bottom bar.
        if (m_kAnchorPanelButtom == null)
        {
            return;
        }
        if (bFlag)
        {
            m_kAnchorPanelButtom.SetData(UIHelp.HelpItem.HI_Challenge);
            m_kAnchorPanelButtom.SetContent(ConstString.UI_Title_Challenge02);
        }
        else
        {
            m_kAnchorPanelButtom.SetData(UIHelp.HelpItem.HI_None);
            m_kAnchorPanelButtom.SetContent(string.Empty);
        }
    }
}
