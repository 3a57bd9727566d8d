/*
 * Runs the shop screen. It loads the current market's goods, refresh buttons, resource counter,
 * NPC speech and a scrollable strip of market tabs. Update polls dirty flags instead of receiving
 * events: a market-data change triggers a full RefreshUI, a card change forces the resource
 * counter to redraw, and otherwise the counter refreshes every 5 seconds. RefreshUI reads the
 * current market id into m_nParam1, which the refresh, close and help handlers then use. The goods
 * grid switches between the server's own slot list (normal panel) and a deduplicated catalogue of
 * everything the market's drop bags can offer (show-list panel).
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UISMarketNew : UIScriptBase
{
    public UIGrid m_kGridButton;
    public List<GameObject> m_kListButton = new List<GameObject>();
    public List<UILabel> m_kListButtonLabel = new List<UILabel>();
    public List<UITexture> m_kListButtonIcon = new List<UITexture>();
    public GameObject m_kClostBtn;
    public UILabel m_kLabResCount;
    public UITexture m_kTexResIcon;
    public UILabel m_kLabRefreshTime;
    public UT_UIDragPanel m_kDragPanel;
    public SpringPanel m_kSpring;
    public UIGrid m_kGridPanel;
    public UISMarketPanelItem m_kPanelItem;
    public GameObject m_kObjPrice;
    public GameObject m_kBtnNpc;
    public UITexture m_kTexNpc;
    public GameObject m_kPanel;
    public SpringPanel m_kPanelSpring;
    public GameObject m_kObjLeftArrow;
    public GameObject m_kObjRightArrow;
    private List<UISMarketPanelItem> m_kListPanelBtn = new List<UISMarketPanelItem>();

    UINPCTalk m_kObjTalk = null;

    /// <summary>
    /// Cell width of the tab strip, cached in Awake and used as the step for the paging arrows.
    /// </summary>
    float m_fPanelItemWidth;

    private UISMarketItemBig.EPanelType m_panelType = UISMarketItemBig.EPanelType.EPT_NORMAL;

    sanguoprotocol.SCSMarketInfo m_kData = null;

    /// <summary>
    /// Baseline dirty flags are captured when the component is created; Update compares against
    /// them and stores the new value after each redraw.
    /// </summary>
    int m_nSMarketFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SMarket);

    int m_nCardFlag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();

    private float m_fRecordTime = 0f;

    /// <summary>
    /// Seconds between periodic redraws of the resource counter.
    /// </summary>
    private float m_fCDTime = 5f;

    private bool bIsTexLoad = false;
    private CSVSMarket.Item m_kCsvMarket = null;

    private List<int> kSmarketList = new List<int>();
    private bool m_bFirstOpen = true;

    void Awake()
    { 
        UIEventListener.Get(m_kListButton[0]).onClick += OnRefresh;
        UIEventListener.Get(m_kListButton[1]).onClick += OnRefresh;
        UIEventListener.Get(m_kListButton[2]).onClick += OnOpenGoodsList;
        UIEventListener.Get(m_kClostBtn).onClick += OnClose;
        UIEventListener.Get(m_kBtnNpc).onClick = OnNpcTalk;
        UIEventListener.Get(m_kObjLeftArrow).onClick = OnPageLeft;
        UIEventListener.Get(m_kObjRightArrow).onClick = OnPageRight;
        // The refresh time baseline is set here so the first periodic counter redraw happens 5
        // seconds after opening.
        m_fPanelItemWidth = m_kGridPanel.cellWidth;
        m_fRecordTime = Time.time;
    }

    void OnDestroy()
    {
    }

    void Start()
    {
        Singleton<SYSSMarket>.Instance().QuerySMarket(m_nParam1);
    }

    void Update()
    {
        if (m_nCardFlag != Singleton<SYSCardSystem>.Instance().GetDirtyFlag())
        {
            // A card change always forces a redraw. A non-forced redraw is skipped for markets
            // whose shown resource is cards, so those counters only update through this branch.
            refreshResLeft(true);
            m_nCardFlag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();
        }
        else if (Time.time - m_fRecordTime >= m_fCDTime)
        {
            refreshResLeft(false);
            m_fRecordTime = Time.time;
        }

        int nFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SMarket);
        if (m_nSMarketFlag != nFlag)
        {
            RefreshUI();
            m_nSMarketFlag = nFlag;
        }

        // The tab strip scrolls through its spring's x position, so 0 is fully left and negative
        // values are scrolled right.
        float fX = m_kPanelSpring.transform.localPosition.x;
        if (fX <= -m_kGridPanel.cellWidth)
        {
            m_kObjLeftArrow.SetActive(true);
        }
        else
        {
            m_kObjLeftArrow.SetActive(false);
        }

        // With 8 tabs and a cell width of 100, the right arrow shows while fX − 500 > −750, that
        // is while fX > −250.
        if (m_kListPanelBtn != null && (fX - 5 * m_kGridPanel.cellWidth) > -m_kListPanelBtn.Count * m_kGridPanel.cellWidth + 50)
        {
            m_kObjRightArrow.SetActive(true);
        }
        else
        {
            m_kObjRightArrow.SetActive(false);
        }
    }

    /// <summary>
    /// canDuplicate true returns the server's slot list in order, skipping ids without a CSV row.
    /// False builds a catalogue from the market's drop bags.
    /// </summary>
    private List<int> getItemList(bool canDuplicate)
    {
        var itemCsvIdList = new List<int>();
        m_kData = Singleton<SYSSMarket>.Instance().GetSMarket();
        if (m_kData == null || m_kData.market == null)
        {
            return itemCsvIdList;
        }

        if (canDuplicate)
        {
            for (int i = 0; i < m_kData.market.items.Count; i++)
            {
                var csvItem = CSVSMarketItem.Instance().GetItem(m_kData.market.items[i].iCsvId);
                if (csvItem == null) continue;
                itemCsvIdList.Add(csvItem.id);
            }
        }
        else
        {
            var csvMarket = CSVSMarket.Instance().GetItem(m_kData.market.iMarketCsvId);
            Dictionary<int, int> idMapping = new Dictionary<int, int>();

            // Drop bags are read in order until the first zero entry; every bag row whose entry
            // matches contributes its item.
            for (int i = 0; i < csvMarket.nDropBag.Length && csvMarket.nDropBag[i] != 0; i++)
            {
                foreach (var marketBag in CSVSMarketBag.Instance().m_kItems.Values)
                {
                    if (marketBag.nEntry != csvMarket.nDropBag[i]) continue;

                    var csvItem = CSVSMarketItem.Instance().GetItem(marketBag.nItemID);
                    if (csvItem == null) continue;
                    var resData = SYSInfoSystem.Instance().FormatReward(csvItem.nItemClass, csvItem.nItemType, csvItem.nItemCount);

                    // The dedup key joins reward class and first param, e.g. class 3 with param
                    // 1205 gives 301205. Keys stay distinct only while that param is below 100000.
                    int key = csvItem.nItemClass * 100000 + resData.kParam[0];

                    if (csvItem == null || idMapping.ContainsKey(key)) continue;
                    idMapping[key] = 1;
                    itemCsvIdList.Add(csvItem.id);
                }
            }
        }
        
        return itemCsvIdList;
    }

    private void OnOpenGoodsList(GameObject go)
    {
        m_panelType = UISMarketItemBig.EPanelType.EPT_SHOW_LIST;
        RefreshUI();
    }

    private void OnRefresh(GameObject go)
    {
        // Button 1 pays with the second refresh currency and any other button with the first. The
        // same index goes to RefreshSMarket.
        int moneyIndex = 0;
        if (go == m_kListButton[1])
            moneyIndex = 1;
        CSVSMarket.Item csvSMarket = CSVSMarket.Instance().GetItem(m_nParam1);
        if (csvSMarket == null)
            return;
        int moneyType = csvSMarket.attRefreshClass[moneyIndex];
        int moneyValue = csvSMarket.attPriceCount[moneyIndex];
        string strMessage = SYSInfoSystem.Instance().CheckResource(moneyValue, (ERewardType)moneyType);
        if (strMessage != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strMessage);
            return;
        }

        var str = string.Format(ConstString.UI_Smarket_Refresh_Confirm,
            SYSInfoSystem.Instance().GetResourceName((ERewardType)moneyType) + "x" + moneyValue.ToString());
        var box = Singleton<UIManager>.Instance().ShowConfirmAskUI(str);
        // Moved one unit toward the camera so the confirm box draws in front of this screen.
        box.transform.localPosition += new Vector3(0, 0, -1);
        box.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += 
            delegate()
            {
                Singleton<SYSSMarket>.Instance().RefreshSMarket(csvSMarket.id, moneyIndex);
            }; 
    }

    private void OnClose(GameObject go)
    {
        // In the show-list panel, close first returns to the normal panel; only the normal panel
        // closes the whole screen.
        if (m_panelType == UISMarketItemBig.EPanelType.EPT_NORMAL)
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_SMarket);
        }
        else
        {
            m_panelType = UISMarketItemBig.EPanelType.EPT_NORMAL;
            RefreshUI();
        }
    }

    void refreshResLeft(bool forceRefresh = true)
    {
        CSVSMarket.Item csvSMarket = CSVSMarket.Instance().GetItem(m_nParam1);
        if (csvSMarket == null)
            return;
        
        if (!forceRefresh && csvSMarket.nShowClass == (int)ERewardType.RT_Card)
            return;

        // Runs once per activity-timed market: it parses the third '|' field of the activity's UI
        // index into m_nParam2, and a nonzero result stops later calls from parsing again.
        if (csvSMarket.nShowClass == 103 && csvSMarket.activityIDTime != 0 && m_nParam2 == 0)
        {
            var activity = CSVActivity.Instance().GetItem(csvSMarket.activityIDTime);

            if (activity == null)
            {
                SYSInfoSystem.Instance().ShowDebugInfo("SMarket id " + m_nParam1 + "activity " + csvSMarket.activityIDTime + " not exist");
                return;
            }

            string[] strUIIndexs = activity.strUIIndex.Split('|');
            if (strUIIndexs.Length < 3)
            {
                SYSInfoSystem.Instance().ShowDebugInfo("ActivityID " + csvSMarket.activityIDTime + " uiIndex error,need 3 params");
                return;
            }

            m_nParam2 = int.Parse(strUIIndexs[2]);
        }

        m_kObjPrice.gameObject.SetActive(csvSMarket.nShowClass != (int)ERewardType.RT_None);
        string strResName = SYSInfoSystem.Instance().GetResourceName((ERewardType)csvSMarket.nShowClass, csvSMarket.nShowType);
        string strNum = SYSInfoSystem.Instance().GetResourceNum((ERewardType)csvSMarket.nShowClass, csvSMarket.nShowType).ToString();
        // The bracketed hex code is NGUI colour markup for the number.
        m_kLabResCount.text = strResName + ConstString.UI_Left + ": [fed655]" + strNum;
        string strRes = SYSInfoSystem.Instance().GetResourceTextureName((ERewardType)csvSMarket.nShowClass, 0, csvSMarket.nShowType);
        RenderUtility.LoadUITexture(m_kTexResIcon, strRes, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        // Places the icon just left of the centred label. A label 100 wide with an icon 30 wide
        // puts the icon at x = −65.
        float imgX = m_kLabResCount.relativeSize.x * m_kLabResCount.transform.localScale.x / 2 + m_kTexResIcon.transform.localScale.x / 2;
        m_kTexResIcon.transform.localPosition = new Vector3(-imgX, 0,-5);
    }

    void refreshMisc()
    {
        m_kCsvMarket = CSVSMarket.Instance().GetItem(m_nParam1);
        if (m_kCsvMarket == null)
            return;

        RefreshNpcTalk();
        m_kLabRefreshTime.text = m_kCsvMarket.strRefreshTimeDesc;
        m_kLabRefreshTime.gameObject.SetActive(true);
        RenderUtility.LoadUITexture(m_kTexNpc, "npc/icon/" + m_kCsvMarket.strNPC, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        refreshResLeft();
        
        // The goods-list button appears only in the normal panel and only when the market's CSV
        // enables it.
        m_kListButton[(int)ButtonEnum.BUTTON_LIST].gameObject.SetActive(m_panelType == UISMarketItemBig.EPanelType.EPT_NORMAL && m_kCsvMarket.nShowItemList != 0);
        m_kListButtonLabel[(int)ButtonEnum.BUTTON_LIST].text = ConstString.UI_GOODS_LIST;

        // Both refresh buttons are hidden first; in the normal panel each non-empty
        // attRefreshClass entry i then re-shows button i. This matches the index OnRefresh uses.
        m_kListButton[(int)ButtonEnum.BUTTON_REF_YUANBAO].gameObject.SetActive(false);
        m_kListButton[(int)ButtonEnum.BUTTON_REF_GOLD].gameObject.SetActive(false);

        if (m_panelType == UISMarketItemBig.EPanelType.EPT_NORMAL)
        {
            for (int i = 0; i < m_kCsvMarket.attRefreshClass.Length; i++)
            {
                if (m_kCsvMarket.attRefreshClass[i] != (int)ERewardType.RT_None)
                {
                    m_kListButton[i].gameObject.SetActive(true);
                    string str = string.Format(ConstString.UI_REFRESH, string.Empty);
                    m_kListButtonLabel[i].text = str;
                    string strRes = SYSInfoSystem.Instance().GetResourceTextureName((ERewardType)m_kCsvMarket.attRefreshClass[i]);
                    RenderUtility.LoadUITexture(m_kListButtonIcon[i], strRes, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                }
            }
        }
        m_kGridButton.repositionNow = true;
    }

    private void RefreshSmarketList()
    {
        kSmarketList = Singleton<SYSSMarket>.Instance().GetSmarketList();

        // The tab pool only grows. Clones come from a hidden template, and surplus tabs are hidden
        // rather than destroyed.
        if (m_kListPanelBtn.Count < kSmarketList.Count)
        {
            int nCount = kSmarketList.Count - m_kListPanelBtn.Count;
            m_kPanelItem.gameObject.SetActive(false);
            for (int i = 0; i < nCount; i++)
            {
                GameObject go = NGUITools.AddChild(m_kGridPanel.gameObject, m_kPanelItem.gameObject);
                var panelItemBtn = go.GetComponent<UISMarketPanelItem>();
                m_kListPanelBtn.Add(panelItemBtn);
            }
        }
        for (int i = 0; i < m_kListPanelBtn.Count; i++)
        {
            if (i < kSmarketList.Count)
            {
                CSVSMarket.Item csvSMarket = CSVSMarket.Instance().GetItem(kSmarketList[i]);
                if (csvSMarket == null)
                    continue;
                // The last tab gets no trailing separator point.
                m_kListPanelBtn[i].SetData(csvSMarket.id, csvSMarket.strName, csvSMarket.strIcon, i == kSmarketList.Count - 1);
            }
            else
            {
                m_kListPanelBtn[i].gameObject.SetActive(false);
            }
        }

        m_kGridPanel.repositionNow = true;

        int nSelect = 0;
        for (int i = 0; i < m_kListPanelBtn.Count; i++)
        {
            if (m_kListPanelBtn[i].GetSmarketId() == Singleton<SYSSMarket>.Instance().GetSMarketID())
            {
                m_kListPanelBtn[i].SetSelect(true);
                nSelect = i;
            }
            else
            {
                m_kListPanelBtn[i].SetSelect(false);
            }
        }

        // Only on first open, a selected tab beyond the fifth slot is scrolled into the fifth
        // slot. With nSelect 7 and a cell width of 100, the target x is −300.
        if (m_bFirstOpen)
        {
            if (nSelect > 4)
            {
                m_kPanelSpring.target = new Vector3(-m_kGridPanel.cellWidth * (nSelect-4), m_kPanelSpring.target.y, m_kPanelSpring.target.z);
                m_kPanelSpring.enabled = true;
            }

            m_bFirstOpen = false;
        }
    }

    public void RefreshUI()
    {
        // The current market id is re-read on every redraw, so a tab click that switches market is
        // picked up here.
        m_nParam1 = Singleton<SYSSMarket>.Instance().GetSMarketID();

        refreshMisc();
        RefreshSmarketList();

        
        // Range's upper bound is exclusive for ints, so the NPC speaks on about one redraw in
        // four.
        int nRandom = UnityEngine.Random.Range(1, 5);
        if (nRandom == 1)
        {
            OnNpcTalk(null);
        }

        m_kData = Singleton<SYSSMarket>.Instance().GetSMarket();

        if (m_kData == null || m_kData.market == null)
        {
            return;
        }

        List<int> itemCsvIdList = getItemList(m_panelType == UISMarketItemBig.EPanelType.EPT_NORMAL);

        List<object> itemInfoListParentList = new List<object>();
        List<UISMarketItemBig.MarketItemData> itemInfoListChildList = new List<UISMarketItemBig.MarketItemData>();
        for (int i = 0; i < itemCsvIdList.Count; i++)
        {
            int csvIndex = itemCsvIdList[i];
            var csvItem = CSVSMarketItem.Instance().GetItem(csvIndex);
            if (csvItem == null)
                break;
            UISMarketItemBig.MarketItemData newItem = new UISMarketItemBig.MarketItemData();
            newItem.panelType = m_panelType;
            newItem.iPos = i;
            newItem.iCsvID = csvIndex;
            // The buy count comes from the server slot at the same position; past the end of the
            // server list it is 0.
            newItem.iBuyCount = i < m_kData.market.items.Count ? m_kData.market.items[i].iBuyCount : 0;
            // iDiscount is in ten-thousandths, e.g. 8000 becomes 0.8.
            newItem.fDiscount = m_kData.market.iDiscount / 10000f;
            newItem.iMarketID = m_nParam1;
            newItem.nParam2 = m_nParam2;

            // Items are split into pages of four. A fresh page joins the parent list when its
            // first item is added, so 10 items give pages of 4, 4 and 2.
            if (itemInfoListChildList.Count == 4)
            {
                itemInfoListChildList = new List<UISMarketItemBig.MarketItemData>();
            }

            if (itemInfoListChildList.Count == 0)
            {
                itemInfoListParentList.Add(itemInfoListChildList);
                itemInfoListChildList.Add(newItem);
            }
            else
            {
                itemInfoListChildList.Add(newItem);
            }
        }

        m_kDragPanel.SetData(itemInfoListParentList, false);
        // Springs the goods panel back to its fixed start position after new data is loaded.
        m_kSpring.target = new Vector3(63, 40, -2);
        m_kSpring.enabled = true;

        sanguoprotocol.SCGuildMemberInfo kMemInfo = Singleton<SYSGuild>.Instance().GetMemberInfo();
        if (kMemInfo == null || kMemInfo.member_self == null)
        {
            return;
        }

        int nJob = (int)kMemInfo.member_self.title;
        // Members with any guild title above 0 see the privilege note, but only on market 2.
        if (nJob > 0 && m_nParam1 == 2)
        {
            m_kLabRefreshTime.text += "  " + ConstString.UI_Guild_Privilege;
        }
    }

    void OnHelp(GameObject kGo)
    {
        // The help page index follows the market id, e.g. market 1 opens page 26.
        GameObject kHelp = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 26 + m_nParam1 - 1, 0);
        if (kHelp != null) 
        {
            kHelp.transform.localPosition += new Vector3(0, 0, -1);
        }
    }

    private void RefreshNpcTalk()
    {
        // The talk bubble is created once, parented under this panel, and subscribed to purchase
        // messages. Later calls only replace its text.
        if (m_kObjTalk == null)
        {
            m_kObjTalk = Singleton<UIManager>.Instance().ShowNpcTalk();
            m_kObjTalk.transform.parent = m_kPanel.transform;
            m_kObjTalk.transform.localScale = new Vector3(1f, 1f, 1f);
            m_kObjTalk.transform.localPosition = new Vector3(-350f, -35f, -10f);
            m_kObjTalk.SetListener(MessageName.MN_SmarketBuy);
        }
        List<string> pContentNormalList = GetContentList(EContentType.ECT_Normal);
        List<string> pContentSPList = GetContentList(EContentType.ECT_SP);
        m_kObjTalk.SetData(pContentNormalList, pContentSPList);
    }

    private List<string> GetContentList(EContentType eType)
    {
        var contentList = new List<string>();
        string sContent = string.Empty;

        if (m_kCsvMarket == null)
            return contentList;

        switch (eType)
        {
            case EContentType.ECT_Normal:
                sContent = m_kCsvMarket.strNormalContent;
                break;
            case EContentType.ECT_SP:
                sContent = m_kCsvMarket.strPsContent;
                break;
        }
        // Speech lines are '|' separated; an empty content string still yields one empty line.
        string[] contents = sContent.Split('|');
        for (int i = 0; i < contents.Length; i++)
        {
            contentList.Add(contents[i]);
        }
        return contentList;
    }

    private void OnNpcTalk(GameObject kGo)
    {
        if (m_kObjTalk == null)
            return;

        // A bubble that is already showing is left alone, so the random or clicked talk doesn't
        // restart it.
        if (m_kObjTalk.IsContentShow())
            return;

        m_kObjTalk.ShowContent(EContentType.ECT_Normal);
    }

    /// <summary>
    /// Called by the market tabs before they request a different market.
    /// </summary>
    public void HideTalk()
    {
        m_kObjTalk.HideContent();
    }

    void OnPageLeft(GameObject kGo)
    {
        // Paging left clamps at 0, the leftmost scroll.
        float fPos = m_kPanelSpring.target.x + m_fPanelItemWidth;
        if (fPos > 0)
            fPos = 0;
        m_kPanelSpring.target = new Vector3(fPos, m_kPanelSpring.target.y, m_kPanelSpring.target.z);
        m_kPanelSpring.enabled = true;
    }

    void OnPageRight(GameObject kGo)
    {
        float fPos = m_kPanelSpring.target.x - m_fPanelItemWidth;
        int iCount = 0;
        if (kSmarketList != null)
            iCount = kSmarketList.Count;
        // Paging right clamps at one full strip width per market, e.g. 8 tabs of width 100 stop at
        // −800.
        if (fPos < -iCount * m_fPanelItemWidth)
            fPos = -iCount * m_fPanelItemWidth;
        m_kPanelSpring.target = new Vector3(fPos, m_kPanelSpring.target.y, m_kPanelSpring.target.z);
        m_kPanelSpring.enabled = true;
    }
}
