/*
 * Runs the store screen, built from a left tab list that switches between a main goods panel, a
 * group-buying panel, a redeem-code panel and an inherit panel. InitLeftPanel builds the tabs in
 * display order, keyed 0, 1, 2 and so on, and selects the tab whose store type equals m_nParam1.
 * OnChangeType shows that tab's panel, records its store type and calls RefreshUI. RefreshUI turns
 * the rows from GetStoreDataList into a pool of cloned UIStoreItem objects and lays the grid out
 * differently for each store type. Update polls two dirty flags and refreshes when either one
 * changes, and the buttons send purchase or redeem requests.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;
using System;


/// <summary>
/// One row of goods built by GetStoreDataList; RefreshUI passes eType, nGoodsCSVIndex and
/// nItemIndex on to UIStoreItem.SetData, and nSortID is used only to order resource rows.
/// </summary>
class StoreData
{
    public EStoreType eType;
    public int nGoodsCSVIndex;
    public int nItemIndex;
    public int nSortID;
    public int nRegionBuyCount;
    public int nRewardRecord;
}

public class UIStore : UIScriptBase
{
    public GameObject m_kPanelRedeemKey;
    public GameObject m_kPanelInherit;
    public GameObject m_kPanelMain;
    public GameObject m_kPanelGroupBuying;
    public GameObject m_kBtnShowBuyDiamond;
    public GameObject m_kBtnHMTLunaCard;
    public GameObject m_kRootPanel;
    public UIInput m_kRedeemInputLabel;
    public GameObject m_kBtnConfirm;
    public SpringPanel m_kSpring;
    private EStoreType m_eStoreType;
    public UIGrid m_kGrid;
    public UIStoreItem m_kItem;
    private UITitle m_kAnchorTitle;
    private UIAnchorLeft m_kAnchorPanelLeft;
    private UIAnchorButtom m_kAnchorPanelBottom;
    private float m_fOffset = 0;
    /// <summary>
    /// Dirty-flag snapshots taken at construction; UpdateStoreItems refreshes when the current
    /// flags differ from them.
    /// </summary>
    private int m_nDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ShopGameGoods);
    private int m_nDirtyFlagCashGiftBag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CashGiftBag);

    /// <summary>
    /// SDK type values for which RefreshUI may replace the diamond grid with the single buy button.
    /// </summary>
    int[] m_arrBuyButtonSdkType = { 500, 800, 1575, 1576, 1577};

    private List<UIStoreItem> m_kListStore = new List<UIStoreItem>();

    //控件相关，商城下类型列表
    private Dictionary<int, TabData> m_kListTitleData = new Dictionary<int, TabData>();

    //标题里货币种类
    private ERewardType m_eRewardType1 = ERewardType.RT_Money;
    private ERewardType m_eRewardType2 = ERewardType.RT_Junling;
    private ERewardType m_eRewardType3 = ERewardType.RT_CardSoul;

    // Use this for initialization
    void Start()
    {
        // The arithmetic is integer until the assignment: at 1920x1080, 1920*640/1080 = 1137,
        // Max(1137, 960) / 2 = 568, and -568 + 485 = -83 plus the DPI offset; at 1024x768, 853 is
        // raised to 960, giving -480 + 485 = 5 plus the offset.
        m_fOffset = -(Math.Max(Screen.width * 640 / Screen.height, 960) / 2) + 485 + SYSInfoSystem.Instance().GetSpecialDPIOffset();
        UIPanel kSpringPanel = m_kSpring.gameObject.GetComponent<UIPanel>();
        if (kSpringPanel != null)
        {
            float delata = (int)SYSInfoSystem.Instance().GetSpecialDPIOffset() / 2;
            // The clip width is widened by twice the size of the offset, whichever way the offset
            // points.
            kSpringPanel.clipRange = new Vector4(kSpringPanel.clipRange.x, kSpringPanel.clipRange.y, kSpringPanel.clipRange.z + System.Math.Abs(m_fOffset) * 2, kSpringPanel.clipRange.w);
        }
        UIEventListener.Get(m_kBtnConfirm).onClick += OnRedeemConfirm;
        UIEventListener.Get(m_kBtnShowBuyDiamond).onClick += OnShowDiamondClip;
        UIEventListener.Get(m_kBtnHMTLunaCard).onClick += OnShowDiamondLunaCard;
        // The title and bottom anchors are created only once per component.
        if (m_kAnchorTitle == null)
        {
            m_kAnchorTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kRootPanel, false, m_eRewardType1, m_eRewardType2, m_eRewardType3);
        }
        // The title's resource-buy entries are locked while the store is open.
        m_kAnchorTitle.SetLockedBuyRes(true);

        if (m_kAnchorPanelBottom == null)
        {
            m_kAnchorPanelBottom = Singleton<UIManager>.Instance().AddAnchorButtomToPanel(m_kRootPanel, UIHelp.HelpItem.HI_Store);
        }
        InitLeftPanel();
        Singleton<SYSShopSystem>.Instance().m_nHasGroupGift = 0;
    }

    private void InitLeftPanel()
    {
        if (m_kAnchorPanelLeft == null)
        {
            m_kAnchorPanelLeft = Singleton<UIManager>.Instance().AddAnchorLeftToPanel(m_kRootPanel);
        }
        m_kAnchorPanelLeft.SetTitleName("_Word/icon_Title_Store_Tex");
        m_kListTitleData.Clear();
        // index is the tab's key and its position, so each conditional tab that is skipped shifts
        // the later tabs up by one.
        int index = 0;

        m_kListTitleData[index] = Singleton<UIManager>.Instance().GetTabData(ConstString.UI_Title_Store01, false, true, (int)EStoreType.EST_Diamond, m_kPanelMain);
        index += 1;

        // Gift bag tab: added only when the language is not Japanese and the server gift bag list
        // has at least one entry.
        if (Singleton<SdkInterface>.Instance().Data.Language != RegionLanguage.Japanese)// C3-912，日服没有礼包
        {
            SCCashGiftBagList kBagList = Singleton<SYSShopSystem>.Instance().GetSCGiftBagList();
            if (kBagList != null && kBagList.list != null && kBagList.list.Count > 0)
            {
                m_kListTitleData[index] = Singleton<UIManager>.Instance().GetTabData(ConstString.UI_Title_Store07, false, true, (int)EStoreType.EST_CashGiftBag, m_kPanelMain);
                index += 1;
            }
        }

        m_kListTitleData[index] = Singleton<UIManager>.Instance().GetTabData(ConstString.UI_Title_Store02, false, true, (int)EStoreType.EST_Resource, m_kPanelMain);
        index += 1;

        var GroupBuyData = Singleton<SYSShopSystem>.Instance().GetGroupBuyingGiftData();
        // The group tab takes its name from the first group-buying entry; an id missing from
        // CSVCashGiftBag drops the tab.
        if (GroupBuyData != null)
        {
            if (GroupBuyData.Count > 0)
            {
                var onedata = GroupBuyData[0];
                var info = CSVCashGiftBag.Instance().GetItem(onedata.id);
                // With an unknown group gift id the group gift tab is skipped.
                if (info != null)
                {
                    m_kListTitleData[index] = Singleton<UIManager>.Instance().GetTabData(info.sGiftName, true, true, (int)EStoreType.EST_GroupGift, m_kPanelGroupBuying);
                    index += 1;
                }
            }
        }

        // The redeem tab needs feature 1001 open and Audit HideFlag 0.
        if ((SYSInfoSystem.Instance().IsOpened(1001) && Singleton<UT_IniConfigSystem>.Instance().GetIntValue("Audit", "HideFlag", 0) == 0))
        {
            m_kListTitleData[index] = Singleton<UIManager>.Instance().GetTabData(ConstString.Store_ExchangeCode, false, true, (int)EStoreType.EST_RedeemKey, m_kPanelRedeemKey);
        }
        // index advances even when the redeem tab is not added, so the inherit tab's key then
        // skips a number.
        index += 1;
        if ((SYSInfoSystem.Instance().IsOpened(1029) && Singleton<UT_IniConfigSystem>.Instance().GetIntValue("Audit", "HideFlag", 0) == 0 && IsPrivateSDK()))
        {
            m_kListTitleData[index] = Singleton<UIManager>.Instance().GetTabData(ConstString.UI_Inherit_Notice01, false, true, (int)EStoreType.EST_Inherit, m_kPanelInherit);
            index += 1;
        }
        // Falls back to key 0, the diamond tab, when no tab's store type equals m_nParam1.
        int nSelectIndex = 0;
        foreach (var kv in m_kListTitleData)
        {
            if (kv.Value.m_nIndex == m_nParam1)
            {
                nSelectIndex = kv.Key;
                break;
            }
        }
        m_kAnchorPanelLeft.SetLeftTabData(m_kListTitleData, OnChangeType, nSelectIndex);
    }

    /// <summary>
    /// Returns true when any '|'-separated entry of Pay/Private parses to the current SdkType, as
    /// in "500|800" with SdkType 800. A failed parse leaves temp at 0, and a missing key becomes
    /// one empty entry, so an SdkType of 0 also matches.
    /// </summary>
    private bool IsPrivateSDK()
    {
        string pay;
        if (!Singleton<UT_IniConfigSystem>.Instance().Get("Pay", "Private", out pay))
        {
            pay = string.Empty;
        }
        var sdkSplit = pay.Split('|');
        for (int i = 0; i < sdkSplit.Length; ++i)
        {
            int temp = 1;
            int.TryParse(sdkSplit[i], out temp);
            if ((int)Singleton<SdkInterface>.Instance().Data.SdkType == temp)
            {
                return true;
            }
        }
        return false;
    }

    //左侧表改变
    public void OnChangeType(int nIndex)
    {
        // All four panels are hidden first, so exactly the selected tab's panel stays visible.
        m_kPanelRedeemKey.SetActive(false);
        m_kPanelMain.SetActive(false);
        m_kPanelGroupBuying.SetActive(false);
        m_kPanelInherit.SetActive(false);
        // The store type is updated only when nIndex is below the tab count; the panel lookup on
        // the next line has no such check.
        if (nIndex < m_kListTitleData.Count)
        {
            m_eStoreType = (EStoreType)m_kListTitleData[nIndex].m_nIndex;
        }
        m_kListTitleData[nIndex].m_kPanel.SetActive(true);
        if (m_eStoreType == EStoreType.EST_CashGiftBag)
        {
            // Requests a fresh gift bag list; RefreshUI below still builds from the list already
            // held, and the new data arrives through the gift bag dirty flag.
            Singleton<SYSShopSystem>.Instance().OnReqCashGiftBagList();
        }
        RefreshUI();
        // spring panel
        m_kSpring.target.x = m_fOffset;
        m_kSpring.target.y = 0;
        m_kSpring.enabled = true;

        int type = 0;
        bool bColNum = true;
        // The group-buying panel uses title type 7 with bColNum false; every other panel uses type
        // 0.
        if (m_kPanelGroupBuying.gameObject.activeSelf)
        {
            type = 7;
            bColNum = false;
        }
        m_kAnchorTitle.SetTitleType(m_eRewardType1, m_eRewardType2, m_eRewardType3, type, true, bColNum);
    }

    /// <summary>
    /// True only when the luna card activity exists, the player's luna card data has an entry for
    /// it, server time is before that entry's buy end, and the entry is not yet paid.
    /// </summary>
    private bool CanBuyLunaCard()
    {
        int activityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_LunaCard);
        CSVActivity.Item activityItem = CSVActivity.Instance().GetItem(activityID);
        if (activityItem == null)
        {
            return false;
        }
        SCLunaCardAsset kLunaCardAsset = PlayerData.Instance().GetDataObject<SCLunaCardAsset>(DataTypeIndex.DTI_LunaCardAsset);
        if (kLunaCardAsset == null)
        {
            return false;
        }
        SCLunaCardData targetData = null;
        foreach (var c in kLunaCardAsset.kLunaCardDatas)
        {
            if (c.iActivityID == activityID)
            {
                targetData = c;
                break;
            }
        }
        if (targetData == null)
        {
            return false;
        }
        ulong serverTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
        // The server time is cast to long so it can be compared with iBuyEndTime.
        if ((long)serverTime >= targetData.iBuyEndTime)
        {
            return false;
        }
        if (targetData.bPaid)
        {
            return false;
        }
        return true;
    }


    private void RefreshUI()
    {
        // Only the entry equal to the current SDK type matters, and the loop stops there; for the
        // listed channels the diamond tab shows a single buy button in place of the grid, plus the
        // luna card button when CanBuyLunaCard allows it.
        for (int i = 0; i < m_arrBuyButtonSdkType.Length; i++)
        {
            if (m_arrBuyButtonSdkType[i] == (int)Singleton<SdkInterface>.Instance().Data.SdkType)
            {
                if (Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_HMT
                    || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_HMT_ThirdParty
                    || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_HMT_Gash
                    || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_Thailand_ThirdParty
                    || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_Dsm_GooglePlay
                    || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_DsmNew_GooglePlay
                    || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_Dsm3_GooglePlay)
                {
                    if (m_eStoreType == EStoreType.EST_Diamond)
                    {
                        m_kBtnShowBuyDiamond.SetActive(true);
                        m_kGrid.gameObject.SetActive(false);
                        m_kBtnHMTLunaCard.SetActive(CanBuyLunaCard());
                    }
                    else
                    {
                        m_kBtnShowBuyDiamond.SetActive(false);
                        m_kGrid.gameObject.SetActive(true);
                        m_kBtnHMTLunaCard.SetActive(false);
                    }
                }
                break;
            }
        }

        switch (m_eStoreType)
        {
            case EStoreType.EST_Diamond:
            case EStoreType.EST_CashGiftBag:
            case EStoreType.EST_Resource:
                // m_kItem is only the clone template and stays hidden.
                m_kItem.gameObject.SetActive(false);
                var kStoreDataList = GetStoreDataList();
                // The pool only grows: missing items are cloned, and surplus ones are hidden
                // rather than destroyed, so switching tabs reuses them.
                if (m_kListStore.Count < kStoreDataList.Count)
                {
                    var nAdd = kStoreDataList.Count - m_kListStore.Count;
                    for (int i = 0; i < nAdd; ++i)
                    {
                        var go = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                        UIStoreItem kItem = go.GetComponent<UIStoreItem>();
                        m_kListStore.Add(kItem);
                    }
                }
                for (int i = 0; i < m_kListStore.Count; ++i)
                {
                    if (i >= kStoreDataList.Count)
                    {
                        m_kListStore[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        m_kListStore[i].SetData(kStoreDataList[i].eType, kStoreDataList[i].nGoodsCSVIndex, kStoreDataList[i].nItemIndex);
                    }
                }
                // Gift bags and diamonds share one horizontal row of 250x240 cells at (-200, 0);
                // resources use vertical columns of two 198x265 cells at (-225, 130). A maxPerLine
                // of 0 leaves the row unbounded in NGUI.
                if (m_eStoreType == EStoreType.EST_CashGiftBag)
                {
                    m_kGrid.transform.localPosition = new Vector3(-200, 0, -5);//钻石和锦囊位置
                    m_kGrid.arrangement = UIGrid.Arrangement.Horizontal;
                    m_kGrid.maxPerLine = 0;
                    m_kGrid.cellWidth = 250;
                    m_kGrid.cellHeight = 240;
                }
                if (m_eStoreType == EStoreType.EST_Diamond)
                {
                    m_kGrid.transform.localPosition = new Vector3(-200, 0, -5);//钻石和锦囊位置
                    m_kGrid.arrangement = UIGrid.Arrangement.Horizontal;
                    m_kGrid.maxPerLine = 0;
                    m_kGrid.cellWidth = 250;
                    m_kGrid.cellHeight = 240;
                }
                else if (m_eStoreType == EStoreType.EST_Resource)
                {
                    m_kGrid.transform.localPosition = new Vector3(-225, 130, -5);//钻石和锦囊位置
                    m_kGrid.arrangement = UIGrid.Arrangement.Vertical;
                    m_kGrid.maxPerLine = 2;
                    m_kGrid.cellWidth = 198;
                    m_kGrid.cellHeight = 265;
                }
                m_kGrid.repositionNow = true;
                m_kAnchorPanelBottom.SetData(UIHelp.HelpItem.HI_Store);
                break;
            case EStoreType.EST_GroupGift:
                m_kAnchorPanelBottom.SetData(UIHelp.HelpItem.HI_GroupGift);
                break;
            default:
                m_kAnchorPanelBottom.SetData(UIHelp.HelpItem.HI_Store);
                break;
        }
        // The bottom description follows the current store type, including types that build no
        // grid.
        m_kAnchorPanelBottom.SetContent(GetStoreDesc());
    }
    private List<StoreData> GetStoreDataList()
    {
        var kStoreDataList = new List<StoreData>();
        // The redeem tab lists no goods, so RefreshUI's switch never reaches this branch for it.
        if (m_eStoreType == EStoreType.EST_RedeemKey)
        {
            return kStoreDataList;
        }
        if (m_eStoreType == EStoreType.EST_CashGiftBag)
        {
            int sdkType = (int)Singleton<SdkInterface>.Instance().Data.SdkType;
            var infoList = new List<CSVCashGiftBag.Item>();
            var currCashGiftBagList = Singleton<SYSShopSystem>.Instance().GetSCGiftBagList();
            // Without a server gift bag list the gift tab gets no rows.
            if (currCashGiftBagList == null || currCashGiftBagList.list == null)
            {
                return kStoreDataList;
            }
            for (int i = 0; i < currCashGiftBagList.list.Count; ++i)
            {
                var cashInfo = CSVCashGiftBag.Instance().GetItem(currCashGiftBagList.list[i].id);
                // Skips ids unknown to CSVCashGiftBag and rows with nGiftType 6; the rest are
                // sorted by nSortID, and rows with nDisplaySwitch 0 are dropped afterwards.
                if (cashInfo == null || cashInfo.nGiftType == 6)
                {
                    continue;
                }
                infoList.Add(cashInfo);
            }

            infoList.Sort((CSVCashGiftBag.Item data1, CSVCashGiftBag.Item data2) => { return data1.nSortID.CompareTo(data2.nSortID); });

            foreach (var eachCashGift in infoList)
            {
                if (eachCashGift.nDisplaySwitch == 0)
                {
                    continue;
                }
                StoreData kStoreData = new StoreData();
                kStoreData.eType = m_eStoreType;
                kStoreData.nGoodsCSVIndex = eachCashGift.id;
                kStoreDataList.Add(kStoreData);
            }
        }
        else if (m_eStoreType == EStoreType.EST_Diamond)
        {
            //钻石
            int sdkType = (int)Singleton<SdkInterface>.Instance().Data.SdkType;
            foreach (var kv in CSVShopMoney.Instance().m_kItems)
            {
                var item = kv.Value;
                // Only rows for the current SDK type are shown; luna card rows are also skipped
                // when Audit HideFlag is 1.
                if (item.nPlatformType != sdkType) // 钻石不会有通用
                {
                    continue;
                }
                if (item.iIsLunaCard == 1)
                {
                    if (Singleton<UT_IniConfigSystem>.Instance().GetIntValue("Audit", "HideFlag", 0) == 1) // 是HMT审核服
                    {
                        continue;
                    }
                }
                // Rows whose strGifts holds anything other than empty or "NULL" are left out of
                // the diamond list.
                if (item.strGifts != "NULL" && !string.IsNullOrEmpty(item.strGifts))//Gifts里面有东西的，算是变相月卡礼包，到新的界面显示
                {
                    continue;
                }
                StoreData kStoreData = new StoreData();
                kStoreData.eType = m_eStoreType;
                kStoreData.nGoodsCSVIndex = item.id;
                kStoreDataList.Add(kStoreData);
            }
        }
        else if (m_eStoreType == EStoreType.EST_Resource)
        {
            var showList = new List<int>();
            foreach (var kv in CSVShop.Instance().m_kItems)
            {
                var cashInfo = kv.Value;
                // Only the first row seen for each nIndex is kept, in the table's enumeration
                // order, and the kept rows are then sorted by nSortID.
                if (showList.Contains(cashInfo.nIndex))
                {
                    continue;
                }
                showList.Add(cashInfo.nIndex);

                StoreData kStoreData = new StoreData();
                kStoreData.eType = m_eStoreType;
                kStoreData.nGoodsCSVIndex = cashInfo.id;
                kStoreData.nItemIndex = cashInfo.nIndex;
                kStoreData.nSortID = cashInfo.nSortID;
                kStoreDataList.Add(kStoreData);
            }
            kStoreDataList.Sort((StoreData data1, StoreData data2) => { return data1.nSortID.CompareTo(data2.nSortID); });
        }

        return kStoreDataList;
    }

    private void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_SHOP);
    }

    private void OnShowDiamondClip(GameObject go)
    {
        // The screen wait starts before the buy request is sent, so input waits for message 7006.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(7006, 0, 5);
        Singleton<SYSShopSystem>.Instance().SendBuyMoneyReq(9999, 1, " ");
    }
    private void OnShowDiamondLunaCard(GameObject go)
    {
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(7006, 0, 5);
        // The only difference from OnShowDiamondClip is the goods id passed, 9998 instead of 9999.
        Singleton<SYSShopSystem>.Instance().SendBuyMoneyReq(9998, 1, " ");
    }
    private void OnRedeemConfirm(GameObject go)
    {
        // Empty input sends nothing. Otherwise the raw text becomes the only string parameter of
        // CS_REDEEM, and the screen waits for event 24.
        if (m_kRedeemInputLabel.text == string.Empty)
        {
            return;
        }
        GameEvent kEvent = new GameEvent();
        kEvent.strparam = new List<string>();
        kEvent.strparam.Add(m_kRedeemInputLabel.text);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_REDEEM);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForEvent(24, 0, 5);
    }

    // Update is called once per frame
    void Update()
    {
        UpdateStoreItems();
    }

    private void UpdateStoreItems()
    {
        // The two flags are checked separately, so if both change in the same frame RefreshUI runs
        // twice.
        if (m_nDirtyFlag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ShopGameGoods))
        {
            m_nDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ShopGameGoods);
            RefreshUI();
        }
        if (m_nDirtyFlagCashGiftBag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CashGiftBag))
        {
            m_nDirtyFlagCashGiftBag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CashGiftBag);
            RefreshUI();
        }
    }

    /// <summary>
    /// Maps the current store type to its bottom description; inherit and any unlisted type get an
    /// empty string.
    /// </summary>
    private string GetStoreDesc()
    {
        string strDesc = string.Empty;

        switch(m_eStoreType)
        {
            case EStoreType.EST_CashGiftBag:
                strDesc = ConstString.Store_CashGiftBagDesc;
                break;
            case EStoreType.EST_Diamond:
                strDesc = ConstString.Store_DiamondDesc;
                break;
            case EStoreType.EST_Resource:
                strDesc = ConstString.Store_CardSoulDesc;
                break;
            case EStoreType.EST_GroupGift:
                strDesc = ConstString.UI_Title_Store10;
                break;
            case EStoreType.EST_RedeemKey:
                strDesc = ConstString.Store_TechPowerDesc;
                break;
            default:
                break;
        }
        return strDesc;
    }
}
