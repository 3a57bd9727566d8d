/*
 * Drives the rune refine panel. It lists the rune's main attribute and up to four secondary
 * attributes, marks those at their quality maximum, shows the refine cost, and describes the
 * latest and previous refine results. SetRune is the entry point: it keeps the prior rune snapshot
 * so FillRefineData can diff secondary attributes against fresh data, records the changed
 * attribute, then redraws, with a half-second delay when a change was found. The refine button
 * only sends a request, and the operation window calls SetRune again when the refine counter
 * changes.
 */
using System;
using UnityEngine;

public class UIRuneRefine : MonoBehaviour
{
    private const int MAX_SecondAttr_Count = 4;

    /// <summary>
    /// Indexed by secondary attribute slot 0..3. RefreshUI touches all four slots, so each array
    /// needs four entries.
    /// </summary>
    public GameObject[] m_kAttrs = new GameObject[MAX_SecondAttr_Count];
    public UILabel[] m_kLabSecondAttrs = new UILabel[MAX_SecondAttr_Count];
    public GameObject[] m_kAttrsLight = new GameObject[MAX_SecondAttr_Count];
    public GameObject[] m_kAttrsMAX = new GameObject[MAX_SecondAttr_Count];
    public GameObject[] m_kAttrsEnable = new GameObject[MAX_SecondAttr_Count];

    public GameObject m_kBtnRefine;
    public UILabel m_kLabMainAttr;

    public UILabel m_kLabLastTip;
    public UILabel m_kLabLastResult;
    public UILabel m_kLabCurTip;
    public UILabel m_kLabCurResult;
    public UILabel m_kLabCost;
    public GameObject m_kObjFull;

    /// <summary>
    /// Index 0 is white for normal rows; index 1 is the tint for rows at their maximum.
    /// </summary>
    private Color[] AttrColor = new Color[]{new Color(255f/255f,255f/255f,255f/255f),new Color(149f / 255f, 191f / 255f, 176f / 255f) };

    private stValuePair m_kRefineData = new stValuePair();
    private RuneInfo m_kRune;
    private RuneRefineInfo m_kRefineInfo;

    private int m_nGuid;
    /// <summary>
    /// Slot of the most recently changed secondary attribute; RefreshUI lights only that row.
    /// </summary>
    private int m_nChangeIndex = -1;
    private int m_nCost;

    bool m_bShowSuccess = false;

    private void Start()
    {
        UIEventListener.Get(m_kBtnRefine).onClick += OnRefine;
    }

    private void OnRefine(GameObject kGo)
    {
        // While a delayed success redraw is pending, clicks are ignored until RefreshUI clears the
        // flag.
        if (m_bShowSuccess == true)
        {
            return;
        }

        // The request is sent only if the player holds at least m_nCost of rune experience.
        if (SYSInfoSystem.Instance().IsEnoughResourceCount(m_nCost, ERewardType.RG_NORMAL, (int)EResourceType.ERT_RuneExp))
        {
            OnDoRefine();
        }
    }

    private void OnDoRefine()
    {
        SYSRuneSystem.Instance().OnReqRefine(m_nGuid);
    }

    private void OnCloseAskUI()
    {
        UIManager.Instance().OnCloseConfirmAskUI();
    }

