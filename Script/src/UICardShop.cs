/*
 * Runs the card shop screen. It builds one left tab for each lottery type whose activity or unlock
 * condition currently holds. On each tab switch it shows that tab's panel and resets the bottom
 * notice, help entry and currency title bar for the chosen shop type. The four card-style types
 * share one scrolling panel; its list items are created on demand and laid out from lottery-type
 * config. The wish tab fills god-card slots and owns buy-one and buy-five buttons. Update polls
 * two dirty counters so outside changes re-run RefreshUI, and the five-draw coroutine waits on a
 * third counter, snapshotted in OnEnable, before opening the result screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UICardShop : UIScriptBase
{
    private const int LotteryTypeBtnCount = 3;
    private const int Milt_Card = 5;
    /// <summary>
    /// GetTitle uses this as a decimal base to split a shop type number into its tens and units
    /// digits when building a localization key.
    /// </summary>
    private const int Milt_Weapon = 10;
    private const int Max_WeaponItem_Count = 2;

    public GameObject m_kAnchor;
    public GameObject m_kCardPanel;
    public GameObject m_kCardDragPanel;
    public GameObject m_kGodValuePanel;
    public GameObject m_kMixerPanel;
    public GameObject m_kSheetPanel;
    public GameObject m_kCelestialPanel;
    public GameObject m_kLuckPreciousPanel;
    public GameObject m_kPanelLotteryStone;
    public GameObject m_kBorderPanel;
    /// <summary>
    /// Created lazily by RefreshUI the first time the lottery stone tab is shown, then reused and
    /// re-activated on later visits.
    /// </summary>
    UILotteryStone  m_kLotteryStone;

    //神器预约状态，按钮和图标
    public GameObject m_kBtnWeaponChoose;
    public UISprite m_kBtnWeaponChooseSprite;

    public GameObject m_kLotteryItem;
    public List<GameObject> m_kParents;
    public Animator m_kCardShowAnima;

    /// <summary>
    /// Fixed slot objects for the wish tab's god cards. Their count caps how many UIRemoteCard
    /// instances RefreshGodCard will ever create.
    /// </summary>
    public List<GameObject> m_kListGodCardObj = new List<GameObject>();
    /// <summary>
    /// Pool of remote card views, grown by RefreshGodCard and never shrunk. Entries beyond the
    /// current god card list are hidden rather than destroyed.
    /// </summary>
    List<UIRemoteCard> m_kListRemoteCard = new List<UIRemoteCard>();

    public GameObject m_kObjGodParent;
    UICommonButton m_kGodValueBtnBuyOne;
    UICommonButton m_kGodValueBtnBuyFive;

    public GameObject m_kGodValueBtnPool;
    public GameObject m_kMixBtnPool;
    public GameObject m_kSheetBtnPool;
    public GameObject m_kSheetSpecialBtnPool;
    public GameObject m_kBorderBtnPool;

    public GameObject m_kObjBgCard;

    /// <summary>
    /// Snapshots of change counters taken when the component is constructed. Update compares the
    /// live values against these and calls RefreshUI when either one differs, then stores the new
    /// values.
    /// </summary>
    int m_nRefreshFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CardShopRefreshFlag);
    int m_nDirtyFlag = Singleton<SYSActivitySystem>.Instance().GetDirtyFlag();
    /// <summary>
    /// Pool of lottery list items shared by all card-style tabs. It grows to the largest
    /// lottery-type count seen, and surplus items are hidden.
    /// </summary>
    List<UICardShopListItem> m_kListCardShopItem = new List<UICardShopListItem>();
    Dictionary<ECardLotteryType, KeyValuePair<ERewardType, int>> m_dSingleLotteryPriceMenu = new Dictionary<ECardLotteryType, KeyValuePair<ERewardType, int>>();
    Dictionary<ECardLotteryType, KeyValuePair<ERewardType, int>> m_dMultiLotteryPriceMenu = new Dictionary<ECardLotteryType, KeyValuePair<ERewardType, int>>();
    /// <summary>
    /// Snapshot of the lottery system's dirty counter, re-read in OnEnable. ShowFiveCardUI waits
    /// until the live counter differs from this value before opening the five-card result.
    /// </summary>
    int m_nDirty = Singleton<SYSLotteryCard>.Instance().GetDirty();

    SpringPanel m_kSpring;
    UIAnchorLeft m_kAnchorLeftTab;
    UITitle m_kTitle;
    UIAnchorButtom m_kAnchorButtom;
    /// <summary>
    /// Horizontal shift derived from the screen aspect in Awake. It is applied to the drag panel,
    /// the card background, the clip range, the spring target and the item positions.
    /// </summary>
    int m_kGodValueLotteryCount = 0;

    Dictionary<int, TabData> m_kDicData = new Dictionary<int, TabData>();

    ECardShopType m_eShopType;

    /// <summary>
    /// Index of the next parent in m_kParents for a newly created lottery item. It is only ever
    /// incremented, so each created item lands under a different parent.
    /// </summary>
    float m_fOffset;

    int nParentIndex;

    public UICardShop()
    {
        
    }

    void Awake()
    {
        // The design width is 640 scaled by width/height, in integer arithmetic and at least 960,
        // and half of it is taken against a base of 485. For example, 1280x720 gives 1137, halved
        // to 568, so the offset is -83 plus the DPI offset. A 960x640 screen gives 960, halved to
        // 480, so the offset is 5 plus the DPI offset.
        m_fOffset = -(Math.Max(Screen.width * 640 / Screen.height, 960) / 2) + 485 + SYSInfoSystem.Instance().GetSpecialDPIOffset();
        m_kCardDragPanel.transform.localPosition = new Vector3(m_fOffset, 15, 0);
        m_kObjBgCard.transform.localPosition = new Vector3(m_kObjBgCard.transform.localPosition.x + m_fOffset, m_kObjBgCard.transform.localPosition.y, m_kObjBgCard.transform.localPosition.z);
        UIPanel panel = m_kCardDragPanel.GetComponent<UIPanel>();
        if(panel != null)
        {
            // Moves the clip center by the size of the offset and widens the clip by twice that
            // size, so the shifted panel still shows its content on both sides.
            panel.clipRange = new Vector4(panel.clipRange.x + Math.Abs(m_fOffset), panel.clipRange.y, panel.clipRange.z + Math.Abs(m_fOffset) * 2, panel.clipRange.w);
        }

        // All content panels start hidden. OnChangeType later turns on only the panel belonging to
        // the selected tab.
        m_kCardPanel.SetActive(false);
        m_kGodValuePanel.SetActive(false);
        m_kMixerPanel.SetActive(false);
        m_kSheetPanel.SetActive(false);
        m_kCelestialPanel.SetActive(false);
        m_kLuckPreciousPanel.SetActive(false);
        m_kBorderPanel.SetActive(false);

        // Each bar is created only if it is still null. InitBtnTypeItems performs the same lazy
        // check on the left tab.
        if (m_kAnchorLeftTab == null)
        {
            m_kAnchorLeftTab = Singleton<UIManager>.Instance().AddAnchorLeftToPanel(m_kAnchor);
        }
        if (m_kTitle == null)
        {
            m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false,
                ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        }
        if (m_kAnchorButtom == null)
        {
            m_kAnchorButtom = Singleton<UIManager>.Instance().AddAnchorButtomToPanel(m_kAnchor, UIHelp.HelpItem.HI_Chouka);
        }

        m_kAnchorLeftTab.SetTitleName("_Word/icon_Title_CardShop_Tex", false);

        UIEventListener.Get(m_kGodValueBtnPool).onClick = OnShowLotteryTips;
        UIEventListener.Get(m_kMixBtnPool).onClick = OnShowLotteryTips;
        UIEventListener.Get(m_kSheetBtnPool).onClick = OnShowLotteryTips;
        UIEventListener.Get(m_kSheetSpecialBtnPool).onClick = OnShowLotteryTips;
        // The weapon choose button and the border pool use += while the other pools assign the
        // handler. OnShowLotteryTips tells the pool buttons apart by comparing the clicked object.
        UIEventListener.Get(m_kBtnWeaponChoose).onClick += OnChoose;
        UIEventListener.Get(m_kBorderBtnPool).onClick += OnShowLotteryTips;
    }

    void Start()
    {
        // m_nParam1 comes from the base class. It is read as the shop type whose tab is selected
        // first.
        ECardShopType eDefualtType = (ECardShopType)m_nParam1;
        InitBtnTypeItems(eDefualtType);
    }

    void OnChoose(GameObject kGo)
    {
        // Flips the decompose flag between 0 and 1 (0 becomes 1, 1 becomes 0) for this screen,
        // then updates the button sprite to match.
        int nFlag = Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_CARD_SHOP);
        Singleton<SYSMagicWeapon>.Instance().SetDecomposeFlag(1 - nFlag, FULLSCREENUI.UI_CARD_SHOP);
        RefreshAutoState();
    }

    void RefreshAutoState()
    {
        // A flag of 1 shows the chosen sprite. Any other value shows the not-chosen sprite.
        if (Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_CARD_SHOP) == 1)
        {
            m_kBtnWeaponChooseSprite.spriteName = "ButtonChoose_Tex";
        }
        else
        {
            m_kBtnWeaponChooseSprite.spriteName = "ButtonNot_Tex";
        }
    }
    List<int> SortBtn()
    {
        // The order of this list is the order in which tabs are added. The count check only logs
        // an error when the list does not hold 11 entries; it does not stop the list being
        // returned.
        List<int> index = new List<int>();
        index.Add((int)ECardShopType.EST_NormalCard); //普通抽卡
        index.Add((int)ECardShopType.EST_ValuableCard); //精品抽卡
        index.Add((int)ECardShopType.EST_LuckyBag);
        index.Add((int)ECardShopType.EST_GodValue);   //祈愿
        index.Add((int)ECardShopType.EST_GodTicket);    //天书抽卡
        index.Add((int)ECardShopType.EST_Mixer);      //特殊抽卡
        index.Add((int)ECardShopType.EST_Sheet);      //乱斗
        index.Add((int)ECardShopType.EST_Treasure);    //珍宝斋
        index.Add((int)ECardShopType.EST_LotteryStone);
        index.Add((int)ECardShopType.EST_Border);    //荒天纪
        index.Add((int)ECardShopType.EST_Weapon);     //特品抽卡
        if (index.Count != 11)
        {
            Debug.LogError("the setting of ECardShopType is error!!");
        }
        return index;
    }

    void InitBtnTypeItems(ECardShopType eDefualtType)
    {
        List<int> index = SortBtn();
        foreach (int nIndex in index)
        {
            switch (nIndex)
            {
                // Normal, valuable, lucky bag and weapon lotteries all share m_kCardPanel.
                // RefreshCardLotteryItems fills that panel according to m_eShopType.
                case (int)ECardShopType.EST_NormalCard:
                case (int)ECardShopType.EST_ValuableCard:
                case (int)ECardShopType.EST_LuckyBag:
                case (int)ECardShopType.EST_Weapon:
                    {
                        bool isOpen = true;
                        
                        if (nIndex == (int)ECardShopType.EST_LuckyBag)
                        {
                            // The lucky bag tab is always added, but its open flag comes from the
                            // level check, so it can appear locked.
                            isOpen = PlayerData.Instance().GetLevelOpened(4, 0);
                        }
                        else if (nIndex == (int)ECardShopType.EST_Weapon)
                        {
                            // This break leaves the switch, so the weapon tab is added only while
                            // the lucky bag system reports a bag open.
                            if (!Singleton<SYSLuckyBag>.Instance().IsAnyLuckyBagOpen())
                            {
                                break;
                            }
                        }
                        m_kDicData[nIndex] = Singleton<UIManager>.Instance().GetTabData(GetTitle(nIndex), 
                                                                                        Singleton<SYSLotteryCard>.Instance().IsShopTypeInActivity((ECardShopType)nIndex),
                                                                                        isOpen, 
                                                                                        nIndex, m_kCardPanel);
                    }
                    break;
                case (int)ECardShopType.EST_GodValue:
                    {
                        m_kDicData[nIndex] = Singleton<UIManager>.Instance().GetTabData(GetTitle(nIndex),
                                                                                        Singleton<SYSLotteryCard>.Instance().IsShopTypeInActivity((ECardShopType)nIndex),
                                                                                        true, 
                                                                                        nIndex, m_kGodValuePanel);
                    }
                    break;
                case (int)ECardShopType.EST_Mixer:
                    {
                        int nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_LotteryMixer);
                        // The continue skips to the next shop type, so no tab exists while the
                        // mixer activity is closed.
                        if (!Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(nActivityID))
                            continue;
                        m_kDicData[nIndex] = Singleton<UIManager>.Instance().GetTabData(GetTitle(nIndex), Singleton<SYSLotteryCard>.Instance().IsShopTypeInActivity((ECardShopType)nIndex), 
                            true, nIndex, m_kMixerPanel);
                    }
                    break;
                case (int)ECardShopType.EST_Sheet:
                    {
                        int nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_LotterySheet);
                        if (!Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(nActivityID))
                            continue;
                        // The sheet tab passes true for the activity flag instead of asking the
                        // lottery system.
                        m_kDicData[nIndex] = Singleton<UIManager>.Instance().GetTabData(GetTitle(nIndex), true, true, nIndex, m_kSheetPanel);
                    }
                    break;
                case (int)ECardShopType.EST_GodTicket:
                    {
                        m_kDicData[nIndex] = Singleton<UIManager>.Instance().GetTabData(GetTitle(nIndex), Singleton<SYSLotteryCard>.Instance().IsShopTypeInActivity((ECardShopType)nIndex),
                                                                                        true, nIndex, m_kCelestialPanel);
                    }
                    break;
                case (int)ECardShopType.EST_Treasure:
                    {
                        int nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_TreasureLottery);
                        if (!Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(nActivityID))
                            continue;

                        m_kDicData[nIndex] = Singleton<UIManager>.Instance().GetTabData(GetTitle(nIndex), true, true, nIndex, m_kLuckPreciousPanel);

                    }
                    break;
                case (int)ECardShopType.EST_LotteryStone:
                    {
                        int nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_LotteryStone);
                        if (!Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(nActivityID))
                            continue;

                        // The lottery stone tab takes its title from the activity table and not
                        // from GetTitle. The title is empty when no activity row is found.
                        var item = CSVActivity.Instance().GetItem(nActivityID);
                        string strTitle = string.Empty;
                        if (item != null)
                        {
                            strTitle = item.strDefaultTitle;
                        }
                        // For this tab the second GetTabData argument reflects whether the player
                        // holds any lottery tickets, rather than an activity state.
                        bool isTicketEnough = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_LotTicket, 0) > 0;
                        m_kDicData[nIndex] = Singleton<UIManager>.Instance().GetTabData(strTitle, isTicketEnough, true, nIndex, m_kPanelLotteryStone.gameObject);

                    }
                    break;
                case (int)ECardShopType.EST_Border:
                    {
                        // The border tab is added only when the rebel-fate feature is unlocked.
                        if (!SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_RebelFate, false))
                            continue;
                        m_kDicData[nIndex] = Singleton<UIManager>.Instance().GetTabData(GetTitle(nIndex), Singleton<SYSLotteryCard>.Instance().IsShopTypeInActivity((ECardShopType)nIndex),
                                                                                        true, nIndex, m_kBorderPanel);
                    }
                    break;
            }
        }

        if (m_kAnchorLeftTab == null)
        {
            m_kAnchorLeftTab = Singleton<UIManager>.Instance().AddAnchorLeftToPanel(m_kAnchor);
        }

        // Hands every collected tab to the left bar together with OnChangeType as the switch
        // callback and the requested default key.
        m_kAnchorLeftTab.SetLeftTabData(m_kDicData, OnChangeType, (int)eDefualtType);
    }

    void RefreshCardLotteryItems()
    {
        m_kLotteryItem.SetActive(false);
        // Lottery types configured for the current card-style shop type. Their count decides how
        // many list items are needed and which layout branch applies.
        List<ECardLotteryType> listLotteryType = Singleton<SYSLotteryCard>.Instance().GetCardLotteryTypes(m_eShopType);
        if (m_kListCardShopItem.Count < listLotteryType.Count)
        {
            // Only the shortfall is created. For example, with 2 pooled items and 3 lottery types,
            // one new item is added under m_kParents[nParentIndex].
            int nAddCount = listLotteryType.Count - m_kListCardShopItem.Count;
            for (int i = 0; i < nAddCount; i ++)
            {
                if (i >= listLotteryType.Count)
                {
                    continue;
                }
                GameObject kObj = NGUITools.AddChild(m_kParents[nParentIndex], m_kLotteryItem);
                nParentIndex ++;
                // Each new item is bound to the shared draggable panel so dragging it scrolls the
                // card list.
                kObj.GetComponent<UIDragPanelContents>().draggablePanel = m_kCardDragPanel.GetComponent<UIDraggablePanel>();
                UICardShopListItem kItem = kObj.GetComponent<UICardShopListItem>();
                if (kItem == null)
                {
                    continue;
                }
                m_kListCardShopItem.Add(kItem);
            }
        }

        for (int i = 0; i < m_kListCardShopItem.Count; i++)
        {
            if (i < listLotteryType.Count)
            {
                CSVLotteryType.Item kItem = CSVLotteryType.Instance().GetItem((int)listLotteryType[i]);
                if (kItem == null)
                {
                    m_kListCardShopItem[i].gameObject.SetActive(false);
                    continue;
                }

                int nBoardType = 0;
                // If the board type text fails to parse, nBoardType is left at 0 and the switch
                // below runs with that value after the error is logged.
                if (!int.TryParse(kItem.strBoardType, out nBoardType))
                {
                    UnityEngine.Debug.LogError("CSVLotteryType strBoardType error");
                }
                bool bReturn = false;
                switch ((ELotteryBoardType)nBoardType)
                {
                    // Board types 1 and 2 give each lottery type its own item with no fixed draw
                    // count.
                    case ELotteryBoardType.LBT_1:
                    case ELotteryBoardType.LBT_2:
                        {
                            m_kListCardShopItem[i].SetInitData(listLotteryType[i], ECardLotteryCountType.CLCT_None);
                        }
                        break;
                    // Board type 3 uses two items for the same lottery type: item i is the single
                    // draw and item i+1 the multiple draw. Every later item is hidden and the loop
                    // stops. For example, with 4 pooled items, items 0 and 1 are set up and items
                    // 2 and 3 are hidden.
                    case ELotteryBoardType.LBT_3:
                        {
                            m_kListCardShopItem[i].SetInitData(listLotteryType[i], ECardLotteryCountType.CLCT_Once);
                            if (i + 1 < m_kListCardShopItem.Count)
                                m_kListCardShopItem[i + 1].SetInitData(listLotteryType[i], ECardLotteryCountType.CLCT_Multiple);
                            int nNext = i + 1;
                            for (int j = nNext + 1; j < m_kListCardShopItem.Count; j++)
                            {
								m_kListCardShopItem[j].gameObject.SetActive(false);
                            }
                            bReturn = true;
                        }
                        break;
                }
                if (bReturn)
                {
                    break;
                }
            }
            else
            {
                // Items beyond the current lottery-type count stay in the pool but are hidden.
                m_kListCardShopItem[i].gameObject.SetActive(false);
            }
        }

        // With one or two lottery types, the first two items are placed at fixed x positions of 20
        // and 95 past the offset. Both cases need at least two pooled items. With any other count,
        // every item returns to the local origin.
        switch (listLotteryType.Count)
        {
            case 1:
                {
                    if(m_kListCardShopItem.Count < 2)
                    {
                        break;
                    }
                    m_kListCardShopItem[0].transform.localPosition = new Vector3(20 + Math.Abs(m_fOffset), 0, 0);
                    m_kListCardShopItem[1].transform.localPosition = new Vector3(95 + Math.Abs(m_fOffset), 0, 0);
                }
                break;
            case 2:
                {
                    if(m_kListCardShopItem.Count < 2)
                    {
                        break;
                    }
                    m_kListCardShopItem[0].transform.localPosition = new Vector3(20 + Math.Abs(m_fOffset), 0, 0);
                    m_kListCardShopItem[1].transform.localPosition = new Vector3(95 + Math.Abs(m_fOffset), 0, 0);
                }
                break;
            default:
                {
                    for (int i = 0; i < m_kListCardShopItem.Count; i++)
                    {
                        m_kListCardShopItem[i].transform.localPosition = Vector3.zero;
                    }
                }
                break;
        }
    }

    void Update()
    {
        // Polled every frame. A change to either counter triggers a full RefreshUI.
        int nRefreshFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CardShopRefreshFlag);
        int nDirtyFlag = Singleton<SYSActivitySystem>.Instance().GetDirtyFlag();
        if ((nRefreshFlag != m_nRefreshFlag) || (nDirtyFlag != m_nDirtyFlag))
        {
            m_nRefreshFlag = nRefreshFlag;
            m_nDirtyFlag = nDirtyFlag;
            RefreshUI();
        }
    }

    void OnEnable()
    {
        // Re-snapshots the lottery dirty counter on each enable, so a five-draw waits for a change
        // that happens after this point.
        m_nDirty = Singleton<SYSLotteryCard>.Instance().GetDirty();
        RefreshUI();
    }

    public void OnChangeType(int nKey)
    {
        // nKey must be a key that InitBtnTypeItems added to m_kDicData; otherwise the dictionary
        // indexer throws. Every registered panel is hidden before the selected one is shown.
        m_eShopType = (ECardShopType)nKey;
        foreach (var item in m_kDicData)
        {
            m_kDicData[item.Key].m_kPanel.SetActive(false);
        }
        m_eShopType = (ECardShopType)nKey;
        m_kDicData[nKey].m_kPanel.SetActive(true);
        RefreshUI();
    }

    void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CARD_SHOP);
    }

    void RefreshUI()
    {
        // The spring component is cached on first use. Re-enabling it with the offset as its
        // target scrolls the card list back to its starting position on every refresh.
        if (m_kSpring == null)
        {
            m_kSpring = m_kCardDragPanel.GetComponent<SpringPanel>();
        }
        m_kSpring.target.x = m_fOffset;
        m_kSpring.target.y = m_kCardDragPanel.transform.localPosition.y;
        m_kSpring.enabled = true;

        RefreshAutoState();

        string strNoticeText = string.Empty;
        // Defaults for the title bar. Each case below overrides only what its shop type needs, and
        // any case not listed keeps these values with an empty notice.
        ERewardType eBg = ERewardType.RT_Money;
        ERewardType eRed = ERewardType.RT_CardSoul;
        ERewardType eGreen = ERewardType.RT_None;
        int nRedCount = 0;
        int nGreenCount = 0;
        int nPackageID = 0;
        int nCount = 0;
        bool bGreen = false;
        UIHelp.HelpItem eHelpItem = UIHelp.HelpItem.HI_Chouka;

        switch (m_eShopType)
        {
            case ECardShopType.EST_NormalCard:
            case ECardShopType.EST_ValuableCard:
                {
                    strNoticeText = ConstString.UI_LOTTERYMODE_PROMPT;
                    eRed = ERewardType.RT_SilverCoin;
                    eGreen = ERewardType.RT_GoldCoin;
                    bGreen = true;
                    // Only the card-style shop types rebuild the shared list items. The weapon
                    // choose button is visible only on the weapon tab.
                    RefreshCardLotteryItems();
                    m_kBtnWeaponChoose.SetActive(false);
                }
                break;
            case ECardShopType.EST_Weapon:
                {
                    strNoticeText = ConstString.UI_LotWeaponDesc01;
                    eRed = ERewardType.RT_GoldKey;
                    eGreen = ERewardType.RT_SilverKey;
                    bGreen = true;
                    RefreshCardLotteryItems();
                    m_kBtnWeaponChoose.SetActive(true);
                }
                break;
            case ECardShopType.EST_LuckyBag:
                {
                    strNoticeText = ConstString.UI_CardShop_Notice16;
                    eRed = ERewardType.RG_NORMAL;
                    // The lucky bag and treasure tabs show a resource group as the red slot and
                    // set the green count to a fixed number.
                    nGreenCount = 77;
                    RefreshCardLotteryItems();
                    m_kBtnWeaponChoose.SetActive(false);
                }
                break;
            case ECardShopType.EST_GodValue:        //祈愿狂欢
                {
                    strNoticeText = ConstString.UI_CardShop_Notice01;
                    eRed = ERewardType.RT_GodValue;
                    nCount = 3;
                    // The wish tab refreshes its god-card slots and buy buttons. The god ticket
                    // tab only updates the notice and title bar.
                    RefreshGodCard();
                }
                break;
            case ECardShopType.EST_GodTicket:      //许愿池
                {
                    strNoticeText = ConstString.UI_CardShop_Notice04;
                    eRed = ERewardType.RT_GodTicket;
                    nCount = 3;
                }
                break;
            case ECardShopType.EST_Mixer:    //混搭抽卡
                {
                    int nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_LotteryMixer);
                    // The activity's remaining time is formatted into the notice text.
                    strNoticeText = string.Format(ConstString.UI_CardShop_Notice02,
                        Singleton<SYSActivitySystem>.Instance().GetActivityLastTime(nActivityID));
                    eGreen = ERewardType.RT_Junling;
                    nCount = 4;
                }
                break;
            case ECardShopType.EST_Sheet:     //乱斗模式的抽卡
                {
                    int nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_LotterySheet);
                    strNoticeText = string.Format(ConstString.UI_CardShop_Notice03,
                        Singleton<SYSActivitySystem>.Instance().GetActivityLastTime(nActivityID));
                    eGreen = ERewardType.RT_Junling;
                    nCount = 5;
                }
                break;
            case ECardShopType.EST_Treasure:
                {
                    strNoticeText = ConstString.UI_CardShop_Notice07;
                    eRed = ERewardType.RG_NORMAL;
                    nGreenCount = 67;
                    bGreen = false;
                }
                break;
            case ECardShopType.EST_LotteryStone:
                {
                    int nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_LotteryStone);
                    // If the activity has closed since the tab was built, the break keeps the
                    // defaults, so the notice is empty and the stone UI is not shown.
                    if(!Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(nActivityID))
                    {
                        break;
                    }
                    var item = CSVActivity.Instance().GetItem(nActivityID);
                    if (item != null)
                    {
                        strNoticeText = item.strTip;
                    }
                    eRed = ERewardType.RT_LotTicket;
                    nCount = 6;

                    if (m_kLotteryStone == null)
                    {
                        // Created once under the lottery stone panel, then given this screen's
                        // game object as its parent reference.
                        m_kLotteryStone = Singleton<UIManager>.Instance().ShowLotteryStoneUI(m_kPanelLotteryStone);
                        m_kLotteryStone.SetParent(gameObject);
                    }
                    m_kLotteryStone.gameObject.SetActive(true);
                    eHelpItem = UIHelp.HelpItem.HI_LotteryStone;
                }
                break;
            case ECardShopType.EST_Border:
                {
                    strNoticeText = ConstString.UI_CardShop_Notice14;
                    eRed = ERewardType.RG_REBEL_FATE_RESOUCE;
                    nGreenCount = 29;
                    nCount = 3;
                }
                break;
        }
        m_kAnchorButtom.SetContent(strNoticeText);
        m_kAnchorButtom.SetData(eHelpItem);
        // The title bar is always rebuilt from the values chosen above. The background is money
        // and the red and green counts stay 0 unless a case set them.
        m_kTitle.SetTitleType(eBg, eRed, eGreen, nCount, true, bGreen, nRedCount, nGreenCount, nPackageID);
    }

    void OnGodValueBtnBuyOne()
    {
        // The lottery type change is broadcast before either check, so it is sent even when the
        // draw is refused.
        MessageHelper.Broadcast<int>(MessageName.MN_LotteryTypeChange, 3);

        //判断抽卡数量
        if (!Singleton<SYSLotteryCard>.Instance().CheckCard(true))
        {
            return;
        }
        //资源判断
        string strNoticeText = SYSInfoSystem.Instance().CheckResource(Singleton<SYSLotteryCard>.Instance().GetLotteryCost(ECardLotteryType.CLT_GOD), ERewardType.RT_GodValue, 0);
        if (!string.IsNullOrEmpty(strNoticeText))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strNoticeText);
            return;
        }

        // Announces one draw, then opens the lottery card screen.
        MessageHelper.Broadcast<int>(MessageName.MN_LotteryTimesChange, 1);
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_LOTTERY_CARD, true, 0);
    }

    void OnGodValueBtnBuyFive()
    {
        MessageHelper.Broadcast<int>(MessageName.MN_LotteryTypeChange, 3);

        //判断抽卡数量
        if (!Singleton<SYSLotteryCard>.Instance().CheckCard(false))
        {
            return;
        }

        OnConfirm();
    }

    public void OnConfirm()
    {
        StartCoroutine(ShowFiveCardUI());
    }

    IEnumerator ShowFiveCardUI()
    {
        // Announces five draws before the request is sent, even if the request later fails.
        MessageHelper.Broadcast<int>(MessageName.MN_LotteryTimesChange, 5);

        if (!BuyOne())
        {
            yield break;
        }

        // Waits one frame at a time until the lottery system's dirty counter moves away from the
        // value saved in OnEnable, which means the draw result has arrived. Only then is the
        // five-card screen opened.
        while (m_nDirty == Singleton<SYSLotteryCard>.Instance().GetDirty())
        {
            yield return null;
        }

        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_FiveCards, 0, 0);
    }

    bool BuyOne()
    {
        // A null return means the request went out. Any non-null text is shown as a notice and the
        // five-draw stops.
        string strNoticeText = MessageDispatcher.Instance().FireSendLotteryRequest();
        if (strNoticeText != null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strNoticeText);
            return false;
        }
        return true;
    }

    void OnShowLotteryTips(GameObject go)
    {
        // Each pool button opens the card photo screen on the card shop page with its own fixed
        // id. Clicks from any other object do nothing.
        if (m_kGodValueBtnPool == go)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CardPhoto, (int)ECardPhotoType.CardShop, 3);
        }
        else if (go == m_kMixBtnPool)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CardPhoto, (int)ECardPhotoType.CardShop, 1500);
        }
        else if (go == m_kSheetBtnPool)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CardPhoto, (int)ECardPhotoType.CardShop, 1600);
        }
        else if (go == m_kSheetSpecialBtnPool)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CardPhoto, (int)ECardPhotoType.CardShop, 1601);
        }
        else if (go == m_kBorderBtnPool)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CardPhoto, (int)ECardPhotoType.CardShop, 201);
        }
    }

    void RefreshGodCard()
    {
        List<int> kCardID = Singleton<SYSLotteryCard>.Instance().GetGodCardList();
        // Creates remote cards only for the god card ids not yet covered. It is limited by the
        // number of slot objects, so any ids past the last slot get no card.
        if (kCardID.Count > m_kListRemoteCard.Count)
        {
            int nTotal = kCardID.Count - m_kListRemoteCard.Count;
            int nStart = m_kListRemoteCard.Count;
            for (int i = 0; i < nTotal; i++)
            {
                if (nStart + i < m_kListGodCardObj.Count)
                {
                    UIRemoteCard kCard = UICardFactory.GetUIRemoteCard();
                    kCard.gameObject.transform.parent = m_kListGodCardObj[nStart + i].transform;
                    Vector3 kVec = new Vector3(0.4f, 0.4f, 1.0f);
                    // Slots at index 4 and above use a slightly larger scale (0.45 against 0.4).
                    if (nStart + i >= 4)
                    {
                        kVec = new Vector3(0.45f, 0.45f, 1.0f);
                    }
                    kCard.gameObject.transform.localScale = kVec;
                    kCard.gameObject.transform.localPosition = Vector3.zero;
                    kCard.gameObject.transform.localRotation = new Quaternion(0, 0, 0, 0);

                    m_kListRemoteCard.Add(kCard);
                }
            }
        }

        for (int i = 0; i < m_kListRemoteCard.Count; i++)
        {
            // The first kCardID.Count cards are given their ids and shown. For example, with 6
            // pooled cards and 4 ids, cards 4 and 5 are hidden.
            if (i < kCardID.Count)
            {
                m_kListRemoteCard[i].SetReomoteCard(new Card(kCardID[i], 1, 0), null, null, EBigCardDisplayType.DT_Big);
                m_kListRemoteCard[i].SetInfoHideFlag(false);
                m_kListRemoteCard[i].gameObject.SetActive(true);
                continue;
            }
            m_kListRemoteCard[i].gameObject.SetActive(false);
        }


        // Each buy button is created once at a fixed position under the god parent. Its label,
        // callback and cost are reapplied on every refresh, so cost changes show up.
        if (m_kGodValueBtnBuyOne == null)
        {
            m_kGodValueBtnBuyOne = Singleton<UIManager>.Instance().GetCommonButton(m_kObjGodParent);
            m_kGodValueBtnBuyOne.transform.localPosition = new Vector3(75, -155, -3);
        }
        m_kGodValueBtnBuyOne.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnGodValueBtnBuyOne, ConstString.UI_CardShop_LotteryOnce, string.Empty, ConstString.UI_CardShop_Notice05, false);
        int nCost = Singleton<SYSLotteryCard>.Instance().GetLotteryCost(ECardLotteryType.CLT_GOD);
        m_kGodValueBtnBuyOne.SetButtonState(nCost, ERewardType.RT_GodValue, 0);


        if (m_kGodValueBtnBuyFive == null)
        {
            m_kGodValueBtnBuyFive = Singleton<UIManager>.Instance().GetCommonButton(m_kObjGodParent);
            m_kGodValueBtnBuyFive.transform.localPosition = new Vector3(240, -155, -3);
        }
        m_kGodValueBtnBuyFive.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnGodValueBtnBuyFive, ConstString.UI_CardShop_LotteryFifth, string.Empty, ConstString.UI_CardShop_Notice05, false);
        // The five-draw price is five single draws. For example, a single cost of 10 shows 50.
        int nFiveCost = Singleton<SYSLotteryCard>.Instance().GetLotteryCost(ECardLotteryType.CLT_GOD) * 5;
        m_kGodValueBtnBuyFive.SetButtonState(nFiveCost, ERewardType.RT_GodValue, 0);
    }

    string GetTitle(int nIndex)
    {
        // Shop types below 10 get a zero-padded key, so 3 becomes UI_CardShop_LotteryTitle03.
        if (nIndex < Milt_Weapon)
        {
            return ConstString.Lan("UI_CardShop_LotteryTitle0" + nIndex);
        }

        // The tens digit and the units digit are appended in turn, so 12 becomes
        // UI_CardShop_LotteryTitle12.
        return ConstString.Lan("UI_CardShop_LotteryTitle" + nIndex / Milt_Weapon + nIndex % Milt_Weapon);
    }    
}
