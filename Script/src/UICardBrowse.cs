/*
 * Runs the card collection screen in two modes, plain browsing and bulk decomposition, which share
 * one pipeline: refBrowseUI filters and sorts the player's cards into m_CurCardList, then lays
 * them out as rows of five under m_kGrid. Update polls dirty flags to rebuild after card or unlock
 * changes. Otherwise it maps the scroll offset to a row index, loads the rows around it and
 * releases rows that left that window. Selection lives in the static UISelectItemCard, and message
 * listeners keep the gold and diamond counters used by the confirm prompt. Listeners added in
 * Start are removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using sanguoprotocol;
using System;

public class UICardBrowse : UIScriptBase
{
    /// <summary>
    /// Row pitch in panel units, used both to place rows at y = -CellHeight * i and to turn the
    /// scroll offset back into a row index.
    /// </summary>
    private static float CellHeight = 255f;
    private const int CARD_DEC_PROMPT_QUALITY = 3;
    private const int CARD_SELECT_COUNT = 5;
    private const int CARD_COUNT_PER_ROW = 5; //卡列表中每行的卡片数量
    private const int FILTER_TYPE_COUNT = 3;
    /// <summary>
    /// Last card-system dirty flag seen; it starts at 0, and any other value from the card system
    /// makes Update rebuild the list.
    /// </summary>
    private int m_nCardDirtyFlag;
    public GameObject m_kAnchor;
    public UIGrid m_kGrid;
    public SpringPanel m_kSpringPanel;
    public UIPanel m_kDragPanel;
    public GameObject m_kItemSeed;
    public UILabel m_kCorrect;
    public UITexture m_kTexIconBlood;//显示血水的图片
    public UITexture m_kTexIconSoul;//显示武魂的图片
    /// <summary>
    /// Set by onCardClick and read by onCardCompose and OnMessageConfirm for the single-card
    /// decompose request.
    /// </summary>
    private int m_curSelectCardGUID;
    /// <summary>
    /// Filtered and sorted card guids for the current mode; row i holds entries i*5 to i*5+4.
    /// </summary>
    private List<int> m_CurCardList = new List<int>();
    private CardListGenerator m_kCardListGenerator = new CardListGenerator();
    // btns
    public GameObject m_kBuduiBtn;
    public GameObject m_kDecomposeBtn;
    public GameObject m_kDecConfirmBtn;
    public GameObject m_kDecCancelBtn;
    public GameObject m_kBtnFilter;
    public GameObject m_kFilterPanel;
    public GameObject m_kBtnCheckAllCard; //查看全部卡牌信息按钮
    public GameObject m_kPanelDefault; //默认状态(显示全部卡牌)的面板
    public GameObject m_kPanelDecompose; //分解状态的面板
    public UILabel m_kDecomposeDesc;
    public UILabel m_kGetSoul;
    public UILabel m_kGetBlood;
    //分解标题
    UITitle kTitle;
    public GameObject m_kBtnSelectAll;      //全选按钮
    public GameObject m_kBtnSelectCancel;   //全不选按钮
    public GameObject m_kBtnCardPhoto;      //卡牌图册按钮
    
    //redrect filter
    private List<int> m_nDiamondSubQualityFilterList = new List<int>();
    /// <summary>
    /// These lists, like the diamond sub-quality list, start empty and are replaced wholesale by
    /// the Set...FilterList methods; refBrowseUI hands all five to the filter controller on every
    /// rebuild.
    /// </summary>
    private List<int> m_nQualityFilterList = new List<int>(); //品阶(0~5)
    private List<int> m_nMilitypeFilterList = new List<int>(); //定位(0~2)
    private List<int> m_nAdvancedFilterList = new List<int>(); //进阶(0~2)
    private List<int> m_nCommonFilterList = new List<int>(); //合资(是否合资卡(1~0))
    
    /// <summary>
    /// Counts of selected gold and diamond cards, kept by the Add/Remove message handlers and reset
    /// to zero after a request or a cancel.
    /// </summary>
    private int mGoldNum;
    private int mDiamondNum;
    /// <summary>
    /// Each flag is set by its filter setter, and Update applies the filters only once all five are
    /// set, then clears them together.
    /// </summary>
    private bool bDiamondSubQualityFlag = false;
    private bool bQualityFlag = false;
    private bool bMilitypeFlag = false;
    private bool bAdvanceFlag = false;
    private bool bCommonFlag = false;

    /// <summary>
    /// Only this flag, not the browse state, decides whether refBrowseUI shows the select-all
    /// button.
    /// </summary>
    bool bDecomposeMode = false;//是否是分解模式的标记
    /// <summary>
    /// Sentinel scroll target: when m_fRecordPos equals it, RePositionToTop scrolls to the top and
    /// resets the row index instead of returning to a remembered spot.
    /// </summary>
    float m_fDefaultPos = -52.58424f;
    float m_fRecordPos = 0;
    /// <summary>
    /// Starting at -10 makes the first comparison differ, and the starting window of -11 to -9 is
    /// out of range, so the first release pass touches nothing.
    /// </summary>
    int m_nLoadedIndex = -10;
    int m_nLastLoadedIndex = -10;
    /// <summary>
    /// Last limit dirty flag seen; a change makes Update refresh the troop and decompose buttons.
    /// </summary>
    int m_nLimitDirtyflag = 0;

    public enum EBrowseState
    {
        BS_Default, //卡牌浏览默认状态
        BS_Decompose, //卡牌分解状态
    }

    /// <summary>
    /// The mode is stored as an int in the inherited m_nParam1, so SetData applies whatever value
    /// that field holds when Start runs.
    /// </summary>
    EBrowseState m_eBrowseState
    {
        get { return (EBrowseState)m_nParam1; }
        set { m_nParam1 = (int)value; }
    }

    void Start()
    {
        // The scroll memory starts at the sentinel, so the first build scrolls to the top.
        m_fRecordPos = m_fDefaultPos;
        
        UIEventListener.Get(m_kBuduiBtn).onClick += OnBuduiClick;
        UIEventListener.Get(m_kDecomposeBtn).onClick += OnDecompose;
        UIEventListener.Get(m_kDecConfirmBtn).onClick += OnDecConfirm;
        UIEventListener.Get(m_kDecCancelBtn).onClick += OnDecCancel;
        UIEventListener.Get(m_kBtnFilter).onClick += OnShowFilter;
        UIEventListener.Get(m_kBtnSelectAll).onClick += OnSelectAll;
        UIEventListener.Get(m_kBtnSelectCancel).onClick += OnSelectCancel;
        UIEventListener.Get(m_kBtnCardPhoto).onClick += OnShowCardPhoto;

        MessageHelper.AddListener(MessageName.MN_CardSelectChange, OnSelectChange);
        MessageHelper.AddListener(MessageName.MN_AddSelectedGoldCardNum, AddSelectedGoldCardNum);
        MessageHelper.AddListener(MessageName.MN_AddSelectedDiamondCardNum, AddSelectedDiamondCardNum);
        MessageHelper.AddListener(MessageName.MN_RemoveSelectedGoldCardNum, RemoveSelectedGoldCardNum);
        MessageHelper.AddListener(MessageName.MN_RemoveSelectedDiamondCardNum, RemoveSelectedDiamondCardNum);

        // SetData runs after the listeners are registered, so a selection change during the first
        // build is already handled.
        SetData();

    }

    public void SetData()
    {
        // Unparents the existing rows without destroying them, so the grid starts empty before
        // setBrowseState rebuilds it.
        m_kGrid.gameObject.transform.DetachChildren();
        m_kSpringPanel.target.y = -39.75973f;
        this.m_kSpringPanel.enabled = true;
        setBrowseState(m_eBrowseState);

        updateBtnActive(); //更新按钮的激活状态

        // On Kakao builds the confirm and cancel buttons trade places by swapping their local
        // positions.
        if (CSVUtility.IsKakao())
        {
            Vector3 v3 = m_kDecConfirmBtn.transform.localPosition;
            m_kDecConfirmBtn.transform.localPosition = m_kDecCancelBtn.transform.localPosition;
            m_kDecCancelBtn.transform.localPosition = v3;
        }

        // The decompose button gets a prompt marker only when GetAllRichCardGuid returns at least
        // one guid; refBrowseUI repeats this after each rebuild.
        int nRichCardCount = Singleton<SYSCardSystem>.Instance().GetAllRichCardGuid().Count;
        UIPromptManager.BindPromptForButton(m_kDecomposeBtn,
                 nRichCardCount > 0, false);
    }

    void OnShowFilter(GameObject kGo)
    {
        // Opening the filter panel resets the scroll memory, so the filtered list is shown from
        // the top.
        m_fRecordPos = m_fDefaultPos;
        m_kFilterPanel.SetActive(true);
        ResourceMgr.ReplayAnimatioinForwards(m_kFilterPanel.gameObject, 1f);
    }

    void SetDiamondSubQualityFilterList(List<int> kList)
    {
        // Replaces the list reference instead of copying it; the rebuild waits in Update until the
        // other four setters have also run.
        m_nDiamondSubQualityFilterList = kList;
        bDiamondSubQualityFlag = true;
    }

    void SetQualityFilterList(List<int> kList)
    {
        m_nQualityFilterList = kList;
        bQualityFlag = true;
    }

    //定位
    void SetMiliTypeFilterList(List<int> kList)
    {
        m_nMilitypeFilterList = kList;
        bMilitypeFlag = true;
    }

    void SetAdvLevelFilterList(List<int> kList)
    {
        m_nAdvancedFilterList = kList;
        bAdvanceFlag = true;
    }

    void SetCommonFilterList(List<int> kList)
    {
        m_nCommonFilterList = kList;
        bCommonFlag = true;
    }

    void SetCountryFilterList(System.Collections.Generic.List<int> kList)
    {

    }

    void SetGenderFilterList(System.Collections.Generic.List<int> kList)
    {

    }
    void updateBtnActive()
    {
        // Both buttons are shown or hidden according to their unlock entries, and Update calls
        // this again whenever the limit data changes.
        m_kBuduiBtn.SetActive(SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_Troop, false)); //更新布兑的激活状态

        m_kDecomposeBtn.SetActive(SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_CardDecompose, false));//更新分解按钮的激活状态
    }

    private void OnDestroy()
    {
        // Clears the shared static selection and card seed state so the next instance of this
        // screen starts fresh, then removes exactly the listeners Start added.
        UISelectItemCard.ClearSelected();
        MessageHelper.RemoveListener(MessageName.MN_CardSelectChange, OnSelectChange);
        MessageHelper.RemoveListener(MessageName.MN_AddSelectedGoldCardNum, AddSelectedGoldCardNum);
        MessageHelper.RemoveListener(MessageName.MN_AddSelectedDiamondCardNum, AddSelectedDiamondCardNum);
        MessageHelper.RemoveListener(MessageName.MN_RemoveSelectedGoldCardNum, RemoveSelectedGoldCardNum);
        MessageHelper.RemoveListener(MessageName.MN_RemoveSelectedDiamondCardNum, RemoveSelectedDiamondCardNum);
        UIBrowseCardSeed.Reset();
    }
    private void OnTitleReturn()
    {
        // Return closes the screen from default mode, but from decompose mode it only switches
        // back to browsing.
        if (m_eBrowseState == EBrowseState.BS_Default)
        {
            UIManager.Instance().CloseUI(FULLSCREENUI.UI_CARD_BROWSE);
        }
        else
        {
            setBrowseState(EBrowseState.BS_Default);
        }
    }
    void OnBuduiClick(GameObject kGo)
    {
        UIManager.Instance().ShowUI(FULLSCREENUI.UI_BUDUI);
    }
    public void OnDecompose(GameObject kGo)
    {
        // Resets the scroll memory, enters decompose mode, recomputes the reward summary for the
        // current selection and rebuilds the list.
        m_fRecordPos = m_fDefaultPos;
        bDecomposeMode = true;
        setBrowseState(EBrowseState.BS_Decompose);
        OnSelectChange();
        refBrowseUI();
    }
    private void OnDecConfirm(GameObject kGo)
    {
        // The selection comes from the static UISelectItemCard; an empty selection only shows a
        // notice and sends nothing.
        List<int> kDecomGuidList = UISelectItemCard.GetSelectedList();
        if (kDecomGuidList.Count > 0)
        {
            string sGold    = string.Empty;
            string sDiamond = string.Empty;
            string sAll     = string.Empty;
            // For Japanese the gold and diamond phrases are joined with no separator; other
            // languages append ", " after each one included.
            if (Singleton<SdkInterface>.Instance().Data.Language == RegionLanguage.Japanese)
            {
                if (mGoldNum > 0)
                {
                    sGold = string.Format(ConstString.UI_Card_SelectGold, mGoldNum);
                    sAll += sGold;
                }
                if (mDiamondNum > 0)
                {
                    sDiamond = string.Format(ConstString.UI_Card_SelectDiamond, mDiamondNum);
                    sAll += sDiamond;
                }
            }
            else
            {
                if (mGoldNum > 0)
                {
                    sGold = string.Format(ConstString.UI_Card_SelectGold, mGoldNum);
                    sAll += sGold + ", ";
                }
                if (mDiamondNum > 0)
                {
                    sDiamond = string.Format(ConstString.UI_Card_SelectDiamond, mDiamondNum);
                    sAll += sDiamond + ", ";
                }
            }
            // With no gold or diamond card selected the prompt is only the check text; otherwise
            // it is prefixed with the selection summary, for example gold 2 and diamond 0 gives
            // only the gold phrase.
            GameObject kUI = (mGoldNum == 0 && mDiamondNum == 0) ? UIManager.Instance().ShowConfirmAskUI(ConstString.UI_Card_DecomposeCheck)
                : UIManager.Instance().ShowConfirmAskUI(ConstString.UI_Card_YouSelect + sAll + ConstString.UI_Card_DecomposeCheck);
            // Confirm sends the request through OnSendRequest, and cancel only closes the ask box.
            kUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnSendRequest;
            kUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.PleaseSelectCardFirst);
        }
    }
    private void OnSelectAll(GameObject go)
    {
        m_kBtnSelectAll.SetActive(false);
        m_kBtnSelectCancel.SetActive(true);
        List<int> nGuidList = new List<int>();
        // Passes a copy, so the selection does not share the list that refBrowseUI clears and
        // refills.
        nGuidList.AddRange(m_CurCardList);
        UISelectItemCard.OnSelectAll(nGuidList);
    }
    private void OnSelectCancel(GameObject go)
    {
        m_kBtnSelectAll.SetActive(true);
        m_kBtnSelectCancel.SetActive(false);
        // Deselecting goes through the same call with an empty list, and the two buttons swap
        // back.
        UISelectItemCard.OnSelectAll(new List<int>());
    }
    void OnShowCardPhoto(GameObject kGo)
    {
        UIManager.Instance().ShowUI(FULLSCREENUI.UI_CardPhoto, 1);
        // Closes this screen after opening the photo album.
        onClose(null);
    }
    void OnSendRequest()
    {
        // Reads the selection again at confirm time, after which the selection and both counters
        // are cleared.
        List<int> kDecomGuidList = UISelectItemCard.GetSelectedList();
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForGameEvent(7, 0f, 5f, 0, 1);
        SYSCardSystem.Instance().Decompose(kDecomGuidList);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, "CardAudio/CardDecompose", false, 1.0f);
        UISelectItemCard.ClearSelected();
        mGoldNum = 0;
        mDiamondNum = 0;
    }

    void OnCloseAskUI()
    {
        UIManager.Instance().OnCloseConfirmAskUI();
    }
    private void OnDecCancel(GameObject kGo)
    {
        // Leaving decompose mode clears the counters and the selection before switching state, so
        // the rebuilt default list shows no checks.
        bDecomposeMode = false;
        mGoldNum = 0;
        mDiamondNum = 0;
        setBrowseState(EBrowseState.BS_Default);
        UISelectItemCard.ClearSelected();
        refBrowseUI();
    }
    void Update()
    {
        // Applies a finished filter change: selection is cleared because hidden cards could still
        // be selected, then the list and the reward summary are rebuilt.
        if (bDiamondSubQualityFlag == true &&
            bQualityFlag == true &&
            bMilitypeFlag == true &&
            bAdvanceFlag == true&&
            bCommonFlag ==true)
        {
            UISelectItemCard.ClearSelected();
            refBrowseUI();
            OnSelectChange();
            bDiamondSubQualityFlag = false;
            bQualityFlag = false;
            bMilitypeFlag = false;
            bAdvanceFlag = false;
            bCommonFlag  =false;
        }
        // Re-reads the limit flag after refreshing so the buttons update once per change.
        if (m_nLimitDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Limit))
        {
            updateBtnActive();
            m_nLimitDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Limit);
        }
        // A card change rebuilds the list; otherwise the visible rows are recomputed, so both
        // never run in the same frame.
        if (m_nCardDirtyFlag != Singleton<SYSCardSystem>.Instance().GetDirtyFlag())
        {
            m_nCardDirtyFlag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();
            OnSelectChange();
            refBrowseUI();
        }
        else
        {
            ReCalcResouces();
        }
    }
    void ReCalcResouces()
    {
        // Row index under the clip centre: for example a grid y of 300 and a clip y of -210 give
        // 510 / 255 = 2, so row 2.
        m_nLoadedIndex = Mathf.RoundToInt((m_kGrid.transform.localPosition.y - m_kDragPanel.clipRange.y) / CellHeight);  
        // Cards are reloaded only when the scroll crosses into another row.
        if (m_nLastLoadedIndex != m_nLoadedIndex)
        {
            ReLoadCard();
            m_nLastLoadedIndex = m_nLoadedIndex;
        }
    }

    void ReLoadCard()
    {
        // loaded
        List<int> loaded = new List<int>();
        // Loads the row at the index and one row on each side, skipping indices outside the grid,
        // and collects them for the release pass.
        for (int i = m_nLoadedIndex - 1; i <= m_nLoadedIndex + 1; i++)
        {
            if (i >= 0 && i < m_kGrid.transform.childCount)
            {
                loaded.Add(i);
                Transform tftm = m_kGrid.transform.FindChild("Item" + i);
                if (tftm != null)
                {
                    tftm.gameObject.GetComponent<UIBrowseCardSeed>().Load();
                }
            }
        }

        // release
        for (int i = m_nLastLoadedIndex - 1; i <= m_nLastLoadedIndex + 1; i++)
        {
            // Releases rows from the previous window that are not in the new one; moving from row
            // 2 to 3 loads rows 2, 3 and 4 and releases row 1.
            if (i >= 0 && i < m_kGrid.transform.childCount && !loaded.Contains(i))
            {
                Transform tftm = m_kGrid.transform.FindChild("Item" + i);
                if (tftm != null)
                {
                    tftm.gameObject.GetComponent<UIBrowseCardSeed>().Release();
                }
            }
        }
    }
    // -----------------------------------------------------
    // -----------------------------------------------------
    public void setBrowseState(EBrowseState eBrowseState)
    {
        // Writing the state also writes m_nParam1, so the mode is kept in that field.
        m_eBrowseState = eBrowseState;

        if (kTitle == null)
        {
            // The title is created once and reused; both branches below then set its types.
            kTitle = UIManager.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money,ERewardType.RT_Junling,ERewardType.RT_CardSoul);
        }
       
        switch (m_eBrowseState)
        {
            case EBrowseState.BS_Default:
                m_kPanelDefault.SetActive(true);
                m_kPanelDecompose.SetActive(false);
                kTitle.GetComponent<UITitle>().SetTitleType(ERewardType.RT_Money, ERewardType.RT_Blood, ERewardType.RT_CardSoul);
                break;
            case EBrowseState.BS_Decompose:
                m_kPanelDefault.SetActive(false);
                m_kPanelDecompose.SetActive(true);
                // Decompose mode also calls UISelectItemCard.SetMilt(true); nothing in default
                // mode undoes that call.
                UISelectItemCard.SetMilt(true);
                kTitle.GetComponent<UITitle>().SetTitleType(ERewardType.RT_Money, ERewardType.RT_Blood, ERewardType.RT_CardSoul);
                break;
        }
        // Every state change rebuilds the list with the filters and sorting of the new mode.
        refBrowseUI();
    }

    void refBrowseUI()
    {
        //设置filter         
        CardFilterController controller = new CardFilterController();
        controller.AddDiamondSubQualityFilter(m_nDiamondSubQualityFilterList);
        controller.AddQualityFilter(m_nQualityFilterList);
        controller.AddMiliTypeFilter(m_nMilitypeFilterList);
        controller.AddAdvFilter(m_nAdvancedFilterList);
        controller.AddCommonFilter(m_nCommonFilterList);

        // Decompose mode adds three filters: a CardUsingFilter kept to the free state, a
        // locked-card filter of type CFT_REMOVE, and a guid filter of the cards the card system
        // reports as locked.
        if (m_eBrowseState == EBrowseState.BS_Decompose)
        {
            //非待命模式
            CardUsingFilter usingFilter = new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP, false);
            usingFilter.AddUsingState(ECardUsingState.CUS_Free); //待命状态
            controller.AddFilter(usingFilter);
            //未上锁    
            CardLockedFilter lockFilter = new CardLockedFilter(CardLockedFilter.LOCK_FILTER_TYPE.CFT_REMOVE);
            controller.AddFilter(lockFilter);
            //在系统上锁的表
            CardGuidFilter lockCardFilter = new CardGuidFilter();
            List<int> lockList = Singleton<SYSCardSystem>.Instance().GetLockedCardsInSystem();//获取要锁定的卡牌
            for (int i = 0; i < lockList.Count; i++) //将其加入过滤器
            {
                lockCardFilter.AddGuid(lockList[i]);
            }
            controller.AddFilter(lockCardFilter);
        }

        CardSorter sorter = new CardSorter();
        // Browsing adds comparers in this order: using state small first, quality big first,
        // CA_Zhanli ability big first, then id small first.
        if (m_eBrowseState != EBrowseState.BS_Decompose)
        {
            //状态分解器
            CardUsingStateComparer usingStateComparer = new CardUsingStateComparer(CardUsingStateComparer.USING_SORT_TYPE.UST_SML_IN_FRONT);
            CardQualityComparer qualityComparer = new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT);
            CardAbilityComparer abilityComparer = new CardAbilityComparer(
                ECardAbility.CA_Zhanli,
                CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT,
                0);
            CardIdComparer igComparer = new CardIdComparer(CardIdComparer.ID_SORT_TYPE.IST_SML_IN_FRONT);

            sorter.AddComparer(usingStateComparer);
            sorter.AddComparer(qualityComparer);
            sorter.AddComparer(abilityComparer);
            sorter.AddComparer(igComparer);
        }
        else
        {
            sorter.AddDecomposeSorter();
        }               
               
        // A new generator per rebuild, so no filter or sorter from an earlier mode carries over.
        m_kCardListGenerator = new CardListGenerator();
        m_kCardListGenerator.SetFitlerController(controller);
        m_kCardListGenerator.SetSorter(sorter);

        m_CurCardList.Clear();//卡片的索引表
        // The list is cleared first because Gen fills the list passed by reference.
        m_kCardListGenerator.Gen(ref m_CurCardList);

        //清除所有项
        ClearItem();


        //行数
        int nRowCount = 0;
        // Ceiling division: 12 cards give 12 % 5 = 2, so (12 - 2) / 5 + 1 = 3 rows; 10 cards give
        // exactly 2 rows.
        if (m_CurCardList.Count % CARD_COUNT_PER_ROW == 0)
        {
            nRowCount = m_CurCardList.Count / CARD_COUNT_PER_ROW;
        }
        else
        {
            nRowCount = (m_CurCardList.Count - m_CurCardList.Count % CARD_COUNT_PER_ROW) / CARD_COUNT_PER_ROW + 1;
        }

        //对卡片进行排序
        for (int i = 0; i < nRowCount; i++)
        {
            // Each row is named "Item" + i because ReLoadCard finds rows by that name.
            GameObject tgo = NGUITools.AddChild(m_kGrid.gameObject, m_kItemSeed);
            tgo.GetComponent<UIBrowseCardSeed>().SetParent(this);
            tgo.name = "Item" + i;
            // Rows stack downward by CellHeight, so row 2 sits at y = -510.
            tgo.transform.localPosition = new Vector3(0, -CellHeight * i, tgo.transform.localPosition.z);
            for (int nCount = i * CARD_COUNT_PER_ROW; nCount < i * CARD_COUNT_PER_ROW + CARD_COUNT_PER_ROW && nCount < m_CurCardList.Count; nCount++)
            {
                // The slot within the row is the list index minus the row start: index 12 in row 2
                // goes to slot 2; the last row may fill fewer than five slots.
                tgo.GetComponent<UIBrowseCardSeed>().SetGuid(nCount - i * CARD_COUNT_PER_ROW, m_CurCardList[nCount]);
                tgo.GetComponent<UIBrowseCardSeed>().SetCheck(m_eBrowseState == EBrowseState.BS_Decompose);
            }
        }
        int nCurCardCount = m_CurCardList.Count;
        int nMaxCardCount = SYSCardSystem.MAX_CARD_COUNT;
        // Shows how many cards passed the filters against the card system's maximum.
        m_kCorrect.text = ConstString.UI_CardBrowse_02 + nCurCardCount + "/" + nMaxCardCount;

        // Rows are placed and the scroll target set before ReLoadCard loads the rows around the
        // current index.
        RePositionToTop();
        ReLoadCard();

        // Select all is offered only in decompose mode and only when the list is non-empty; cancel
        // always starts hidden.
        if (bDecomposeMode && m_CurCardList.Count > 0)
        {
            m_kBtnSelectAll.SetActive(true);
            m_kBtnSelectCancel.SetActive(false);
        }
        else
        {
            m_kBtnSelectAll.SetActive(false);
            m_kBtnSelectCancel.SetActive(false);
        }


        int nRichCardCount = Singleton<SYSCardSystem>.Instance().GetAllRichCardGuid().Count;
        UIPromptManager.BindPromptForButton(m_kDecomposeBtn,
                 nRichCardCount > 0, false);
    }

    void onCardSelectBtnClick(GameObject go)
    {

    }

    //卡牌栏回到上次选定的位置
    void RePositionToTop()
    {
        // A scroll memory other than the sentinel, such as the one onCardClick records, returns
        // the list there; otherwise it goes to the top and the row index resets to 0.
        float fTargetY = m_fDefaultPos;
        if (m_fRecordPos != m_fDefaultPos)
        {
            fTargetY = m_fRecordPos;
        }
        else
        {
            m_nLoadedIndex = 0;
        }
        m_kSpringPanel.target.y = fTargetY;
        this.m_kSpringPanel.enabled = true;

    }

    void onClose(GameObject kGo)
    {
        UIManager.Instance().CloseUI(FULLSCREENUI.UI_CARD_BROWSE);
    }
    void onReturn(GameObject go)
    {
        UIManager.Instance().CloseUI(FULLSCREENUI.UI_CARD_BROWSE);
    }
    void onCardCompose(GameObject go)
    {
        Card cardSelected = Singleton<SYSCardSystem>.Instance().FindOneCard(m_curSelectCardGUID); ;
        // Quality() is used one-based to index the quality names, so quality 1 reads entry 0.
        GameObject messageBox = UIManager.Instance().ShowConfirmAskUI(ConstString.DecompositionOfTheCardIs + UTF8String.ms_arrCardQuality[cardSelected.Quality() - 1] + ConstString.AskConfirm);
        messageBox.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnMessageConfirm;
        messageBox.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnMessageCancel;

    }
    void OnMessageConfirm()
    {
        // Sends a decompose request with the one guid last clicked, then rebuilds the list.
        CSCardDecompose kCSCardDecompose = new CSCardDecompose();
        kCSCardDecompose.cardguid = new List<int>();
        kCSCardDecompose.cardguid.Add(m_curSelectCardGUID);
        Game.Instance().GetNetMsgSender().Send(kCSCardDecompose, ProtocolType.CS_CARD_DECOMPOSE);
        refBrowseUI();
    }    
    void OnMessageCancel()
    {

    }

    public void ClearItem()
    {
        // Destroy takes effect at frame end, so DetachChildren follows to empty the grid at once
        // and keep the new "Item" rows from sharing names with dying ones.
        for (int i = 0; i < m_kGrid.gameObject.transform.childCount; i++)
        {
            Transform trans = m_kGrid.gameObject.transform.GetChild(i);
            GameObject.Destroy(trans.gameObject);
        }
        m_kGrid.gameObject.transform.DetachChildren();
    }

    public void onCardClick(int nGuid)
    {
        // Card clicks only open the operation screen in default mode; in decompose mode they do
        // nothing here.
        if (m_eBrowseState != EBrowseState.BS_Default)
        {
            return;
        }

        Card crd = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
        // Only regular cards open the operation screen; other cards are ignored.
        if (crd.Common() != Card.CommonType.RegularCard)
        {
            //排除合击卡
            return ;
        }
        GameObject gameObject = UIManager.Instance().ShowUI(FULLSCREENUI.UI_Card_Operation);
        if (gameObject == null) return;
		UICardOperation kCp = gameObject.GetComponent<UICardOperation>();
        if (kCp == null)
            return;
        List<int> kTmpList = new List<int>();
        kTmpList.Add(nGuid);
        kCp.SetData(kTmpList);
        m_curSelectCardGUID = nGuid;

        // Remembers the current scroll target so the next rebuild returns to this spot; the early
        // returns above skip this.
        m_fRecordPos = this.m_kSpringPanel.target.y;
    }

    void OnSelectChange()
    {
        // The description text is built from the selection count first, and the guild bonus text
        // is appended further down.
        m_kDecomposeDesc.text = UTF8String.GetDecomposeDesc(UISelectItemCard.GetSelectedList().Count);

        long lGetSoul = 0;
        int nGetBlood = 0;

        List<int> kDecomGuidList = UISelectItemCard.GetSelectedList();
        for (int i = 0; i < kDecomGuidList.Count; ++i)
        {
            int nGuid = kDecomGuidList[i];
            Card crd = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
            // Guids with no matching card are skipped and add nothing to either total.
            if (crd == null)
                continue;

            lGetSoul += Singleton<SYSCardSystem>.Instance().DecomposeCardSoul(nGuid);
            nGetBlood += Singleton<SYSCardSystem>.Instance().DecomposeBlood(nGuid);
        }

        //公会科技
        int nDecGetSoulPercent = 0;
        string strTechAdd = string.Empty;
        SCGuildBaseInfo kInfo = SYSGuild.Instance().OnGetGuildBaseInfo();
        // A guild id of 0 means no bonus; otherwise the item for the guild's level gives the
        // percentage.
        if (kInfo.guild_info.id == 0)
        {
            nDecGetSoulPercent = 0;
            strTechAdd = string.Empty;
        }
        else
        {
            int nLev       = (int)kInfo.guild_info.level;
            CSVGuildTech.Item kItem = CSVGuildTech.Instance().GetItem(nLev);
            nDecGetSoulPercent = kItem.nCardDecPercentCount;
            strTechAdd = "[73ff72](" + ConstString.UI_GuildTechName03 +
                " +" + nDecGetSoulPercent.ToString() + "%)[-]";
            // Integer bonus on soul only: 250 soul at 10% gives 250 + 25 = 275, while 7 soul gives
            // 7 + 70 / 100 = 7; blood gets no bonus.
            lGetSoul = lGetSoul + ((lGetSoul * nDecGetSoulPercent) / 100);
        }

        m_kDecomposeDesc.text = m_kDecomposeDesc.text + strTechAdd;

        m_kGetSoul.text = lGetSoul.ToString();
        m_kGetBlood.text = nGetBlood.ToString();

        //UI布局
        float x = m_kDecomposeDesc.relativeSize.x * m_kDecomposeDesc.transform.localScale.x;
        Vector3 v3 = m_kDecomposeDesc.transform.localPosition;
        // Both icons use a fixed y of 247 and z of -5, while the value labels take the
        // description's y and z.
        m_kTexIconBlood.transform.localPosition = new Vector3(v3.x + x + 30, 247, -5);
        m_kGetBlood.transform.localPosition = new Vector3(m_kTexIconBlood.transform.localPosition.x + 20, v3.y, v3.z);
        float y = m_kGetBlood.relativeSize.x * m_kGetBlood.transform.localScale.x;
        m_kTexIconSoul.transform.localPosition = new Vector3(m_kGetBlood.transform.localPosition.x + y + 20, 247, -5);
        Vector3 v4 = m_kTexIconSoul.transform.localPosition;
        m_kGetSoul.transform.localPosition = new Vector3(v4.x + 20, v3.y, v3.z);
    }
    public void AddSelectedGoldCardNum()
    {
        // These four handlers only change the counters; they are not checked against the real
        // selection.
        mGoldNum++;
    }
    public void RemoveSelectedGoldCardNum()
    {
        mGoldNum--;
    }
    public void AddSelectedDiamondCardNum()
    {
        mDiamondNum++;
    }
    public void RemoveSelectedDiamondCardNum()
    {
        mDiamondNum--;
    }
}
