/*
 * Position and set filter panel for the rune list. Start restores the saved tab and selection from
 * SYSRuneSystem and then goes through OnSelectFilter and OnShowFilter. Position buttons and
 * set-list picks both end in SetFilterParamList, which saves the choice back to SYSRuneSystem and
 * passes it up the hierarchy with SendMessageUpwards. SetFilterRecycleState must fill kRuneList
 * before the set list can show non-zero counts. Position changes can also arrive by message
 * through OnUpdatePos, and position picks are broadcast so suit displays follow them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRuneFilter : MonoBehaviour
{
    private const int Max_Pos_Count = 6;

    public enum ERuneFilterType
    {
        Pos = 0,
        SetType,
        Count,
    }

    public GameObject[] m_kFilters = new GameObject[2];
    public GameObject m_kObjFilter;
    public UILabel m_kLabRuneCount;
    public GameObject[] m_kPosFilters = new GameObject[6];

    public GameObject m_kObjSetTypeFilter;
    public UILabel m_kLabSetType;
    public GameObject m_kBtnSkill;
    public UILabel m_kLabSetContent;

    public GameObject m_kObjPosFilter;

    public UISprite[] m_kFilterSprite = new UISprite[2];
    public UISprite[] m_kFilterSpriteBg = new UISprite[2];

    public GameObject m_kObjSelect; // 选中框

    public GameObject m_kTexSelectPos;//选中框右侧图片

    /// <summary>
    /// Runes counted per set in the set list; it stays empty until SetFilterRecycleState fills it.
    /// </summary>
    List<RuneInfo> kRuneList = new List<RuneInfo>();
    /// <summary>
    /// Zero-based index into m_kPosFilters, or -1 when none has been chosen.
    /// </summary>
    int m_nPosSelectIndex = -1;
    /// <summary>
    /// Holds the chosen set's CSV id, not a position in the list.
    /// </summary>
    int m_nSetTypeSelectIndex = -1;

    // 组件
    public GameObject m_kSetTypeList;
    public UT_UIDragPanel m_kUIDragPanel;
    public SpringPanel m_kSpring;
    public UIRuneSetFilterItem m_kSetTypeItem;
    UIRuneSetFilterItem.UIRuneSetData m_kSetData;
    /// <summary>
    /// Active tab as an ERuneFilterType value; SetFilterParamList also reads it to skip repeated
    /// calls.
    /// </summary>
    int m_nFilterType = 0;
    /// <summary>
    /// Last value sent upward, either a 1-based position or a set id; -1 forces the next
    /// SetFilterParamList call to send.
    /// </summary>
    int m_nFilterSelectIndex = -1;
    /// <summary>
    /// OnUpdatePos sets this so a selection that came by message keeps the open tip; OnSelectPos
    /// clears it after one use.
    /// </summary>
    bool m_bShowTip = false; //是否展示tips
    bool m_bRecycle;
    void Awake()
    {
        // The drag panel clones this item for each set entry, so it is assigned before any SetData
        // call.
        m_kUIDragPanel.m_kCloneItem = m_kSetTypeItem;
        for ( int i = 0; i < m_kFilters.Length; ++i)
        {
            UIEventListener.Get(m_kFilters[i]).onClick += OnSelectFilter;
        }

        for ( int i = 0; i < m_kPosFilters.Length; ++i)
        {
            UIEventListener.Get(m_kPosFilters[i]).onClick += OnSelectPos;
        }

        // Uses = rather than +=, so it replaces any earlier click handler on this button.
        UIEventListener.Get(m_kBtnSkill).onClick = OnShowSetDesc;

        MessageHelper.AddListener<int>(MessageName.MN_RuneFilter_SelectPos, OnUpdatePos);
    }

    void Start()
    {
        // -1 means nothing has been saved, so it falls back to the position tab and its first
        // button; for the set tab the saved index is reset to 0 rather than restored.
        m_nFilterType = Singleton<SYSRuneSystem>.Instance().GetFilterType();
        switch(m_nFilterType)
        {
            case -1:
                {
                    m_nFilterType = 0;
                    m_nPosSelectIndex = 0;
                }
                break;
            case 0:
                {
                    // The saved index is stored zero-based (SetFilterParamList saves nIndex - 1),
                    // so it indexes m_kPosFilters directly.
                    m_nPosSelectIndex = Singleton<SYSRuneSystem>.Instance().GetFilterSelectIndex();
                }
                break;
            case 1:
                {
                    Singleton<SYSRuneSystem>.Instance().SetFilterSelectIndex(0);
                }
                break;
            default:
                break;
        }
        // m_nFilterType indexes m_kFilters directly, so the saved type must be a valid tab index
        // here.
        OnSelectFilter(m_kFilters[m_nFilterType]);
    }

    void OnSelectFilter(GameObject kGo)
    {
        MessageHelper.Broadcast(MessageName.MN_Rune_HideTip);
        for (int i = 0; i < m_kFilters.Length; ++i )
        {
            if (kGo == m_kFilters[i])
            {
                m_kFilterSprite[i].spriteName = "ButtonChoose_Tex";
                m_kFilterSpriteBg[i].spriteName = "Button_Weapon_S01_Tex";
                OnShowFilter(i);
            }
            else
            {
                m_kFilterSprite[i].spriteName = "ButtonNot_Tex";
                m_kFilterSpriteBg[i].spriteName = "Button_Weapon_S02_Tex";
            }
        }
    }

    void OnShowFilter(int nType)
    {
        m_kObjFilter.SetActive(true);
        m_kObjSetTypeFilter.SetActive(false);
        m_kObjPosFilter.SetActive(nType == (int)ERuneFilterType.Pos);
        m_kSetTypeList.SetActive(nType == (int)ERuneFilterType.SetType);

        // The parent clears its current list before the new tab's filter is applied.
        this.SendMessageUpwards("ClearFilterList");

        m_nFilterType = nType;
        // Reset so the SetFilterParamList call below is never skipped as a repeat, even when the
        // same position is picked again after a tab switch.
        m_nFilterSelectIndex = -1;
        switch(nType)
        {
            case (int)ERuneFilterType.Pos:
                {
                    // Reapplies the remembered position, or the first one if none was chosen.
                    OnSelectPos(m_kPosFilters[(m_nPosSelectIndex != -1 ? m_nPosSelectIndex : 0)]);
                }
                break;
            case (int)ERuneFilterType.SetType:
                {
                    ShowSetTypeFilter();
                }
                break;
            default:
                break;
        }
    }

    void OnSelectPos(GameObject kGo)
    {
        bool bShow = false;
        for(int i = 0; i < m_kPosFilters.Length; ++i )
        {
            if ( kGo == m_kPosFilters[i] )
            {
                // Filter params are 1-based: the third button (i = 2) sends 3, and SYSRuneSystem
                // saves 2.
                SetFilterParamList(0, i + 1);
                m_nPosSelectIndex = i;
                bShow = true;
                MessageHelper.Broadcast(MessageName.MN_RuneSuits_SelectPos, i);
                // A click hides any open tip, but a selection pushed by OnUpdatePos leaves it
                // shown.
                if ( !m_bShowTip)
                {
                    MessageHelper.Broadcast(MessageName.MN_Rune_HideTip);
                }
                m_bShowTip = false;
            }
        }
        m_kObjSelect.SetActive(bShow);
        if ( bShow )
        {
            m_kObjSelect.transform.localPosition = kGo.transform.localPosition;
            // PosRotation is indexed by the zero-based position, which turns the marker to match
            // the slot.
            m_kTexSelectPos.transform.localRotation = Quaternion.Euler(SYSRuneSystem.PosRotation[m_nPosSelectIndex]);
        }
    }

    /// <summary>
    /// Called with an object[] holding the picked UIRuneSetData and a SelectAction value; input
    /// with fewer than two entries is ignored.
    /// </summary>
    void OnDragItemSelect(object o)
    {
        object[] kParams = o as object[];
        if (kParams == null || kParams.Length < 2)
            return;
        UIRuneSetFilterItem.UIRuneSetData rune = kParams[0] as UIRuneSetFilterItem.UIRuneSetData;
        SelectAction action = (SelectAction)(int)kParams[1];
        
        if ( rune != null )
        {
            m_kSetData = rune;
            // The set id goes in directly as the filter parameter, so SYSRuneSystem saves id - 1
            // as its index.
            SetFilterParamList(1, rune.csvItem.id);
            m_nSetTypeSelectIndex = rune.csvItem.id;
            m_kLabSetType.text = rune.csvItem.name;
            List<string> kList = Singleton<SYSRuneSystem>.Instance().GetRuneSetEffectDesc(rune.csvItem.id);
            // The skill button appears only when the set has effect text; otherwise a fixed notice
            // is shown in its place.
            if (kList.Count > 0)
            {
                m_kBtnSkill.SetActive(true);
                m_kLabSetContent.text = string.Empty;
            }
            else
            {
                m_kBtnSkill.SetActive(false);
                m_kLabSetContent.text = ConstString.UI_Rune_SetTip05;
            }
            // Swaps the set list for the summary of the chosen set.
            m_kObjSetTypeFilter.SetActive(true);
            m_kSetTypeList.SetActive(false);
        }
    }

    void OnShowSetDesc(GameObject kGo)
    {
        GameObject kTipGo = Singleton<UIManager>.Instance().ShowTip();
        // Returns without filling the tip when no set has been picked yet.
        if ( kTipGo == null || m_kSetData == null)
        {
            return;
        }
        
        UITip kTip = kTipGo.GetComponent<UITip>();
        TipTextData kTipData = new TipTextData();
        kTipData.eType = ETipType.ETT_Text;
        kTipData.strTitle = m_kSetData.csvItem.name;
        kTipData.strContent = Singleton<SYSRuneSystem>.Instance().GetRuneSetDescForTip(m_kSetData.csvItem.id);
        kTip.SetCommonText(kTipData);
    }

    void ShowSetTypeFilter()
    {
        // Builds one entry per row of CSVRuneSet, each carrying how many runes in kRuneList belong
        // to that set.
        List<object> kList = new List<object>();
        foreach( var set in CSVRuneSet.Instance().m_kItems)
        {
            UIRuneSetFilterItem.UIRuneSetData kData = new UIRuneSetFilterItem.UIRuneSetData();
            kData.csvItem = set.Value;
            kData.nCount = GetRuneCountBySetType(kData.csvItem.id);
            kList.Add(kData);
        }
        m_kUIDragPanel.SetData(kList, false);
        // -1 tells listeners that no position is selected while the set tab is showing.
        MessageHelper.Broadcast(MessageName.MN_RuneSuits_SelectPos, -1);
    }

    /// <summary>
    /// Linear count over kRuneList; returns 0 for an empty list or a set id that no rune has.
    /// </summary>
    int GetRuneCountBySetType(int nType)
    {
        int nCount = 0;
        if ( kRuneList.Count == 0 )
        {
            nCount = 0;
        }
        for ( int i = 0; i < kRuneList.Count; ++i )
        {
            if ( kRuneList[i].Set == nType )
            {
                nCount ++;
            }
        }
        return nCount;
    }

    public void SetRuneCount(int nCount)
    {
        // 符文上限
        m_kLabRuneCount.text = nCount + "/" + 200;

    }

    /// <summary>
    /// Rebuilds kRuneList from every rune the system holds, filtered in place by rfc.Run, and adds
    /// a lock filter in recycle mode. The set list is redrawn only when its tab is showing, so its
    /// counts stay current.
    /// </summary>
    public void SetFilterRecycleState(bool flag)
    {
        m_bRecycle = flag;
        List<RuneInfo> list = new List<RuneInfo>();
        list.AddRange(Singleton<SYSRuneSystem>.Instance().GetRuneList().Values);
        RuneFilterControler rfc = new RuneFilterControler();
        rfc.AddFilter(new RuneTroopFilter(new int[] { }), false);
        if (m_bRecycle)
        {
            rfc.AddFilter(new RuneLockFilter(), false);
        }
        rfc.Run(list);
        kRuneList = list;
        if ( m_nFilterType == (int)ERuneFilterType.SetType)
        {
            ShowSetTypeFilter();
        }
    }

    /// <summary>
    /// Skips the call when both the type and the value match the last call. Otherwise it saves the
    /// type and zero-based index to SYSRuneSystem and passes a one-element list upward by method
    /// name, so an ancestor must define SetPosFilterList or SetSetTypeFilterList.
    /// </summary>
    void SetFilterParamList(int nType, int nIndex)
    {
        if ( nType == m_nFilterType && nIndex == m_nFilterSelectIndex )
        {
            return;
        }
        m_nFilterType = nType;
        m_nFilterSelectIndex = nIndex;
        Singleton<SYSRuneSystem>.Instance().SetFilterType(nType);
        Singleton<SYSRuneSystem>.Instance().SetFilterSelectIndex(nIndex - 1);
        List<int> kFilterParamlist = new List<int>();
        kFilterParamlist.Add(nIndex);
        switch ( nType )
        {
            case (int)ERuneFilterType.Pos:
                {
                    this.SendMessageUpwards("SetPosFilterList", kFilterParamlist);
                }
                break;
            case (int)ERuneFilterType.SetType:
                {
                    this.SendMessageUpwards("SetSetTypeFilterList", kFilterParamlist);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// nIndex is zero-based into m_kPosFilters, and -1 is ignored.
    /// </summary>
    void OnUpdatePos(int nIndex)
    {
        if (nIndex != -1)
        {
            m_bShowTip = true;
            OnSelectPos(m_kPosFilters[nIndex]);
        }
    }

    void OnDestroy()
    {
        // Removes the listener added in Awake so the message system no longer calls into this
        // destroyed component.
        MessageHelper.RemoveListener<int>(MessageName.MN_RuneFilter_SelectPos, OnUpdatePos);
    }
}