    public void SetRune(int guid)
    {
        //我们应该拿到当前状态数据和洗练后的数据。
        RuneInfo rune = SYSRuneSystem.Instance().GetOneRune(guid);
        if (rune == null)
        {
            return;
        }
        // For the same guid the stored snapshot is kept, which is what lets FillRefineData compare
        // old with new. For a new guid both sides are the same fresh rune, so no change is found.
        if(m_nGuid != guid)
        {
            m_nGuid = guid;
            m_kRune = rune;
        }

        m_nCost = SYSRuneSystem.Instance().GetRefineCost(m_kRune.Quality);
        // A cost of -1 stops here, leaving the panel unchanged.
        if (m_nCost == -1)
        {
            return;
        }

        FillRefineData();
        // Only a real change (positive key and non-zero delta) is recorded in the system's refine
        // map.
        if (m_kRefineData.m_key > 0 && m_kRefineData.m_value != 0)
        {
            SYSRuneSystem.Instance().SetRuneRefineMap(guid, m_kRefineData.m_key, m_kRefineData.m_value);
        }

        if (m_bShowSuccess)
        {
            // Invoke looks the method up by name, so RefreshUI must keep that name.
            Invoke("RefreshUI", 0.5f);
        }
        else
        {
            RefreshUI();
        }
    }

    private void FillRefineData()
    {
        m_kRefineData.clear();

        m_bShowSuccess = false;

        RuneInfo rune = SYSRuneSystem.Instance().GetOneRune(m_nGuid);
        if (rune == null)
        {
            return;
        }

        stValueGroup OldSecondAttr = m_kRune.SecondAttr;
        stValueGroup NowSecondAttr = rune.SecondAttr;
        // If the number of secondary attributes changed, the new rune becomes the snapshot and no
        // single change is reported.
        if (OldSecondAttr.count() != NowSecondAttr.count())
        {
            m_kRune = rune;
            return;
        }

        // Each current pair is matched to its old value by key. For example, old 30 and now 42
        // gives a delta of 12 and marks slot i. If several pairs differ, the last one wins.
        for (int i = 0; i < NowSecondAttr.count(); ++i)
        {
            stValuePair now = NowSecondAttr.find_pair_by_index(i);
            int old = OldSecondAttr.get_value(now.m_key);
            if ( now.m_value != old)
            {
                m_nChangeIndex = i;
                m_bShowSuccess = true;
                m_kRefineData.set(now.m_key, now.m_value - old);
            }
        }
    }

