/*
 * Runs the shop screen for the market ID in m_nParam1. Start asks SYSSMarket for that market, and
 * RefreshUI then fills the header, the refresh buttons and one MarketItemData row per good into
 * the drag panel. Update polls two dirty flags: a shop-data change re-renders the screen, and a
 * card change forces the resource-left label. It also shows the background once its texture loads.
 * The goods-list button switches to a show-list view built from the market's drop bags instead of
 * its current slots, and close leaves that view before it closes the screen. Each refresh button
 * spends one of two configured currencies after a confirm.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using sanguoprotocol;

public class UISMarket : UIScriptBase
{
    public UILabel m_kMarketTitle;
    private bool m_bBgLoaded;

    public UITexture m_kBackground;

    public UIGrid m_kShowList;
    public GameObject m_kOpenGoodsAll;
    public GameObject m_kRefreshBtn;
    public GameObject m_kRefreshBtn2;
    public GameObject m_kClostBtn;
    public UILabel m_kLeftValue;
    public UILabel m_klabPrivilege;
    public UT_UIDragPanel m_kDragPanel;

    UISMarketItem.EPanelType m_panelType = UISMarketItem.EPanelType.EPT_NORMAL;
    public GameObject m_kBtnHelp;
    public GameObject m_kObjNotOpen;
    public UILabel m_kLabNotOpen;

    Vector3 m_vInitPos;
    Vector4 m_vInitCenter;

    SCSMarketInfo m_kData = null;
    List<GameObject> m_kUiSMarketItems = new List<GameObject>();

    float m_kTipHOffset = 400;
    float m_kTipVOffset = 30;
    float m_PressDate;

    /// <summary>
    /// Button handlers are wired once here; Start then loads the market.
    /// </summary>
    void Awake()
    {
        m_PressDate = Time.time;
        UIEventListener.Get(m_kOpenGoodsAll).onClick += OnOpenGoodsList;
        UIEventListener.Get(m_kRefreshBtn).onClick += OnRefresh;
        UIEventListener.Get(m_kRefreshBtn2).onClick += OnRefresh;
        UIEventListener.Get(m_kClostBtn).onClick += OnClose;
        UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;
    }

    private bool bIsTexLoad = false;
    void Start()
    {
        SetMarketID();
    }

    /// <summary>
    /// Queries first, then draws with whatever data SYSSMarket already holds. The DTI_SMarket flag
    /// check in Update re-renders when that data changes.
    /// </summary>
    public void SetMarketID() 
    {
        Singleton<SYSSMarket>.Instance().QuerySMarket(m_nParam1);
        refreshResLeft();
        RefreshUI();
    }

    void Update()
    {
        // A card change forces the label refresh. Otherwise refreshResLeft(false) still updates
        // the label every frame, unless the market's nShowClass is 1.
        if (m_nCardFlag != Singleton<SYSCardSystem>.Instance().GetDirtyFlag())
        {
            refreshResLeft(true);
            m_nCardFlag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();
        }
        else
            refreshResLeft(false);

        // The background is shown once, on the first frame its texture reports as loaded.
        if (!m_bBgLoaded && m_kBackground.m_bLoaded)
        {
            m_kBackground.MakePixelPerfect();
            m_kBackground.gameObject.SetActive(true);
            m_bBgLoaded = true;
        }
        int nFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SMarket);
        if (m_nSMarketFlag != nFlag)
        {
            // On a data change the market ID is taken from SYSSMarket, so the screen follows the
            // market it currently holds.
            m_nParam1 = Singleton<SYSSMarket>.Instance().GetSMarketID();
            RefreshUI();
            m_nSMarketFlag = nFlag;
        }
    }

    /// <summary>
    /// Field initializers capture the flags when the component is constructed, so the first Update
    /// re-renders only if the data changed after that.
    /// </summary>
    int m_nSMarketFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SMarket);
    int m_nCardFlag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();
    /// <summary>
    /// canDuplicate is true for the buying view. It lists the current slots in order and skips IDs
    /// with no CSV row. Otherwise it collects goods from the market's drop bags, stopping at the
    /// first 0 bag entry and keeping only the first good for each reward.
    /// </summary>
    List<int> getItemList(bool canDuplicate)
    {
        List<int> itemList = new List<int>();
        m_kData = Singleton<SYSSMarket>.Instance().GetSMarket();
        if (m_kData == null || m_kData.market == null )
            return itemList;

        if (canDuplicate)
        {
            for (int i = 0; i < m_kData.market.iItemCount; i++)
            {
                CSVSMarketItem.Item csvMarketItem = CSVSMarketItem.Instance().GetItem(m_kData.market.items[i].iCsvId);
                if (csvMarketItem == null)
                    continue;
                itemList.Add(csvMarketItem.id);
            }

        }
        else
        {
            CSVSMarket.Item csvSMarket = CSVSMarket.Instance().GetItem(m_kData.market.iMarketCsvId);
            Dictionary<int, int> datetimeMark = new Dictionary<int, int>();
            for (int i = 0; i < csvSMarket.nDropBag.Length; i++)
            {
                if (csvSMarket.nDropBag[i] == 0)
                    break;

                foreach (CSVSMarketBag.Item v in CSVSMarketBag.Instance().m_kItems.Values)
                {
                    if (v.nEntry == csvSMarket.nDropBag[i])
                    {
                        CSVSMarketItem.Item kitem = CSVSMarketItem.Instance().GetItem(v.nItemID);
                        if (kitem == null)
                            continue;
                        ResData reward = SYSInfoSystem.Instance().FormatReward(kitem.nItemClass, kitem.nItemType, kitem.nItemCount);

                        // The key combines reward class and first parameter: class 3 with
                        // parameter 42 gives 300042, so a second good for the same reward is
                        // dropped.
                        int _mark = kitem.nItemClass * 100000 + reward.kParam[0];
                        if (kitem != null && !datetimeMark.ContainsKey(_mark))
                        {
                            datetimeMark[_mark] = 1;
                            itemList.Add(kitem.id);
                        }
                    }
                }
            }


        }
        return itemList;
    }
    void OnOpenGoodsList(GameObject go)
    {
        m_panelType = UISMarketItem.EPanelType.EPT_SHOW_LIST;
        RefreshUI();
    }
    void OnRefresh(GameObject go)
    {
        // The first button uses the currency and price at index 0, and the second uses those at
        // index 1. An empty string from CheckResource means the player can pay.
        int moneyIndex = 0;
        if (go == m_kRefreshBtn2)
            moneyIndex = 1;

        CSVSMarket.Item csvSMarket = CSVSMarket.Instance().GetItem(m_nParam1);
        if (csvSMarket == null)
            return;
        int moneyClass = csvSMarket.attRefreshClass[moneyIndex];
        int price = csvSMarket.attPriceCount[moneyIndex];
        string error = SYSInfoSystem.Instance().CheckResource(price, (ERewardType)moneyClass);

        if (error != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(error);
            return;
        }
        string strConfirm = string.Format(ConstString.UI_Smarket_Refresh_Confirm, SYSInfoSystem.Instance().GetResourceName((ERewardType)moneyClass, -1) + "x" + price);
        GameObject _confirm = Singleton<UIManager>.Instance().ShowConfirmAskUI(strConfirm);
        // The confirm box is moved one unit nearer on z. The refresh request is sent only from its
        // confirm callback, which captures the market ID and the index.
        _confirm.transform.localPosition += new Vector3(0.0f, 0.0f, -1.0f);

        _confirm.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += delegate()
        {
            Singleton<SYSSMarket>.Instance().RefreshSMarket(csvSMarket.id,moneyIndex);
        };
    }
    void OnClose(GameObject go)
    {
        
        // In the list view, close returns to the buying view instead of closing the screen.
        if (m_panelType == UISMarketItem.EPanelType.EPT_NORMAL)
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_SMarket);
        }
        else
        {
            m_panelType = UISMarketItem.EPanelType.EPT_NORMAL;
            RefreshUI();
        }
    }

    /// <summary>
    /// With forceRefresh false, markets whose nShowClass is 1 keep their label. For RG_NORMAL
    /// markets tied to an activity, m_nParam2 is filled from the activity's nParam1 while it is
    /// still 0. A missing activity logs a message and leaves the label as it was. The label shows
    /// the resource name, the left text and the amount held.
    /// </summary>
    void refreshResLeft(bool forceRefresh = true)
    {
        CSVSMarket.Item kitem = CSVSMarket.Instance().GetItem(m_nParam1);
        if (kitem == null)
            return;
        if (!forceRefresh && kitem.nShowClass == 1)
            return;

        if (kitem.nShowClass == (int)ERewardType.RG_NORMAL && kitem.activityIDTime != 0 && m_nParam2 == 0)
        {

            CSVActivity.Item kActivity = CSVActivity.Instance().GetItem(kitem.activityIDTime);
            if (kActivity == null)
            {
                SYSInfoSystem.Instance().ShowDebugInfo("SMarket id "+m_nParam1 + "activity " + kitem.activityIDTime  + " not exist" );
                return;
            }
            m_nParam2 = kActivity.nParam1;
        }
        m_kLeftValue.text = SYSInfoSystem.Instance().GetResourceName((ERewardType)kitem.nShowClass, kitem.nShowType) + ConstString.UI_Left + ": [fed655]" + SYSInfoSystem.Instance().GetResourceNum((ERewardType)kitem.nShowClass, kitem.nShowType);

    }
    /// <summary>
    /// Updates the title, the resource label and the button layout. When the goods-list button is
    /// shown, the refresh buttons move to x slots 1 and 2 of m_vBtnPos instead of 0 and 1.
    /// </summary>
    void refreshMisc()
    {
        CSVSMarket.Item csvSMarket = CSVSMarket.Instance().GetItem(m_nParam1);
        if (csvSMarket == null)
            return;
        m_kMarketTitle.text = csvSMarket.strName;
        refreshResLeft();
        if (!bIsTexLoad)
        {
            m_kData = Singleton<SYSSMarket>.Instance().GetSMarket();
        }

        m_kOpenGoodsAll.gameObject.SetActive(m_panelType == UISMarketItem.EPanelType.EPT_NORMAL && csvSMarket.nShowItemList != 0);
        if (m_kOpenGoodsAll.gameObject.activeSelf)
        {
            m_kOpenGoodsAll.gameObject.GetComponentInChildren<UILabel>().text = ConstString.UI_GOODS_LIST;
            m_kRefreshBtn.gameObject.transform.localPosition = new Vector3(m_vBtnPos[1], -226.7781f, 0);
            m_kRefreshBtn2.gameObject.transform.localPosition = new Vector3(m_vBtnPos[2], -226.7781f, 0);
        }
        else
        {
            m_kRefreshBtn.gameObject.transform.localPosition = new Vector3(m_vBtnPos[0], -226.7781f, 0);
            m_kRefreshBtn2.gameObject.transform.localPosition = new Vector3(m_vBtnPos[1], -226.7781f, 0);

        }
        // Each refresh button shows only in the buying view and only when its currency class is
        // nonzero. It is labelled with that currency's name.
        if (m_panelType == UISMarketItem.EPanelType.EPT_NORMAL)
        {
            if (csvSMarket.attRefreshClass[0] != 0)
            {
                m_kRefreshBtn.gameObject.SetActive(true);
                m_kRefreshBtn.gameObject.GetComponentInChildren<UILabel>().text = string.Format(ConstString.UI_REFRESH, SYSInfoSystem.Instance().GetResourceName((ERewardType)csvSMarket.attRefreshClass[0], -1));
                
            }
            else
                m_kRefreshBtn.gameObject.SetActive(false);

            if (csvSMarket.attRefreshClass[1] != 0)
            {
                m_kRefreshBtn2.gameObject.SetActive(true);
                m_kRefreshBtn2.gameObject.GetComponentInChildren<UILabel>().text = string.Format(ConstString.UI_REFRESH, SYSInfoSystem.Instance().GetResourceName((ERewardType)csvSMarket.attRefreshClass[1], -1));
                
            }
            else
                m_kRefreshBtn2.gameObject.SetActive(false);
        }
        else
        {
            m_kRefreshBtn.gameObject.SetActive(false);
            m_kRefreshBtn2.gameObject.SetActive(false);
        }
            
    }


    /// <summary>
    /// Rows take the view mode, the list index as position and the market's discount. The loop
    /// stops at the first ID without a CSV row, so later goods are not shown.
    /// </summary>
    public void RefreshUI()
    {
        refreshMisc();

        m_kData = Singleton<SYSSMarket>.Instance().GetSMarket();
        if (m_kData == null || m_kData.market == null)
            return;

        List<int> itemList = getItemList(m_panelType == UISMarketItem.EPanelType.EPT_NORMAL);
        List<object> _data = new List<object>();
        int i;
        int itemID;
        CSVSMarketItem.Item item;

        for (i = 0; i < itemList.Count; i++)
        {
            itemID = itemList[i];
            item = CSVSMarketItem.Instance().GetItem(itemID);
            if (item == null)
                break;
            UISMarketItem.MarketItemData data = new UISMarketItem.MarketItemData();
            data.panelType = m_panelType;
            data.iPos = i;
            data.iCsvID = itemID;
            // Reads the bought count by list index. An index past the market's slots reads as 0.
            data.iBuyCount = i < m_kData.market.iItemCount ? m_kData.market.items[i].iBuyCount : 0;
            data.fDiscount = m_kData.market.iDiscount;
            data.iMarketID = m_nParam1;
            data.nParam2 = m_nParam2;
            _data.Add(data);

        }
        // After the list is set, the rest only sets the privilege label and the not-open overlay.
        m_kDragPanel.SetData(_data);

        SCGuildMemberInfo kinfo =  Singleton<SYSGuild>.Instance().GetMemberInfo();
        // Without guild member info the overlay is hidden and the privilege label keeps its
        // previous state.
        if (kinfo == null || kinfo.member_self == null)
        {
            m_kObjNotOpen.SetActive(false);
            return;
        }

        int guildTitleId = (int)kinfo.member_self.title;
        // The privilege label needs a guild title above 0 and market ID 2.
        if (guildTitleId > 0 && m_nParam1 == 2)
        {
            m_klabPrivilege.gameObject.SetActive(true);
        }
        else
        {
            m_klabPrivilege.gameObject.SetActive(false);
        }

        CSVSMarket.Item csvsmarket = CSVSMarket.Instance().GetItem(m_nParam1);
        if (csvsmarket == null)
        {
            m_kObjNotOpen.SetActive(false);
            return;
        }
        // The not-open overlay shows only for RG_NORMAL markets whose activity is a holiday and
        // which are missing from the opened shop list. A null list counts as not opened.
        if (csvsmarket.nShowClass != (int)ERewardType.RG_NORMAL)
        {
            m_kObjNotOpen.SetActive(false);
            return;
        }

        int activitID = csvsmarket.activityIDTime;
        EActivityType actType = Singleton<SYSActivitySystem>.Instance().GetActivityTypeByID(activitID);
        if (actType != EActivityType.EAT_Holiday)
        {
            m_kObjNotOpen.SetActive(false);
            return;
        }

        List<int> openShops = Singleton<SYSHoliday>.Instance().GetOpenedShop();
        if (openShops == null || openShops.Contains(m_nParam1) == false)
        {
            m_kObjNotOpen.SetActive(true);
            m_kLabNotOpen.text = Singleton<SYSHoliday>.Instance().GetOpendDesc();
        }
        else
        {
            m_kObjNotOpen.SetActive(false);
        }
        
    }

    /// <summary>
    /// X positions of the three bottom button slots, all placed at y -226.7781.
    /// </summary>
    float[] m_vBtnPos = { -269.359f, -136.2927f, -3.428612f };
    private void OnHelp(GameObject kGo)
    {
        // Opens the help screen with the current market ID and moves it one unit nearer on z.
        GameObject kTip = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 26, m_nParam1); 
        if(kTip != null)
            kTip.transform.localPosition += new Vector3(0f, 0f, -1f);
    }

}
