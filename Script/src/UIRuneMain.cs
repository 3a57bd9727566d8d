/*
 * Drives the rune screen: a scrolling list of owned runes on the left and one of three switchable
 * right-hand views (troop, recycle, smriti). Each RefreshUI pass pulls every owned rune, runs it
 * through a filter chain built from the stored filter lists, flags and current view, sorts it and
 * hands it to the drag panel as icon data. Update polls two dirty counters, one for the troop plan
 * and one for rune assets, plus a local filter-dirty flag, and calls RefreshUI and the matching
 * right-view refresh when any of them changes. Filter setters, drag-panel selections and view
 * buttons only change state or set m_bFilterDirty, so the list rebuild normally runs on the next
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRuneMain : UIScriptBase    
{
    [SerializeField]
    public GameObject m_kAnchor;

    [SerializeField]
    public GameObject m_kBtnRuneLevel;

    [SerializeField]
    public UT_UIDragPanel m_kUIDragPanel;

    [SerializeField]
    public SpringPanel m_kSpring;

    [SerializeField]
    public GameObject m_kCheckAll;

    [SerializeField]
    public UISprite m_kCheckAllSprite;

    [SerializeField]
    public GameObject m_kPanelTroop;

    UIRuneSmriti m_kPanelSmriti;

    [SerializeField]
    public GameObject m_kPanelMain;

    [SerializeField]
    public GameObject m_kBtnChangeTroop;

    [SerializeField]
    public GameObject m_kBtnChangeType;

    [SerializeField]
    public UILabel m_kLabTroopName;

    [SerializeField]
    public GameObject m_kObjTroopAttrs;

    [SerializeField]
    public GameObject m_kObjTroopSuits;
    
    [SerializeField]
    public GameObject m_kRecycle;

    [SerializeField]
    public GameObject[] m_kRightBtns = new GameObject[(int)ERuneRightViewType.Count];

    [SerializeField]
    public UITexture[] m_kRightBtnBg = new UITexture[(int)ERuneRightViewType.Count];

    /// <summary>
    /// One label per set-bonus slot. ShowTroopView fills at most this many set ids from the troop
    /// info.
    /// </summary>
    [SerializeField]
    public UILabel[] m_kLabSuits = new UILabel[3];

    /// <summary>
    /// ShowTroopView writes one formatted attribute string into each of these labels by index.
    /// </summary>
    [SerializeField]
    public UILabel[] m_kLabAttrs = new UILabel[12];

    /// <summary>
    /// Parents for the two recycle output icons. Slot 0 shows the summed first cost and slot 1 the
    /// summed second cost.
    /// </summary>
    [SerializeField]
    public GameObject[] m_kObjRecycleOutPuts = new GameObject[2];

    [SerializeField]
    public GameObject m_kBtnRecycleCancel;

    [SerializeField]
    public GameObject m_kBtnRecycleConfirm;

    [SerializeField]
    public GameObject m_kPanelFilter;

    [SerializeField]
    public GameObject m_kBtnHelp;

    private List<UIResIcon> m_kRecycleOutPuts = new List<UIResIcon>();
    /// <summary>
    /// Starts at -1, so the first OnRightViewChange does not take the "leaving Recycle" branch.
    /// After that it holds an ERuneRightViewType value.
    /// </summary>
    private int m_nRightViewIndex = -1;
    private UIRuneFilter m_kUIRuneFilter;

    private UITitle m_kTitle;
    private List<UIPortraitByGuid> m_kCardPortraitList = new List<UIPortraitByGuid>();
    /// <summary>
    /// Snapshots taken when the object is constructed. Update compares against them, so only
    /// changes made after construction trigger a refresh.
    /// </summary>
    private int m_nDecFlag = Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneAsset);
    private int m_nPlanDrity = Singleton<SYSBuduiSystem>.Instance().GetDirty();
    /// <summary>
    /// Holds either nothing or exactly two tips: index 0 is the main tip and index 1 is the
    /// comparison tip. Both are created together on the first ShowRuneTip.
    /// </summary>
    private List<UIRuneTip> m_kUIRuneDetail = new List<UIRuneTip>();
    private UIRuneSuits m_kUIRuneSuits;

    private int m_nPlanIndex = 0;
    private List<int> m_kGuidList = new List<int>();
    private List<int> m_kSetTypeFilterList = new List<int>();
    private List<int> m_kPosFilterList = new List<int>();
    private List<int> m_kQuailtyFilterList = new List<int>();
    private int m_nSelectRuneIndex = 0;
    /// <summary>
    /// Set by filter setters and view changes. Update consumes it once per frame and runs a full
    /// RefreshUI that scrolls back to the top.
    /// </summary>
    private bool m_bFilterDirty = false;
    private bool m_bSelectAll = false;
    private bool m_bTroopFilter = false;
    private bool m_bLockedFilter = false;

    private void Awake()
    {
        InitUI();
        // Tips can be shown or hidden by message from other panels. These listeners are removed
        // again in OnDestroy with the same delegates.
        MessageHelper.AddListener<int, bool>(MessageName.MN_Rune_ShowTip, ShowRuneTip);
        MessageHelper.AddListener(MessageName.MN_Rune_HideTip, HideRuneTip);
    }

    private void InitUI()
    {
        // The title bar is created only once. The SetTitleType call below then runs on every
        // InitUI and overrides the resource types passed at creation.
        if ( m_kTitle == null )
        {
            m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false,
                                                ERewardType.RT_Money,
                                                ERewardType.RT_Junling,
                                                ERewardType.RT_CardSoul);
        }
        m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Blood, ERewardType.RT_CardSoul, 0);

        // The drag panel clones this icon for each list entry, so it is reparented next to the
        // panel rather than inside its scrolling content.
        UIRuneIcon kUIRuneIcon = SYSRuneSystem.GetUIRuneIcon();
        kUIRuneIcon.transform.parent = m_kUIDragPanel.gameObject.transform.parent;
        m_kUIDragPanel.m_kCloneItem = kUIRuneIcon;

        for (int i = 0; i < m_kRightBtns.Length; i++)
        {
            UIEventListener.Get(m_kRightBtns[i]).onClick += OnRightViewChange;
        }

        UIEventListener.Get(m_kBtnRuneLevel).onClick += OnShowRuneLevel;

        UIEventListener.Get(m_kCheckAll).onClick += OnCheckAll;

        UIEventListener.Get(m_kBtnChangeTroop).onClick += OnChangeTroop;

        UIEventListener.Get(m_kBtnRecycleConfirm).onClick += OnRecycleConfirm;

        // Uses assignment rather than +=, so it replaces any handler already on the help button.
        UIEventListener.Get(m_kBtnHelp).onClick = OnHelp;
    }

    private void Start()
    {
        // In the top-arena defence layout the troop cannot be switched, so the change-troop button
        // is hidden.
        if(Singleton<SYSBuzhen>.Instance().GetBuzhenBattleType() == EBattleType.EBT_TopArena)
        {
            if(Singleton<SYSTopArenaSystem>.Instance().GetBuzhenMode() == ETopArenaBuzhenMode.EM_Defence)
            {
                m_kBtnChangeTroop.SetActive(false);
            }
        }
        // Opens the Troop view first; this only sets flags and right-panel state. The filter
        // component must be fetched before RefreshUI below, because RefreshUI dereferences
        // m_kUIRuneFilter.
        OnRightViewChange(m_kRightBtns[(int)ERuneRightViewType.Troop]);
        m_kUIRuneFilter = m_kPanelFilter.GetComponent<UIRuneFilter>();

        UIPromptManager.BindPrompt(m_kBtnRuneLevel, Singleton<SYSRuneLevel>.Instance().HasNotice(), true);

        RefreshUI();
    }

    private void Update()
    {
        // A changed plan counter means another troop plan may be in use. The troop panel is
        // redrawn at once and the list is rebuilt in the block below in the same frame.
        int nPlanDirty = Singleton<SYSBuduiSystem>.Instance().GetDirty();
        if( m_nPlanDrity != nPlanDirty )
        {
            m_nPlanDrity = nPlanDirty;
            ///部队信息变更，筛选出对应部队的符文
            m_bFilterDirty = true;
            ShowTroopView();
        }

        if( m_bFilterDirty )
        {
            m_bFilterDirty = false;
            RefreshUI();
        }

        // Rune asset changes rebuild the list with RefreshUI(false), which keeps the current
        // scroll position. Afterwards only the active Troop or Recycle panel is redrawn; Smriti is
        // left alone.
        int nDecFlag = Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneAsset);
        if( m_nDecFlag != nDecFlag )
        {
            m_nDecFlag = nDecFlag;
            RefreshUI(false);
            switch (m_nRightViewIndex)
            {
                case (int)ERuneRightViewType.Troop:
                    {
                        ShowTroopView();
                    }
                    break;
                case (int)ERuneRightViewType.Recycle:
                    {
                        ShowRecycleView();
                    }
                    break;
            }
        }


    }

    private void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Rune_System);
    }

    /// <summary>
    /// Expects args as [UIRuneIconData, int that casts to SelectAction]. Shorter or non-array
    /// payloads are ignored.
    /// </summary>
    private void OnDragItemSelect(object o)
    {
        object[] args = o as object[];
        if (args == null || args.Length < 2)
            return;
        UIRuneIcon.UIRuneIconData kuiRuneIconData = args[0] as UIRuneIcon.UIRuneIconData;
        SelectAction action = (SelectAction)((int)(args[1]));

        if (kuiRuneIconData != null)
        {
            m_nSelectRuneIndex = m_kUIDragPanel.GetSelectedIndex();
            switch (m_nRightViewIndex)
            {
                case (int)ERuneRightViewType.Troop:
                    {
                        ShowRuneTip(kuiRuneIconData.rune.Guid, false);
                    }
                    break;
                case (int)ERuneRightViewType.Recycle:
                    {
                        if (action == SelectAction.Select)
                        {
                            //详细信息
                            ShowRuneTip(kuiRuneIconData.rune.Guid, true);
                            // Select-all is true only when every item in the list is selected.
                            // Example: with 5 runes listed and 5 selected it becomes true; with 0
                            // runes listed it stays false.
                            m_bSelectAll = (m_kUIDragPanel.GetData().Count>0 && m_kUIDragPanel.GetSelected().Count == m_kUIDragPanel.GetData().Count);
                        }
                        if (action == SelectAction.Cancel)
                        {
                            HideRuneTip();
                            m_bSelectAll = false;
                        }
                        // Recomputed after every select or cancel, so the recycle output icons
                        // follow the current selection.
                        ShowRecycleView();
                    }
                    break;
                case (int)ERuneRightViewType.Smriti:
                    {
                        if (m_kPanelSmriti != null)
                        {
                            m_kPanelSmriti.ShowTip(kuiRuneIconData.rune.Guid, 1);
                        }
                    }
                    break;
            }
        }
    }

    //Filter
    public void SetPosFilterList(List<int> kList)
    {
        m_kPosFilterList = kList;
        m_bFilterDirty = true;
    }

    public void SetSetTypeFilterList(List<int> kList)
    {
        m_kSetTypeFilterList = kList;
        m_bFilterDirty = true;
    }

    public void SetQuailtyFilterList(List<int> kList)
    {
        m_kQuailtyFilterList = kList;
        m_bFilterDirty = true;
    }

    public void SetGuidFilterList(List<int> kList)
    {
        m_kGuidList = kList;

        m_bFilterDirty = true;
    }

    /// <summary>
    /// Changes only the flag. It affects the list at the next RefreshUI, which this setter does not
    /// schedule.
    /// </summary>
    public void SetTroopFliterList(bool bFlag)
    {
        m_bTroopFilter = bFlag;
    }

    public void SetLockedFliterList(bool bFlag)
    {
        m_bLockedFilter = bFlag;
    }

    /// <summary>
    /// The literal 2 equals ERuneRightViewType.Smriti, so the quality filter survives this clear
    /// while the Smriti view is open.
    /// </summary>
    public void ClearFilterList()
    {
        m_kPosFilterList.Clear();
        m_kSetTypeFilterList.Clear();
        if (m_nRightViewIndex != 2)
        {
            m_kQuailtyFilterList.Clear();
        }
        m_kGuidList.Clear();
    }

    /// <summary>
    /// Resets the filters that the view buttons reset on every switch, then schedules a rebuild.
    /// </summary>
    public void ClearSmritiFilterList()
    {
        m_kQuailtyFilterList.Clear();
        m_kGuidList.Clear();

        m_bTroopFilter = false;
        m_bLockedFilter = false;

        m_bFilterDirty = true;
    }

    /// <summary>
    /// Filters, sorts and pushes runes to the drag panel. bToTop springs the list back to the top;
    /// RefreshUI(false) from rune-data changes keeps the position.
    /// </summary>
    private void RefreshUI(bool bToTop=true)
    {
        //数据获取：1， 拥有的符文
        List<RuneInfo> kList = new List<RuneInfo>();
        kList.AddRange(Singleton<SYSRuneSystem>.Instance().GetRuneList().Values);
        if (kList.Count == 0)
        {
            Debug.LogWarning("Rune Count is 0");
        }
        bool isSelectRecycle = (m_nRightViewIndex == (int)ERuneRightViewType.Recycle);

        //FilterUI
        m_kUIRuneFilter.SetRuneCount(kList.Count);
        m_kUIRuneFilter.SetFilterRecycleState(isSelectRecycle);

        //Filter
        RuneFilterControler kFilterControler = new RuneFilterControler();

        // Outside the Smriti view a RuneTroopFilter is always part of the chain. m_bTroopFilter
        // below can add a second one.
        if (m_nRightViewIndex != 2)
        {
            kFilterControler.AddFilter(new RuneTroopFilter(), false);
        }

        // Each non-empty list is copied into an array for its filter. Empty lists add no filter,
        // so an empty list means no restriction on that attribute.
        if (m_kSetTypeFilterList.Count != 0)
        {
            int count = m_kSetTypeFilterList.Count;
            int[] arr = new int[count];
            for (int i = 0; i < m_kSetTypeFilterList.Count; i++)
            {
                arr[i] = (m_kSetTypeFilterList[i]);
            }
            kFilterControler.AddFilter(new RuneSetTypeFilter(arr), true);
        }
        if (m_kPosFilterList.Count != 0)
        {
            int count = m_kPosFilterList.Count;
            int[] arr = new int[count];
            for (int i = 0; i < m_kPosFilterList.Count; i++)
            {
                arr[i] = (m_kPosFilterList[i]);
            }
            kFilterControler.AddFilter(new RunePosFilter(arr), true);
        }
        if (m_kQuailtyFilterList.Count != 0)
        {
            int count = m_kQuailtyFilterList.Count;
            int[] arr = new int[count];
            for (int i = 0; i < m_kQuailtyFilterList.Count; i++)
            {
                arr[i] = (m_kQuailtyFilterList[i]);
            }
            kFilterControler.AddFilter(new RuneQuailtyFilter(arr), true);
        }
        if (m_kGuidList.Count != 0)
        {
            int count = m_kGuidList.Count;
            int[] arr = new int[count];
            for (int i = 0; i < m_kGuidList.Count; i++)
            {
                arr[i] = (m_kGuidList[i]);
            }
            kFilterControler.AddFilter(new RuneGuidFilter(arr), false);
        }
        if (m_bTroopFilter)
        {
            kFilterControler.AddFilter(new RuneTroopFilter(), false);
        }

        if(m_bLockedFilter)
        {
            kFilterControler.AddFilter(new RuneLockFilter(), false);
        }

        // In the Recycle view a RuneLockFilter is always added, on top of the optional
        // m_bLockedFilter one.
        if(isSelectRecycle)
        {
            kFilterControler.AddFilter(new RuneLockFilter(), false);
        }

        kFilterControler.Run(kList);

        //Sort
        RuneSort kRuneSort = new RuneSort();
        // The sort receives the recycle flag, so the order can differ between the Recycle view and
        // the other views.
        kRuneSort.Sort(kList, isSelectRecycle);

        //数据传入DragPanel
        List<object> kDasItemList = new List<object>();
        if (kList.Count >= 0)
        {
            foreach (RuneInfo kInfo in kList)
            {
                UIRuneIcon.UIRuneIconData kData = new UIRuneIcon.UIRuneIconData();
                kData.rune = kInfo;
                // Every entry is wrapped as UIRuneIconData with style 1. GetSelectedRune relies on
                // the panel's items being this type.
                kData.style = 1;
                kDasItemList.Add(kData);
            }
            m_kUIDragPanel.SetData(kDasItemList, false);

            // 回收选中状态
            if (m_nRightViewIndex == (int)ERuneRightViewType.Recycle)
            {
                ClearAllSelected();
                ShowRecycleView();
            }
        }

        if ( bToTop )
        {
            m_kSpring.target = new Vector3(0, 0, -3);
            m_kSpring.enabled = true;
        }
    }

    private void ShowTroopView()
    {
        // The name is shown even when the troop rune info below is null; in that case the suit and
        // attribute labels keep their previous text.
        m_kLabTroopName.text = Singleton<SYSBuduiSystem>.Instance().GetTroopPlanName( Singleton<SYSBuduiSystem>.Instance().GetUsingPlan(), 0 );
        //套装属性
        bool bHasSuit = true;
        RuneTroopInfo suit = Singleton<SYSRuneSystem>.Instance().GetRuneTroopInfo(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
        if (suit == null)
        {
            return;
        }
        for (int i = 0; i < m_kLabSuits.Length; i++)
        {
            // Slots beyond the troop's suit count get INVALID_SETID and an empty label. Example:
            // with 1 suit, label 0 gets its description and labels 1 and 2 are cleared.
            int nSetId = (i >= suit.GetSuits().Count) ? SYSRuneSystem.INVALID_SETID : suit.GetSuits()[i];
            string strText = string.Empty;
            if (nSetId != SYSRuneSystem.INVALID_SETID)
            {
                strText = Singleton<SYSRuneSystem>.Instance().GetRuneSetEffectDescByPSkill(nSetId);
                bHasSuit = false;
            }
            m_kLabSuits[i].text = strText;
        }
        // bHasSuit stays true only when no slot had a valid set id. The first label then shows the
        // no-set tip instead of being blank.
        if( bHasSuit )
        {
            m_kLabSuits[0].text = ConstString.UI_Rune_SetTip07;
        }

        //部队属性
        stValueGroup vg = new stValueGroup();
        for (int i = 0; i < suit.GetSuitAttrs().count(); ++i)
        {
            // Each suit attribute is looked up in the rune attribute table and re-keyed by its
            // nPassive value. Values sharing an nPassive are merged by add_value_ex.
            stValuePair hs = suit.GetSuitAttrs().find_pair_by_index(i);
            CSVRuneAttr.Item item = CSVRuneAttr.Instance().GetItem(hs.m_key);
            if (hs != null && item != null)
            {
                vg.add_value_ex(item.nPassive, hs.m_value);
            }
        }
        // The formatter must return at least as many strings as there are attribute labels (12),
        // since each label is filled by index.
        string[] strAttrPairList = Singleton<SYSRuneSystem>.Instance().FormatSuitAttrsDes(vg);
        for (int i = 0; i < m_kLabAttrs.Length; i++)
        {
            m_kLabAttrs[i].text = strAttrPairList[i];
        }

        m_kObjTroopAttrs.SetActive(true);
        m_kObjTroopSuits.SetActive(true);
        ShowRuneSuits(suit.RuneList);
    }

    private void ShowRecycleView()
    {
        // The check-all sprite simply mirrors m_bSelectAll; it does not re-count the selection.
        m_kCheckAllSprite.spriteName = (!m_bSelectAll) ? "ButtonNot_Tex" : "ButtonChoose_Tex";

        List<RuneInfo> kCheckList = GetSelectedRune();
        int[] arrCost = new int[2];
        // Sums both entries of each selected rune's upgrade-cost pair. Example: runes costing
        // [10,5] and [20,0] give arrCost = [30,5].
        kCheckList.ForEach(rune => {
            arrCost[0] += Singleton<SYSRuneSystem>.Instance().GetRuneUpgradeCost(rune.GetRuneLevel(), rune.Quality)[0];
            arrCost[1] += Singleton<SYSRuneSystem>.Instance().GetRuneUpgradeCost(rune.GetRuneLevel(), rune.Quality)[1];    
            });

        List<ResData> kOutPuts = new List<ResData>();

        kOutPuts.Add(SYSInfoSystem.Instance().SetNewResData(ERewardType.RT_CardSoul, 0, 0, arrCost[0]));
        kOutPuts.Add(SYSInfoSystem.Instance().SetNewResData(ERewardType.RG_NORMAL, 60, 0, arrCost[1]));

        // The output icons are created once, one per slot object, and reused on later calls.
        if (m_kRecycleOutPuts.Count == 0)
        {
            for (int i = 0; i < m_kObjRecycleOutPuts.Length; i++)
            {
                UIResIcon kIcon = SYSInfoSystem.Instance().GetResIcon();
                kIcon.transform.parent = m_kObjRecycleOutPuts[i].transform;
                kIcon.transform.localPosition = new Vector3(0f, 0f, -5f);
                kIcon.transform.localScale = new Vector3(0.926f, 0.926f, 1f);
                m_kRecycleOutPuts.Add(kIcon);
            }
        }

        for (int i = 0; i < m_kRecycleOutPuts.Count; i++)
        {
            // An icon is shown only when its summed cost is above zero. With nothing selected both
            // icons are hidden; with arrCost = [30,0] only the first is shown.
            bool bShow = (i < kOutPuts.Count) && (arrCost[i] > 0);
            m_kRecycleOutPuts[i].gameObject.SetActive(bShow);

            if (bShow)
            {
                m_kRecycleOutPuts[i].SetResData(kOutPuts[i]);
            }
        }
    }    

    private void ShowRuneSuits(List<int> kList)
    {
        if (m_kUIRuneSuits == null)
        {
            // The suits panel is loaded and placed under the troop panel only on first use. Later
            // calls just replace its data.
            m_kUIRuneSuits = ResourceMgr.LoadUIResources("UI/UI_Rune_Suits_Prefab").GetComponent<UIRuneSuits>();
            m_kUIRuneSuits.gameObject.transform.parent = m_kPanelTroop.transform;
            m_kUIRuneSuits.transform.localScale = new Vector3(1f, 1f, 1f);
            m_kUIRuneSuits.transform.localPosition = new Vector3(306f+258f, 212f-246.5f, 0f);

            m_kUIRuneSuits.gameObject.SetActive(true);
        }
        m_kUIRuneSuits.SetData(kList, true);
    }

    //详细tip
    public void ShowRuneTip(int guid, bool bTip=false )
    {
        // Unknown guids return before any tip is created or changed.
        RuneInfo rune=Singleton<SYSRuneSystem>.Instance().GetOneRune(guid);
        if(rune==null)
        {
            return;
        }
        if (m_kUIRuneDetail.Count == 0)
        {
            //主tip
            UIRuneTip kRuneTip = SYSRuneSystem.GetUIRuneTip(false);
            kRuneTip.gameObject.transform.parent = m_kAnchor.transform;
            kRuneTip.transform.localScale = new Vector3(1f, 1f, 1f);
            m_kUIRuneDetail.Add(kRuneTip);

            //副Tip
            UIRuneTip kRuneTipAux = SYSRuneSystem.GetUIRuneTip(false);
            kRuneTipAux.gameObject.transform.parent = m_kAnchor.transform;
            kRuneTipAux.transform.localScale = new Vector3(1f, 1f, 1f);
            kRuneTipAux.transform.localPosition = new Vector3(360f, 0f, -20f);
            m_kUIRuneDetail.Add(kRuneTipAux);
        }

        //condition
        int nTroopPos = Singleton<SYSRuneSystem>.Instance().GetRuneTroopPos(guid, true);

        // Tip mode (used from the Recycle view) shows only the main tip at x = 110 with the
        // comparison tip hidden, and returns before any troop lookup.
        if (bTip)
        {
            m_kUIRuneDetail[1].gameObject.SetActive(false);
            m_kUIRuneDetail[0].transform.localPosition = new Vector3(110f, 0f, -20f);
            m_kUIRuneDetail[0].gameObject.SetActive(true);
            m_kUIRuneDetail[0].SetData(rune, true);
            ResourceMgr.ReplayAnimation(m_kUIRuneDetail[0].gameObject);
            return;
        }
        else
        {
            
            float fLocalPositionx = 0f;
            bool isInTroop = false;
            RuneTroopInfo kTroopInfo = Singleton<SYSRuneSystem>.Instance().GetRuneTroopInfo(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
            if (kTroopInfo == null)
            {
                return;
            }
            Dictionary<int, RuneInfo> kRuneInfoPos = kTroopInfo.GetRuneInfoPosDic();

            // The position sets the tip x: -1 gives 110, 1 to 3 give 350, 4 to 6 give 100, and any
            // other value keeps 0. Only for -1 is a comparison made against the current plan's
            // rune in the same Pos.
            switch (nTroopPos)
            {
                    //区分背包内外
                case -1:
                    {
                        fLocalPositionx = 110f;
                        isInTroop = true && kRuneInfoPos.ContainsKey(rune.Pos);
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        fLocalPositionx = 350f;
                    }
                    break;
                case 4:
                case 5:
                case 6:
                    {
                        fLocalPositionx = 100f;
                    }
                    break;
            }
            
        
            
            m_kUIRuneDetail[0].transform.localPosition = new Vector3(fLocalPositionx, 0f, -20f);
            m_kUIRuneDetail[0].gameObject.SetActive(true);
            m_kUIRuneDetail[0].SetData(rune, bTip);
            
            ResourceMgr.ReplayAnimation(m_kUIRuneDetail[0].gameObject);
            // -1 gets button mode 0 plus the comparison flag; every other position gets mode 1
            // with no comparison.
            switch (nTroopPos)
            {
                case -1:
                    {
                        m_kUIRuneDetail[0].updateBtns(0, isInTroop);
                    }
                    break;
                default:
                    {
                        m_kUIRuneDetail[0].updateBtns(1, false);
                    }
                    break;
            }
            // The comparison tip shows the rune that the current plan has at the selected rune's
            // Pos, at its fixed offset of x = 360.
            m_kUIRuneDetail[1].gameObject.SetActive(isInTroop);
            if (isInTroop)
            {
                m_kUIRuneDetail[1].SetData(kRuneInfoPos[rune.Pos], true);
                ResourceMgr.ReplayAnimation(m_kUIRuneDetail[1].gameObject);
            }

        }
    }

    private void HideRuneTip()
    {
        // Does nothing before the first ShowRuneTip, because the list is empty until then.
        for (int i = 0; i < m_kUIRuneDetail.Count; ++i)
        {
            m_kUIRuneDetail[i].gameObject.SetActive(false);
        }
    }


    private void OnRightViewChange(GameObject kGo)
    {
        if (kGo == null)
        {
            return;
        }

        // Leaving Recycle, and also re-clicking it, drops the multi-selection and schedules a
        // rebuild. The Recycle-only lock filter is then removed from the chain.
        if (m_nRightViewIndex == (int)ERuneRightViewType.Recycle)
        {
            ClearAllSelected();
            m_bFilterDirty = true;
        }
        HideRuneTip();
        // The chosen button's background is white and the rest are grey. A GameObject not found
        // among the buttons leaves m_nRightViewIndex unchanged.
        for (int i = 0; i < m_kRightBtns.Length; ++i)
        {
            if ( i < m_kRightBtnBg.Length)
                m_kRightBtnBg[i].color = (kGo != m_kRightBtns[i]) ? Color.grey : Color.white;
            if(kGo == m_kRightBtns[i])
            {
                m_nRightViewIndex = i;
            }
        }

        m_kPanelTroop.SetActive( m_nRightViewIndex == (int)ERuneRightViewType.Troop);
        m_kRecycle.SetActive(m_nRightViewIndex == (int)ERuneRightViewType.Recycle);
        m_kCheckAll.SetActive(m_nRightViewIndex == (int)ERuneRightViewType.Recycle);

        // The smriti panel is created lazily in the Smriti case below, so it may not exist yet the
        // first time this runs.
        if (m_kPanelSmriti!= null)
        {
            m_kPanelSmriti.gameObject.SetActive(m_nRightViewIndex == (int)ERuneRightViewType.Smriti);
        }
        switch (m_nRightViewIndex)
        {
            case (int)ERuneRightViewType.Troop:
                {
                    ClearSmritiFilterList();
                    ShowTroopView();
                    //总表刷新
                    m_bFilterDirty = true;
                }
                break;
            case (int)ERuneRightViewType.Recycle:
                {
                    ClearSmritiFilterList();
                    //过滤一遍
                    m_bFilterDirty = true;
                    // The recycle panel is redrawn immediately from the current (now cleared)
                    // selection. The rebuild scheduled by m_bFilterDirty follows on the next
                    // Update.
                    ShowRecycleView();
                    m_bFilterDirty = true;
                }
                break;
            case (int)ERuneRightViewType.Smriti:
                {
                    ClearSmritiFilterList();
                    if (m_kPanelSmriti == null)
                    {
                        // Created under the main panel and given a reference to this screen. This
                        // lets it call the public filter setters here.
                        m_kPanelSmriti = Singleton<UIManager>.Instance().GetRuneSmritiPanel(m_kPanelMain);
                        m_kPanelSmriti.SetMainPanel(this.gameObject.GetComponent<UIRuneMain>());
                        m_kPanelSmriti.transform.localPosition = new Vector3(m_kPanelSmriti.transform.localPosition.x, m_kPanelSmriti.transform.localPosition.y, -10);
                    }                    
                    m_kPanelSmriti.gameObject.SetActive(true);
                    m_kPanelSmriti.SetRune(0, ERuneSelectType.ERST_Target);
                    m_bFilterDirty = true;
                }
                break;
        }
        //点选择按钮模式
        m_kUIDragPanel.selectType = (m_nRightViewIndex == (int)ERuneRightViewType.Recycle) ? UT_UIDragPanel.SelectType.Multi : UT_UIDragPanel.SelectType.Single;
    }

    private void OnChangeTroop(GameObject kGo)
    {
        HideRuneTip();
        // The change-troop screen is reparented under this screen's anchor. The resulting plan
        // change is picked up by Update through the plan dirty counter.
        GameObject kUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_ChangeTroop);
        kUI.transform.parent = m_kAnchor.transform;
        kUI.transform.localPosition = new Vector3(0f, 0f, -36f);
        kUI.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    private void OnChangeType(GameObject kGo)
    {
        // Toggles between the attribute block and the suit block, so exactly one of the two ends
        // up active.
        bool bShowAttrs = m_kObjTroopAttrs.activeSelf;
        m_kObjTroopAttrs.SetActive(!bShowAttrs);
        m_kObjTroopSuits.SetActive(bShowAttrs);        
    }

    private void OnCheckAll(GameObject kGo)
    {
        // With an empty list there is nothing to select, so select-all stays off.
        if (m_kUIDragPanel.GetData().Count == 0)
            return;

        if (!m_bSelectAll)
        {
            m_kUIDragPanel.SelecteAll();
            m_bSelectAll = true;
        }
        else
        {
            ClearAllSelected();
        }

        ShowRecycleView();
    }

    private void ClearAllSelected()
    {
        m_kUIDragPanel.ClearSelected();
        m_bSelectAll = false;
    }

    private void OnRecycleCancel(GameObject kGo)
    {
    }
    /// <summary>
    /// The tip is hidden even when nothing is selected and the method returns early.
    /// </summary>
    private void OnRecycleConfirm(GameObject kGo)
    {
        HideRuneTip();
        if (GetSelectedRune().Count == 0)
        {
            return;
        }

        bool bShowConfirmAsk = false;
        foreach (RuneInfo rune in GetSelectedRune())
        {
            // Any selected rune with quality above 3 requires confirmation first. Otherwise the
            // decompose request is sent straight away.
            if (rune.Quality > 3)
            {
                bShowConfirmAsk = true;
            }
        }

        if (bShowConfirmAsk)
        {
            GameObject kAskPanel = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Rune_Recycle_Tip03);
            kAskPanel.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDoRecycle;
            kAskPanel.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else
        {
            OnDoRecycle();
        }
    }

    private void OnDoRecycle()
    {
        List<int> kGuids = new List<int>();

        foreach (RuneInfo rune in GetSelectedRune())
        {
            kGuids.Add(rune.Guid);
        }

        // The request uses the selected guids. The list and recycle view update only when the rune
        // asset dirty flag changes and Update sees it.
        Singleton<SYSRuneSystem>.Instance().OnReqDecompose(kGuids);
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

     private void OnShowRuneLevel(GameObject kGo)
    {
        Singleton<SYSRuneLevel>.Instance().SetLastEnterUI( 133 );
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_RuneLevel, 0, 0);
    }

    /// <summary>
    /// Casts each selected item to UIRuneIconData, which holds as long as RefreshUI is the only
    /// source of panel data.
    /// </summary>
    private List<RuneInfo> GetSelectedRune()
    {
        List<RuneInfo> kList = new List<RuneInfo>();
        UIRuneIcon.UIRuneIconData kItem = null;

        foreach (object o in m_kUIDragPanel.GetSelected())
        {
            kItem = o as UIRuneIcon.UIRuneIconData;
            kList.Add(kItem.rune);
        }

        return kList;
    }

    private void OnDestroy()
    {
        MessageHelper.RemoveListener<int, bool>(MessageName.MN_Rune_ShowTip, ShowRuneTip);
        MessageHelper.RemoveListener(MessageName.MN_Rune_HideTip, HideRuneTip);
    }

    /// <summary>
    /// The values double as indices into m_kRightBtns and m_kRightBtnBg. Count sizes those arrays.
    /// </summary>
    private enum ERuneRightViewType
    {
        Troop,
        Recycle,
        Smriti,
        Count,
    }

    private void OnHelp(GameObject kGo)
    {
        HideRuneTip();
        // The help screen is pushed one unit forward on z, and only when ShowUI returned an
        // object.
        GameObject help = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 64);
        if (help != null)
        {
            help.transform.localPosition += new Vector3(0, 0, -1);
        }
    }
}
