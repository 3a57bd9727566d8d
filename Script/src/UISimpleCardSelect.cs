/*
 * A Unity panel lists card table ids in a drag panel, lets the player select one or several, and
 * reports the chosen ids through events when OK or Cancel is pressed. Awake prepares the comparers
 * and the big-card preview, and Start hooks the buttons; the caller then passes the list through
 * SetParams. SetParams and a sort change both route through UpdateUI, which rebuilds the list,
 * refreshes the labels and reapplies any pending selections, in that order. Closing plays the
 * panel animation backwards and destroys the object after a short delay, and OnDestroy undoes the
 * camera count added in Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Wraps a card id together with the selection target type so each drag-panel entry carries both;
/// the optional empty entry uses INVALID_CARD_GUID.
/// </summary>
public class SimpleCardSelectItemInfo
{
    public SimpleCardSelectItemInfo(int guid, ESimpleCardSelectTargetType type)
    {
        GUID = guid;
        SelectType = type;
    }

    public int GUID { get; private set; }
    public ESimpleCardSelectTargetType SelectType { get; private set; }
}

public class UISimpleCardSelect : MonoBehaviour
{
    const int LOAD_RANGE = 8;

    private ESelectSortType m_eSortType = ESelectSortType.SST_None;
    private List<int> m_kSelectedList = new List<int>();
    /// <summary>
    /// Filled in Awake with quality large-first, then country and military type small-first, in the
    /// same index order as the sort buttons.
    /// </summary>
    private ICardComparer[] m_kComparerList = new ICardComparer[3];
    private string m_strFullMsg = string.Empty;

    public UT_UIDragPanel m_kUIDragPanel;
    /// <summary>
    /// Index 0, 1 and 2 stand for quality, country and military type, both here in
    /// OnComparerTypeChange and for m_kSortLabel in UpdateInfo.
    /// </summary>
    public GameObject[] m_kSortType = new GameObject[3];
    public UILabel[] m_kSortLabel = new UILabel[3];

    private bool m_bDirty = false;
    private List<int> m_lCardGuids;
    private ESelectMode m_eSelectMode;
    private bool m_bContainEmpty;
    private bool m_bContainToolCard;

    public GameObject m_kBigCardPanel;
    private UIPlayerCard m_kUIPlayerCard;

    public GameObject m_kSelectSortType;
    public UILabel m_kSelectSortTypeLbl;
    public GameObject m_kSelectSortGroup;

    public GameObject m_kBtnOk;
    public GameObject m_kBtnCancel;

    public GameObject m_kObjAnimation;

    private string m_defaultPrompt;
    public UILabel m_kSelectPrompt;

    /// <summary>
    /// A value of 0 disables the full-selection notice in OnDragItemSelect; only a positive value
    /// acts as a limit.
    /// </summary>
    private int m_nMaxCount;
    public GameObject m_kTexBg;
    private ESimpleCardSelectTargetType m_eTargetType;

    public event OnListItemSelect m_eventOnCardSelect;
    public event OnListItemSelectCancel m_eventOnCardSelectCancel;

    private void Awake()
    {
        InitComparer();

        InitBigCard();
    }

    public int GetMaxCount()
    {
        return m_nMaxCount;
    }

    public string GetFullMsg()
    {
        return m_strFullMsg;
    }

    private void InitComparer()
    {
        CardQualityComparer comparer1 = new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT);
        CardCountryComparer comparer2 = new CardCountryComparer(CardCountryComparer.COUNTRY_SORT_TYPE.CST_SML_IN_FRONT);
        CardMilitypeComparer comparer3 = new CardMilitypeComparer(CardMilitypeComparer.MILITYPE_SORT_TYPE.MST_SML_IN_FRONT);
        m_kComparerList[0] = comparer1;
        m_kComparerList[1] = comparer2;
        m_kComparerList[2] = comparer3;
    }

    private void InitBigCard()
    {
        m_kUIPlayerCard = UICardFactory.GetUIPlayerCard();
        UIManager.AddChild(m_kBigCardPanel, m_kUIPlayerCard.gameObject);
        m_kUIPlayerCard.gameObject.transform.localPosition = new Vector3(-235, 0, -100);
        m_kUIPlayerCard.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }

    private void Start()
    {
        // The camera count is only raised on the screen-fade layer, and OnDestroy lowers it under
        // the same check so the two stay balanced.
        if (gameObject.layer == (int)UI_LAYER_TYPE.ULT_SCREEN_FADE)
        {
            Singleton<UICameraManager>.Instance().AddCount();
        }

        UIListen();
        SYSInfoSystem.Instance().AdjustBackgroundImage(m_kTexBg);
    }

    private void UIListen()
    {
        UIEventListener.Get(m_kSelectSortType).onClick += OnSelectSortType;
        // Assumes exactly three sort buttons, matching the fixed array sizes.
        for (int i = 0; i < 3; i++)
        {
            UIEventListener.Get(m_kSortType[i]).onClick += OnComparerTypeChange;
        }
        UIEventListener.Get(m_kBtnOk).onClick += OnBtnOK;
        UIEventListener.Get(m_kBtnCancel).onClick += OnBtnCancel;
    }

    private void OnSelectSortType(GameObject kGo)
    {
        bool bShow = m_kSelectSortGroup.activeSelf;
        m_kSelectSortGroup.SetActive(!bShow);
    }

    private void OnComparerTypeChange(GameObject kGo)
    {
        // Stays -1 when the click came from an object outside m_kSortType, and that click is then
        // ignored.
        int iNewSortType = -1;
        for (int i = 0; i < 3; i++)
        {
            if (m_kSortType[i] == kGo)
            {
                iNewSortType = i;
            }
        }
        if (iNewSortType == -1) { return; }

        ESelectSortType eSortType = ESelectSortType.SST_None;
        if (iNewSortType == 0)
        {
            eSortType = ESelectSortType.SST_Quality;
        }
        else if (iNewSortType == 1)
        {
            eSortType = ESelectSortType.SST_Country;
        }
        else if (iNewSortType == 2)
        {
            eSortType = ESelectSortType.SST_Militype;
        }

        m_kSelectSortGroup.SetActive(false);
        // Picking the already active type only hides the group and skips the list rebuild.
        if (m_eSortType == eSortType) { return; }
        m_eSortType = eSortType;
        m_bDirty = true;
        UpdateUI();
    }

    private void OnReturn()
    {
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// Entries may be wrapped items or plain ints and both become ids; with nothing selected a
    /// notice is shown and the panel stays open.
    /// </summary>
    private void OnBtnOK(GameObject kGO)
    {
        List<int> selectList = new List<int>();
        foreach (object data in m_kUIDragPanel.GetSelected())
        {
            SimpleCardSelectItemInfo itemInfo = data as SimpleCardSelectItemInfo;
            if (null != itemInfo)
            {
                selectList.Add(itemInfo.GUID);
            }
            else
            {
                selectList.Add((int)data);
            }
        }
        if (selectList.Count <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.PleaseSelectCardFirst);
            return;
        }
        if (m_eventOnCardSelect != null)
        {
            m_eventOnCardSelect(selectList);
        }

        CloseUI();
    }

    /// <summary>
    /// Unlike OK, the cancel event fires even with an empty selection, and the panel always closes.
    /// </summary>
    private void OnBtnCancel(GameObject kGO)
    {
        List<int> selectList = new List<int>();
        foreach (object data in m_kUIDragPanel.GetSelected())
        {
            SimpleCardSelectItemInfo itemInfo = data as SimpleCardSelectItemInfo;
            if (null != itemInfo)
            {
                selectList.Add(itemInfo.GUID);
            }
            else
            {
                selectList.Add((int)data);
            }
        }

        if (m_eventOnCardSelectCancel != null)
        {
            m_eventOnCardSelectCancel(selectList);
        }

        CloseUI();
    }

    void CloseUI()
    {
        // Invoke looks up OnClose by name, so renaming it breaks closing; the 0.4 s delay leaves
        // time for the reversed animation.
        Invoke("OnClose", 0.4f);
        m_kUIPlayerCard.gameObject.SetActive(false);
        ResourceMgr.ReplayAnimatioinBackwards(m_kObjAnimation, 1, false);
    }

    void OnClose()
    {
        GameObject.Destroy(this.gameObject);
    }

    private void UpdateUI()
    {
        RefreshData();
        UpdateInfo();
        UpdateSelectedCard();
    }

    private void RefreshData()
    {
        // SetParams and a sort-type change set the dirty flag.
        if (!m_bDirty) { return; }
        m_bDirty = false;

        List<object> arrData = new List<object>();
        if (m_bContainEmpty)
        {
            // The empty entry goes in before the card ids are added, so it stays at the top
            // whatever sort is chosen.
            arrData.Insert(0, new SimpleCardSelectItemInfo(SanguoDef.INVALID_CARD_GUID, m_eTargetType));
        }
        // The entries are card table ids, not owned cards, so the picked sort reads their table
        // rows in the directions of m_kComparerList. Ties keep the caller's order.
        List<int> lCardIds = m_lCardGuids;
        if (m_eSortType != ESelectSortType.SST_None)
        {
            lCardIds = m_lCardGuids.OrderBy(nId =>
            {
                CSVCard.Item kItem = CSVCard.Instance().GetItem(nId);
                if (kItem == null) { return 0; }
                // Quality is negated to put high values first: quality 5 gives key -5 and sorts
                // before quality 3 with key -3. A missing row gets key 0, which places it after
                // positive qualities but before positive country or type values.
                if (m_eSortType == ESelectSortType.SST_Quality) { return -kItem.nQuality; }
                return m_eSortType == ESelectSortType.SST_Country ? kItem.nCountry : kItem.nMiliType;
            }).ToList();
        }
        for (int i = 0; i < lCardIds.Count; i++)
        {
            int csvId = lCardIds[i];
            SimpleCardSelectItemInfo itemInfo = new SimpleCardSelectItemInfo(csvId, m_eTargetType);
            arrData.Add(itemInfo);
        }

        m_kUIDragPanel.SetData(arrData, false);
    }

    private void UpdateInfo()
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
            // Shows the current selection count against the maximum when no caller prompt was
            // given.
            m_kSelectPrompt.text = string.Format(ConstString.FilterDescFormat2,
                m_kUIDragPanel.GetSelected().Count, m_nMaxCount);
        }
        else
        {
            m_kSelectPrompt.text = m_defaultPrompt;
        }
    }

    /// <summary>
    /// Keeps the caller's list as given; sorting builds a new list with ToList, so the caller's
    /// order is not changed. A mode other than Multi or Single leaves the panel's select type as it
    /// was.
    /// </summary>
    public void SetParams(List<int> lCardGuids, ESelectMode eSelectMode, ESimpleCardSelectTargetType targetType, bool bContainEmpty = false,
        string defaultPrompt = null, bool bContainToolCard = false)
    {
        m_lCardGuids = lCardGuids;
        m_eSelectMode = eSelectMode;
        m_eTargetType = targetType;

        m_bContainEmpty = bContainEmpty;
        m_defaultPrompt = defaultPrompt;
        m_bContainToolCard = bContainToolCard;

        m_bDirty = true;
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
    /// For each pending id, walks the panel data counting positions and selects every position
    /// holding that id; the list is cleared so each request is applied once.
    /// </summary>
    private void UpdateSelectedCard()
    {
        if (m_kSelectedList.Count == 0)
        {
            return;
        }

        for (int j = 0; j < m_kSelectedList.Count; j++)
        {
            int selectguid = 0;
            foreach (int card in m_kUIDragPanel.GetData())
            {
                if (card == m_kSelectedList[j])
                {
                    m_kUIDragPanel.SetSelected(selectguid, true);
                }
                selectguid++;
            }
        }
        m_kSelectedList.Clear();
    }

    private void OnDestroy()
    {
        if (gameObject.layer == (int)UI_LAYER_TYPE.ULT_SCREEN_FADE)
        {
            Singleton<UICameraManager>.Instance().SubCount();
        }

        // Called on every destroy, whichever button or path closed the panel.
        Singleton<UIManager>.Instance().OnCloseSelectCardUI();
    }

    public void OnCardChange(int nGuid)
    {
        // An invalid id hides the preview card, and any other id loads that card in the big
        // display and shows it.
        if (nGuid == SYSCardSystem.INVALID_GUID)
        {
            m_kUIPlayerCard.gameObject.SetActive(false);
        }
        else
        {
            m_kUIPlayerCard.SetCardGuid(nGuid, null, EBigCardDisplayType.DT_Big);
            m_kUIPlayerCard.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The payload is a two-element array of id and action; with wrapped entries the action comes
    /// from the second item's GUID.
    /// </summary>
    private void OnDragItemSelect(object o)
    {
        object[] os = o as object[];
        if (os == null || os.Length < 2)
        {
            return;
        }

        // 兼容SimpleCardSelectItemInfo和int
        SimpleCardSelectItemInfo itemInfo1 = os[0] as SimpleCardSelectItemInfo;
        int guid = 0;
        SelectAction eAction = SelectAction.None;
        if (null != itemInfo1)
        {
            guid = itemInfo1.GUID;
            SimpleCardSelectItemInfo itemInfo2 = os[1] as SimpleCardSelectItemInfo;
            if (null != itemInfo2)
            {
                eAction = (SelectAction)itemInfo2.GUID;
            }
        }
        else
        {
            guid = (int)os[0];
            eAction = (SelectAction)((int)os[1]);
        }

        // The count is read when the event arrives, so with a maximum of 3 and three already
        // selected, another Select shows the full message instead of previewing the card.
        int iSelectCount = m_kUIDragPanel.GetSelected().Count;
        if (eAction == SelectAction.Select && m_nMaxCount > 0 && iSelectCount == m_nMaxCount)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(m_strFullMsg);
        }
        else if (eAction == SelectAction.Select)
        {
            OnCardChange(guid);
        }
        if (m_defaultPrompt == null)
        {
            m_kSelectPrompt.text = string.Format(ConstString.FilterDescFormat2, iSelectCount, m_nMaxCount);
        }
    }

    /// <summary>
    /// Step 2 selects panel position 1, which is the first card when the empty entry sits at
    /// position 0; step 3 confirms exactly as the OK button would, and other steps do nothing.
    /// </summary>
    public void GuideBuduiSelect(int step)
    {
        switch (step)
        {
            case 2:
                m_kUIDragPanel.SetSelected(1, true);
                break;
            case 3:
                OnBtnOK(null);
                break;
        }
    }
}