    private void RefreshUI()
    {
        if (m_bShowSuccess == true)
        {
            m_bShowSuccess = false;
            // After a success the snapshot is replaced with fresh data, so the next diff starts
            // from these values.
            RuneInfo rune = SYSRuneSystem.Instance().GetOneRune(m_nGuid);
            if (rune == null)
            {
                return;
            }
            m_kRune = rune;
        }

        stValuePair MainValuePair = m_kRune.MainAttr.find_pair_by_index(0);
        m_kLabMainAttr.text = (MainValuePair == null) ? string.Empty : SYSRuneSystem.Instance().GetRuneAttrDesc(MainValuePair.m_key, MainValuePair.m_value);

        bool bIsMax = true;
        for (int i = 0; i < MAX_SecondAttr_Count; ++i)
        {
            bool show = (i < m_kRune.SecondAttr.count());
            m_kAttrs[i].SetActive(show);
            stValuePair kItemValuePair = m_kRune.SecondAttr.find_pair_by_index(i);

            if (show)
            {
                m_kLabSecondAttrs[i].text = SYSRuneSystem.Instance().GetRuneAttrDesc(kItemValuePair.m_key, kItemValuePair.m_value);
                m_kAttrsLight[i].SetActive(i == m_nChangeIndex);

                int nMaxValue = SYSRuneSystem.Instance().GetRuneSecondAttrMaxValue(kItemValuePair.m_key, m_kRune.Quality);
                // The comparison uses magnitudes, so negative attributes work too: a value of -8
                // against a max of -10 is not yet max.
                bool nAttrIsMax = (Math.Abs(kItemValuePair.m_value) >= Math.Abs(nMaxValue));
                if (nMaxValue == 0 || Math.Abs(nMaxValue) < Math.Abs(kItemValuePair.m_value))
                {
                    Debug.LogError("SecondAttrValue is error .ID|Value|MAX: " + kItemValuePair.m_key + "|" + kItemValuePair.m_value+"|"+ nMaxValue);
                }

                m_kLabSecondAttrs[i].color = nAttrIsMax ? AttrColor[1] : AttrColor[0];
                m_kAttrsMAX[i].SetActive(nAttrIsMax);
                m_kAttrsEnable[i].SetActive(!nAttrIsMax);

                // bIsMax stays true only if every shown row is at its max. With no secondary
                // attributes it also stays true, which hides the refine button and shows the full
                // marker.
                if (!nAttrIsMax)
                {
                    bIsMax = false;
                }
            }
        }

        //按钮
        m_kLabCost.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat (m_nCost, ERewardType.RG_NORMAL, (int)EResourceType.ERT_RuneExp);
        m_kBtnRefine.SetActive(!bIsMax);
        m_kObjFull.SetActive(bIsMax);

        //提示
        m_kRefineInfo = SYSRuneSystem.Instance().GetRefineInfo(m_nGuid);
        if (m_kRefineInfo == null)
        {
            m_kLabLastTip.text = string.Empty;
            m_kLabLastResult.text = string.Empty;
            m_kLabCurTip.text = string.Empty;
            m_kLabCurResult.text = string.Empty;
            return;
        }

        //tip 是提示或者最新洗练结果文本。 string 就是文本内容。
        stValuePair kCurData = m_kRefineInfo.LastRefineData;
        // kLastData (CurRefineData) is the newest refine and kCurData (LastRefineData) the one
        // before it. A key of 0 or less blanks that pair of labels.
        stValuePair kLastData = m_kRefineInfo.CurRefineData;

        int CurValue = 0;
        if (kLastData.m_key > 0)//最新
        {
            m_kLabCurTip.text = ConstString.UI_Rune_Operation_Tip05 + ((m_kRefineInfo.CurSpecialEffect == false) ? string.Empty : ConstString.UI_Rune_Operation_Tip06);
            int value = m_kRune.SecondAttr.get_value(kLastData.m_key);
            // The text reads old value, then new value. For example, a value of 42 with a delta of
            // 12 reads 30, then 42.
            string DetailInfo = SYSRuneSystem.Instance().GetRuneAttrDesc(kLastData.m_key, -1) + "  " + SYSRuneSystem.Instance().GetRuneAttrValue(kLastData.m_key, value - kLastData.m_value) + ConstString.UI_Rune_Operation_Tip01 + SYSRuneSystem.Instance().GetRuneAttrValue(kLastData.m_key, value);
            m_kLabCurResult.text = DetailInfo;
            //最新洗练定义为上一次刷新的
            CurValue = value - kLastData.m_value;
        }
        else
        {
            m_kLabCurTip.text = string.Empty;
            m_kLabCurResult.text = string.Empty;
        }

        if (kCurData.m_key > 0)//最后一次数据 
        {
            m_kLabLastTip.text = ConstString.UI_Rune_Operation_Tip04 + ((m_kRefineInfo.LastSpecialEffect == false) ? string.Empty : ConstString.UI_Rune_Operation_Tip06);

            int value = m_kRune.SecondAttr.get_value(kCurData.m_key);
            // If both refines touched the same attribute, the newest one has changed it since, so
            // the earlier result is the pre-newest value CurValue. For example, CurValue 30 with a
            // delta of 5 reads 25, then 30.
            if (kCurData.m_key == kLastData.m_key)
            {
                value = CurValue;
            }

            string DetailInfo = SYSRuneSystem.Instance().GetRuneAttrDesc(kCurData.m_key, -1) + "  " + SYSRuneSystem.Instance().GetRuneAttrValue(kCurData.m_key, value - kCurData.m_value) + ConstString.UI_Rune_Operation_Tip01 + SYSRuneSystem.Instance().GetRuneAttrValue(kCurData.m_key, value);
            m_kLabLastResult.text = DetailInfo;

        }
        else
        {
            m_kLabLastTip.text = string.Empty;
            m_kLabLastResult.text = string.Empty;
        }

    }
}
