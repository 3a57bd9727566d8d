/*
 * Rune enchant panel. SetRune loads a rune by guid, works out the enchant cost from its quality
 * and shows its main and secondary attributes, with the enchant button placed beside the next
 * empty secondary slot. Clicking the button asks for confirmation and then sends the request
 * through SYSRuneSystem. m_nPreAttrsCount carries the secondary count between SetRune calls for
 * the same guid. A later call that finds more attributes plays the success effect and refreshes
 * the labels one second later.
 */
using UnityEngine;

public class UIRuneEnchant : MonoBehaviour
{
    public GameObject m_kBtnEnchant;
    public UILabel m_kLabMainAttr;
    public UILabel[] m_kLabSecondAttrs = new UILabel[MAX_SecondAttr_Count];
    public UILabel m_kLabCost;
    public GameObject m_kObjFull;
    public GameObject m_kFx;

    private RuneInfo m_kRune;
    private int m_nGuid;
    private int m_nCost = 0;
    private const int MAX_SecondAttr_Count = 4;
    /// <summary>
    /// A value of -1 means no count has been recorded yet for the current guid.
    /// </summary>
    private int m_nPreAttrsCount = -1;
    /// <summary>
    /// True while the success effect plays; it blocks new enchant clicks until RefreshUI clears it.
    /// </summary>
    private bool m_bShowSuccess;

    void Start()
    {
        UIEventListener.Get(m_kBtnEnchant).onClick += OnEnchant;
    }

    void OnEnchant(GameObject kGo)
    {
        if (m_bShowSuccess)
        {
            return;
        }

        // The confirm dialog opens only when the player has at least m_nCost of that resource.
        if (SYSInfoSystem.Instance().IsEnoughResourceCount(m_nCost, ERewardType.RG_NORMAL, 62))
        {
            GameObject kgoAsk = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_Rune_Operation_Tip12, m_nCost));
            kgoAsk.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDoEnchant;
            kgoAsk.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
    }

    void OnDoEnchant()
    {
        Singleton<SYSRuneSystem>.Instance().OnReqEnchant(m_nGuid);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    public void SetRune(int guid)
    {
        RuneInfo kMode = Singleton<SYSRuneSystem>.Instance().GetOneRune(guid);
        if (kMode == null)
        {
            return;
        }
        if (m_nGuid != guid)
        {
            m_nGuid = guid;
            m_kRune = kMode;
            m_nPreAttrsCount = -1;
        }
        m_nCost = Singleton<SYSRuneSystem>.Instance().GetEnchantCost(m_kRune.Quality);

        // A cost of -1 leaves the panel unchanged.
        if (m_nCost == -1)
        {
            return;
        }

        // 洗炼成功，仅显示动画
        if (m_nPreAttrsCount != -1)
        {
            int nCurAttrsCount = kMode.SecondAttr.count();
            // For example, with 2 attributes recorded and 3 now present, the effect plays at slot
            // 2. RefreshUI then runs one second later and updates the recorded count to 3.
            m_bShowSuccess = (nCurAttrsCount > m_nPreAttrsCount);
            if (m_bShowSuccess)
            {
                ShowFx();
                Invoke("RefreshUI", 1f);
                return;
            }
        }
        else
        {
            m_nPreAttrsCount = m_kRune.SecondAttr.count();
        }
        RefreshUI();
    }

    void RefreshUI()
    {
        if (m_bShowSuccess)
        {
            m_bShowSuccess = false;
            RuneInfo newRuneInfo = Singleton<SYSRuneSystem>.Instance().GetOneRune(m_nGuid);
            if (newRuneInfo == null)
            {
                return;
            }

            m_kRune = newRuneInfo;
            m_nPreAttrsCount = m_kRune.SecondAttr.count();
        }

        m_kFx.SetActive(false);
        stValuePair mainAttr = m_kRune.MainAttr.find_pair_by_index(0);
        m_kLabMainAttr.text = mainAttr == null ? string.Empty : Singleton<SYSRuneSystem>.Instance().GetRuneAttrDesc(mainAttr.m_key, mainAttr.m_value);

        for (int i = 0; i < MAX_SecondAttr_Count; ++i)
        {
            bool isShow = i < m_nPreAttrsCount;
            m_kLabSecondAttrs[i].gameObject.SetActive(isShow);
            stValuePair pair = m_kRune.SecondAttr.find_pair_by_index(i);
            if (isShow)
            {
                m_kLabSecondAttrs[i].text = Singleton<SYSRuneSystem>.Instance().GetRuneAttrDesc(pair.m_key, pair.m_value);
            }
        }

        bool bFull = (m_nPreAttrsCount >= Singleton<SYSRuneSystem>.Instance().GetRuneSecondAttrsMaxNum(m_kRune.Quality));
        if (m_nPreAttrsCount > Singleton<SYSRuneSystem>.Instance().GetRuneSecondAttrsMaxNum(m_kRune.Quality))
        {
            Debug.LogError("Attrs count over MaxCount. Quality: " + m_kRune.Quality);
        }

        // When the rune is not full, the button takes the height of the first empty slot; with 2
        // attributes it lines up with label 2. That index must be below MAX_SecondAttr_Count (4).
        if (!bFull)
        {
            float fY = m_kLabSecondAttrs[m_nPreAttrsCount].gameObject.transform.localPosition.y;
            m_kBtnEnchant.transform.localPosition = new Vector3(m_kBtnEnchant.transform.localPosition.x, fY, 0);
        }

        m_kLabCost.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nCost, ERewardType.RG_NORMAL, 62);
        m_kBtnEnchant.SetActive(!bFull);
        m_kObjFull.SetActive(bFull);
    }

    void ShowFx()
    {
        m_kBtnEnchant.SetActive(false);

        // m_nPreAttrsCount still holds the old count here, so it indexes the slot of the newly
        // added attribute. The effect sits 50 units above that slot, and the label's position
        // tween restarts.
        float fY = m_kLabSecondAttrs[m_nPreAttrsCount].gameObject.transform.localPosition.y;
        m_kFx.transform.localPosition = new Vector3(0, fY + 50, 0);
        m_kFx.SetActive(true);

        RuneInfo newRuneInfo = Singleton<SYSRuneSystem>.Instance().GetOneRune(m_nGuid);
        if (newRuneInfo == null)
        {
            return;
        }

        TweenPosition tween = m_kLabSecondAttrs[m_nPreAttrsCount].GetComponent<TweenPosition>();
        tween.Reset();
        stValuePair mainAttr = newRuneInfo.SecondAttr.find_pair_by_index(m_nPreAttrsCount);
        m_kLabSecondAttrs[m_nPreAttrsCount].text = Singleton<SYSRuneSystem>.Instance().GetRuneAttrDesc(mainAttr.m_key, mainAttr.m_value);
        m_kLabSecondAttrs[m_nPreAttrsCount].gameObject.SetActive(true);

        tween.Play(true);
    }
}
