/*
 * Runs a card-picking dialog. A caller configures it through one of the SetParams overloads, which
 * store the generator, select mode, sort type and limits, mark the list dirty and call UpdateUI.
 * UpdateUI rebuilds the drag panel's rows through RefreshData, then refreshes the sort label and
 * the prompt, then reselects any preset guids. Rows are either boxed int guids or UICardData
 * objects, and each method here that reads the panel handles both shapes. OK and Cancel collect
 * the selected guids, pass them to the matching delegate, and close the dialog with a reversed
 * animation; the object is destroyed 0.4 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

/// <summary>
/// Receives the guids chosen when OK is pressed; the list can be empty, because OnBtnOK still calls
/// it after showing the notice.
/// </summary>
public delegate void OnListItemSelect(List<int> selectedList);
public delegate void OnDragSelectCheckConfirm(List<int> selectedList);
public delegate void OnListItemSelectCancel(List<int> selectedList);

public class UICardSelect : MonoBehaviour
{
    private const int LOAD_RANGE = 8;

    public UT_UIDragPanel m_kUIDragPanel;

    /// <summary>
    /// Set by both SetParams overloads and by a sort change; RefreshData clears it and rebuilds
    /// only while it is set, so UpdateUI can run again without regenerating the list.
    /// </summary>
    bool m_bDirty;
    CardListGenerator m_kGenerator;
    ESelectMode m_eSelectMode;
    ESelectSortType m_eSortType = ESelectSortType.SST_None;
    bool m_bContainEmpty;
    bool m_bContainToolCard;        //是否显示道具卡
    /// <summary>
    /// Guids to preselect. Only the second SetParams overload fills it, and it keeps the caller's
    /// list object itself; UpdateSelectedCard empties that list after applying it.
    /// </summary>
    List<int> m_kSelectedList = new List<int>();

    /// <summary>
    /// Filled in Awake in the order quality, country, militype; RefreshData picks a slot by the
    /// sort type's integer value.
    /// </summary>
    ICardComparer[] m_kComparerList = new ICardComparer[3];

    public GameObject m_kBigCardPanel;
    UIPlayerCard m_kUIPlayerCard;

    public OnListItemSelect m_eventOnCardSelect;
    public OnListItemSelectCancel m_eventOnCardSelectCancel;

    public GameObject[] m_kSortType = new GameObject[3];
    public UILabel[] m_kSortLabel = new UILabel[3];

    public GameObject m_kSelectSortType;
    public UILabel m_kSelectSortTypeLbl;
    public GameObject m_kSelectSortGroup;

    public GameObject m_kBtnOk;
    public GameObject m_kBtnCancel;
    public GameObject m_kObjAnimation;

    string m_defaultPrompt;

    public UILabel m_kSelectPrompt;

    /// <summary>
    /// Selection cap and the notice shown at the cap. Only the second SetParams overload sets them,
    /// so with the first overload the cap stays 0 and the full notice is never shown.
    /// </summary>
    string m_strFullMsg = string.Empty;
    int m_nMaxCount = 0;
    public GameObject m_kTexBg;

    public int GetMaxCount()
    {
        return m_nMaxCount;
    }

    public string GetFullMsg()
    {
        return m_strFullMsg;
    }

    /// <summary>
    /// Both steps run before any SetParams call, because SetParams rebuilds at once and RefreshData
    /// indexes m_kComparerList.
    /// </summary>
    void Awake()
    {
        InitComparer();
        InitBigCard();
    }

    void InitComparer()
    {
        CardQualityComparer kQualityComparer = new CardQualityComparer(
                CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT);
        CardCountryComparer kCountryComparer = new CardCountryComparer(
            CardCountryComparer.COUNTRY_SORT_TYPE.CST_SML_IN_FRONT);

        CardMilitypeComparer kMilitypeComparer = new CardMilitypeComparer(
            CardMilitypeComparer.MILITYPE_SORT_TYPE.MST_SML_IN_FRONT);

        m_kComparerList[0] = kQualityComparer;
        m_kComparerList[1] = kCountryComparer;
        m_kComparerList[2] = kMilitypeComparer;
    }

    void InitBigCard()
    {
        m_kUIPlayerCard = UICardFactory.GetUIPlayerCard();

        UIManager.AddChild(m_kBigCardPanel, m_kUIPlayerCard.gameObject);
        
        // Places the preview card at a fixed local offset inside m_kBigCardPanel. Its visibility
        // is then driven by OnCardChange and CloseUI.
        m_kUIPlayerCard.gameObject.transform.localPosition = new Vector3(-235, 0, -100);
        m_kUIPlayerCard.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    void Start()
    {
        // Objects on layer 17 raise the UI camera manager's count here and lower it in OnDestroy;
        // the two checks must stay paired so the count balances.
        if (gameObject.layer == 17)
        {
            Singleton<UICameraManager>.Instance().AddCount();
        }
        UIListen();
        SYSInfoSystem.Instance().AdjustBackgroundImage(m_kTexBg);
    }

    void UIListen()
    {
        UIEventListener.Get(m_kSelectSortType).onClick += OnSelectSortType;

        for (int i = 0; i < 3; i++)
            UIEventListener.Get(m_kSortType[i]).onClick += new UIEventListener.VoidDelegate(OnComparerTypeChange);

        UIEventListener.Get(m_kBtnOk).onClick += OnBtnOK;
        UIEventListener.Get(m_kBtnCancel).onClick += OnBtnCancel;
    }

    void OnSelectSortType(GameObject kGo)
    {
        bool bIsActive = m_kSelectSortGroup.activeSelf;
        m_kSelectSortGroup.SetActive(!bIsActive);
    }

    /// <summary>
    /// Maps the clicked button's position in m_kSortType to a sort type: 0 is quality, 1 is
    /// country, 2 is militype. An unknown object is ignored.
    /// </summary>
    void OnComparerTypeChange(GameObject kGo)
    {
        int nIndex = -1;

        for (int i = 0; i < 3; i++)
        {              
            if(m_kSortType[i] == kGo)
            {
                nIndex = i;
            }
        }

        if (nIndex == -1)
        {
            return;
        }

        ESelectSortType eType = ESelectSortType.SST_None;

        if (nIndex == 0)
        {
            eType = ESelectSortType.SST_Quality;
        } 
        else if (nIndex == 1)
        {
            eType = ESelectSortType.SST_Country;
        }
        else if (nIndex == 2)
        {
            eType = ESelectSortType.SST_Militype;
        }

        m_kSelectSortGroup.SetActive(false);

        // Picking the current sort type again only closes the popup; only a real change marks the
        // list dirty and rebuilds it.
        if (m_eSortType == eType)
            return;

        m_eSortType = eType;
        m_bDirty = true;

        UpdateUI();
    }

	void OnReturn()
	{
		Destroy(gameObject);  
	}

    /// <summary>
    /// Each selected row yields its guid, read from UICardData or unboxed from an int. With an
    /// empty selection the notice appears, but the callback still gets the empty list and the
    /// dialog still closes.
    /// </summary>
    void OnBtnOK(GameObject kGO)
    {
        List<int> selectedList = new List<int>();
        foreach (var selected in m_kUIDragPanel.GetSelected())
        {
            UICardData card = selected as UICardData;
            if (card != null)
            {
                selectedList.Add(card.guid);
            }
            else
            {
                selectedList.Add((int)selected);
            }
        }

        if (selectedList.Count <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.PleaseSelectCardFirst);
        }

        if (m_eventOnCardSelect != null)
        {
            m_eventOnCardSelect(selectedList);
        }

        CloseUI();
    }

    /// <summary>
    /// Collects the selection the same way as OnBtnOK and passes it to the cancel callback, so a
    /// cancelling caller can still see what was picked.
    /// </summary>
    void OnBtnCancel(GameObject kGO)
    {
        List<int> selectedList = new List<int>();
        foreach (var selected in m_kUIDragPanel.GetSelected())
        {
            UICardData card = selected as UICardData;
            if (card != null)
            {
                selectedList.Add(card.guid);
            }
            else
            {
                selectedList.Add((int)selected);
            }
        }

        if (m_eventOnCardSelectCancel != null)
        {
            m_eventOnCardSelectCancel(selectedList);
        }

        CloseUI();
    }

    /// <summary>
    /// OnClose is invoked by method name after 0.4 s, while the animation plays backwards, so
    /// renaming OnClose would stop the object from being destroyed.
    /// </summary>
    void CloseUI()
    {
        this.Invoke("OnClose", 0.4f);
        m_kUIPlayerCard.gameObject.SetActive(false);
        ResourceMgr.ReplayAnimatioinBackwards(m_kObjAnimation, 1, false);
    }

    void OnClose()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// This overload sets no cap and shows the prompt label only when defaultPrompt is given. It
    /// leaves m_nMaxCount, m_strFullMsg and m_kSelectedList as they were.
    /// </summary>
    public void SetParams(CardListGenerator kCardListGenerator, ESelectMode eSelectMode,
        ESelectSortType eDefSortType = ESelectSortType.SST_None, bool bContainEmpty = false, string defaultPrompt = null, bool bContainToolCard = false)
    {
        m_kGenerator = kCardListGenerator;
        m_eSelectMode = eSelectMode;
        m_eSortType = eDefSortType;
        m_bContainEmpty = bContainEmpty;
        m_defaultPrompt = defaultPrompt;
        m_bContainToolCard = bContainToolCard;
        m_bDirty = true;

        // Modes other than SM_Multi and SM_Single leave the panel's select type unchanged.
        if (eSelectMode == ESelectMode.SM_Multi)
        {
            m_kUIDragPanel.selectType = UT_UIDragPanel.SelectType.Multi;
        }
        else if (eSelectMode == ESelectMode.SM_Single)
        {
            m_kUIDragPanel.selectType = UT_UIDragPanel.SelectType.Single;
        }

        m_kSelectPrompt.gameObject.SetActive(defaultPrompt != null);

        UpdateUI();
    }

    /// <summary>
    /// Sets the cap on the panel and stores kOriList as the preselection. The prompt is always
    /// shown, and m_defaultPrompt is left as is, so unless an earlier call set it the prompt shows
    /// the count against the cap.
    /// </summary>
    public void SetParams(CardListGenerator kCardListGenerator, ESelectMode eSelectMode,
        ESelectSortType eDefSortType, int nMaxCount, string strFullMsg, List<int> kOriList, bool bContainEmpty, bool bContainToolCard = false)
    {
        m_kGenerator = kCardListGenerator;
        m_eSelectMode = eSelectMode;
        m_eSortType = eDefSortType;
        m_nMaxCount = nMaxCount;
        m_bContainEmpty = bContainEmpty;
        m_bContainToolCard = bContainToolCard;
        m_strFullMsg = strFullMsg;
        m_kSelectedList = kOriList;
        
        m_bDirty = true;

        m_kUIDragPanel.maxSelect = nMaxCount;

        if (eSelectMode == ESelectMode.SM_Multi)
        {
            m_kUIDragPanel.selectType = UT_UIDragPanel.SelectType.Multi;
        }
        else if (eSelectMode == ESelectMode.SM_Single)
        {
            m_kUIDragPanel.selectType = UT_UIDragPanel.SelectType.Single;
        }

        m_kSelectPrompt.gameObject.SetActive(true);

        UpdateUI();
    }

    /// <summary>
    /// Row payload used when a commander id is set. In OnDragItemSelect a second instance carries
    /// the select action in its guid field.
    /// </summary>
    public class UICardData
    {
        public int commonderid;
        public int guid;
        public ECardAbility eType;
        public EBattleType eBattleType;
        public int nTroopGroupIndex;
        public BuduiFilterType nFilterType;
        public float fFilterValue;
    }

    /// <summary>
    /// The sort label copies the text of the matching sort button. The prompt is either the fixed
    /// default or FilterDescFormat2 filled with the selected count and the cap, for example 2 and
    /// 5.
    /// </summary>
    void UpdateInfo()
    {
        if (m_eSortType == ESelectSortType.SST_Quality)
        {
            m_kSelectSortTypeLbl.text = m_kSortLabel[0].text;
        }
        else if (m_eSortType == ESelectSortType.SST_Country)
        {
            m_kSelectSortTypeLbl.text = m_kSortLabel[1].text;
        }
        else if (m_eSortType == ESelectSortType.SST_Militype)
        {
            m_kSelectSortTypeLbl.text = m_kSortLabel[2].text;
        }
        else if (m_eSortType == ESelectSortType.SST_None)
        {
            m_kSelectSortTypeLbl.text = ConstString.SelectSortMethod;
        }

        if (m_defaultPrompt == null)
        {
            m_kSelectPrompt.text = string.Format(ConstString.FilterDescFormat2, m_kUIDragPanel.GetSelected().Count, m_nMaxCount);
        }
        else
        {
            m_kSelectPrompt.text = m_defaultPrompt;
        }
    }

    /// <summary>
    /// An invalid guid hides the preview instead of loading a card.
    /// </summary>
    public void OnCardChange(int nGuid)
    {
        if (nGuid == SYSCardSystem.INVALID_GUID)
        {
            m_kUIPlayerCard.gameObject.SetActive(false);
            return;
        }

        m_kUIPlayerCard.SetCardGuid(nGuid);
        m_kUIPlayerCard.gameObject.SetActive(true);
    }

    /// <summary>
    /// Expects an object array of at least two elements. Slot 0 is the row (UICardData or a boxed
    /// int guid) and slot 1 is the action (UICardData with the action in guid, or a boxed int). A
    /// UICardData row with a non-UICardData slot 1 leaves the action at None.
    /// </summary>
    void OnDragItemSelect(object o)
    {
        object[] param = o as object[];
        if (param == null || param.Length < 2) return;

        UICardData card = param[0] as UICardData;
        int nGuid = 0;
        SelectAction action = SelectAction.None;

        if(card != null)
        {
            nGuid = card.guid;
            UICardData flag = param[1] as UICardData;
            if(flag != null)
            {
                action = (SelectAction)flag.guid;
            }
        }
        else
        {
            nGuid = (int)param[0];
            action = (SelectAction)(int)param[1];
        }
        
        int nCurSelectCount = m_kUIDragPanel.GetSelected().Count;

        // A Cancel action while the count equals a positive cap shows m_strFullMsg; with a cap of
        // 0 this branch is never taken. Only Select actions update the preview card.
        if (action == SelectAction.Cancel && m_nMaxCount > 0 && nCurSelectCount == m_nMaxCount)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(m_strFullMsg);
        }
        else
        {
            if (action == SelectAction.Select)
                OnCardChange(nGuid);
        }

        if (m_defaultPrompt == null)
        {
            m_kSelectPrompt.text = string.Format(ConstString.FilterDescFormat2, nCurSelectCount, m_nMaxCount);
        }
    }

    /// <summary>
    /// Step 2 selects the row at index 1 and step 3 confirms as if OK were pressed; OnBtnOK ignores
    /// its GameObject argument, so null is accepted. Other steps do nothing.
    /// </summary>
    public void GuideBuduiSelect(int step)
    {
        switch (step)
        {
            case 2:
                {
                    m_kUIDragPanel.SetSelected(1, true);
                }
                break;
            case 3:
                {
                    OnBtnOK(null);
                }
                break;
            default:
                break;
        }
    }

    //--------------------优化针对武将布阵--------------------

    UICardData m_kData = new UICardData();

    /// <summary>
    /// Must be called before SetParams for rows to carry this data, since SetParams rebuilds at
    /// once and RefreshData reads m_kData.
    /// </summary>
    public void SetCommonderId(UICardData data)
    {
        m_kData = data;
    }

    /// <summary>
    /// The list is rebuilt only after SetParams or a sort change marks it dirty. The picked sort
    /// type orders the cards first; the generator's own order breaks ties.
    /// </summary>
    void RefreshData()
    {
        if (!m_bDirty)
            return;
        m_bDirty = false;

        //筛选器
        CardFilterController filterCtrl;
        // Creates a controller on demand so that AddFilterToController below has a target.
        if (m_kGenerator.GetFitlerController() == null)
        {
            filterCtrl = new CardFilterController();
            m_kGenerator.SetFitlerController(filterCtrl);
        }

        //通用筛选器
        if (!m_bContainToolCard)
        {
            CardCommonFilter filterCommon = new CardCommonFilter(CardCommonFilter.COMMON_FILTER_TYPE.CFT_KEEP);
            filterCommon.AddCommon((int)ECardTeamType.ECTT_Item);	//除去道具卡
            m_kGenerator.AddFilterToController(filterCommon);
        }

        List<int> cardList = new List<int>();
        m_kGenerator.Gen(ref cardList);
        if (m_eSortType != ESelectSortType.SST_None)
        {
            CardSorter kSorter = new CardSorter();
            // The sort type's integer value is used directly as the array index, so it must lie in
            // 0 to 2.
            kSorter.AddComparer(m_kComparerList[(int)m_eSortType]);
            kSorter.Sort(ref cardList);
        }

        // The empty slot is inserted after sorting, so it always stays at index 0.
        if (m_bContainEmpty)
            cardList.Insert(0, SanguoDef.INVALID_CARD_GUID);

        //准备数据
        if (SYSBuduiSystem.IsSpecialBattle(m_kData.eBattleType))
        {
            cardList.Clear();
            cardList.Insert(0, SanguoDef.INVALID_CARD_GUID);
            for (int i = 0; i < 5; i++) //需揪出指定位置和带非战斗卡
            {
                sanguoprotocol.WarriorDesc war = SYSBuduiSystem.GetTroopWarrior(i, m_kData.eBattleType, m_kData.nTroopGroupIndex, m_kData.nFilterType, m_kData.fFilterValue);
                if (war == null) continue;
                m_kData.commonderid = war.csvid;
                cardList.Add(war.csvid);
            }
        }
        List<object> cardListObject = new List<object>();
        foreach (int nCardGuid in cardList)
        {
            // Rows are wrapped in UICardData only when a commander id is set, otherwise they stay
            // boxed ints. In special battles each wrapper's commonderid is the row's own csv id,
            // and an INVALID_GUID row gets troop group 0.
            if (m_kData.commonderid != SYSCardSystem.INVALID_GUID)
            {
                UICardData data = new UICardData();
                data.commonderid = !SYSBuduiSystem.IsSpecialBattle(m_kData.eBattleType) ? m_kData.commonderid : nCardGuid;
                data.guid = nCardGuid;
                data.eBattleType = m_kData.eBattleType;
                data.nTroopGroupIndex = nCardGuid == SYSCardSystem.INVALID_GUID ? 0 : m_kData.nTroopGroupIndex;
                data.eType = m_kData.eType;
                cardListObject.Add(data);
            }
            else
            {
                cardListObject.Add(nCardGuid);
            }
        }
        m_kUIDragPanel.SetData(cardListObject, false);
    }

    /// <summary>
    /// RefreshData must come first, because UpdateInfo reads the panel's selected count and
    /// UpdateSelectedCard scans the panel's rows.
    /// </summary>
    void UpdateUI()
    {
        RefreshData();

        UpdateInfo();

        UpdateSelectedCard();
    }

    /// <summary>
    /// For each preset guid, every row is scanned and each matching index is selected. The list is
    /// then emptied, so later UpdateUI calls such as a sort change do not reapply it.
    /// </summary>
    void UpdateSelectedCard()
    {
        if (m_kSelectedList.Count == 0)
            return;

        // 理论上所有卡是没有重复的
        for (int i = 0; i < m_kSelectedList.Count; ++i)
        {
            int selectedIndex = 0;
            
            foreach (object row in m_kUIDragPanel.GetData())
            {
                UICardData rowCard = row as UICardData;
                int nGuid = rowCard != null ? rowCard.guid : (int)row;
                if (nGuid == m_kSelectedList[i])
                {
                    m_kUIDragPanel.SetSelected(selectedIndex, true);
                }
                selectedIndex++;
            }
        }

        m_kSelectedList.Clear();
    }

    /// <summary>
    /// Lowers the camera count raised in Start for layer 17, then tells UIManager the selection
    /// dialog has closed.
    /// </summary>
    void OnDestroy()
    {   
        // 解决卡组选择界面每次创建UI摄影机需要去关闭镜头效果
        if (gameObject.layer == 17)
        {
            Singleton<UICameraManager>.Instance().SubCount();
        }

        Singleton<UIManager>.Instance().OnCloseSelectCardUI();
    }



}
