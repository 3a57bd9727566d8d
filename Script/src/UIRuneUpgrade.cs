/*
 * Runs the enhancement panel for one rune. It shows the main attribute with its next-level value,
 * the secondary attributes and the cost of the next level, and it sends upgrade requests. SetRune
 * is the entry point both for choosing a rune and for fresh data after a request. By comparing the
 * new level with m_nPreLevel, it detects a successful upgrade, plays the effect and delays
 * RefreshUI by 1.5 seconds. m_bShowSuccess is set when a request is sent and blocks further clicks
 * until SetRune sees no level change or the delayed RefreshUI clears it.
 */
using UnityEngine;

/// <summary>
/// Enhancement panel. m_nPreLevel is the rune level last shown; it is -1 until the first SetRune of a rune.
/// </summary>
public class UIRuneUpgrade : MonoBehaviour
{
    private const int MAX_SecondAttr_Count = 4;

    public UIRuneOperation m_kUIRuneOperation;    // 主界面
    public GameObject m_kBtnUpgrade;              // 强化按钮
    public UILabel m_kLabMainAttr;                // 强化成功后的属性
    public UILabel[] m_kLabSecondAttrs = new UILabel[MAX_SecondAttr_Count];
    public UILabel m_kLabSoulCost;                // 消耗魂
    public UILabel m_kLabStoneCost;               // 消耗卷轴
    public GameObject m_kObjFull;                 // 强化到上限

    private RuneInfo m_kRune;
    private int m_nGuid;
    private int m_nPreLevel = -1;
    private bool m_bShowSuccess;
    public GameObject m_kFx;

    /// <summary>
    /// 初始化
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(m_kBtnUpgrade).onClick += OnUpgrade;
    }
    /// <summary>
    /// 符文强化
    /// </summary>
    /// <param name="kGo"></param>
    private void OnUpgrade(GameObject kGo)
    {
        if (m_bShowSuccess)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CanNot_ClickFast);    // 成功结果展示时，不能点击
            return;
        }

        // The step cost is the difference between the values for level+1 and level, where [0] is
        // soul and [1] is the other resource. For example, {100,5} at level 3 and {160,8} at level
        // 4 mean 60 and 3 are needed.
        int[] currCost = Singleton<SYSRuneSystem>.Instance().GetRuneUpgradeCost(m_nPreLevel+1, m_kRune.Quality);
        int[] preCost = Singleton<SYSRuneSystem>.Instance().GetRuneUpgradeCost(m_nPreLevel, m_kRune.Quality);
        if (SYSInfoSystem.Instance().IsEnoughResourceCount(currCost[1]-preCost[1], ERewardType.RG_NORMAL, 60) 
            && SYSInfoSystem.Instance().IsEnoughResourceCount(currCost[0]-preCost[0], ERewardType.RT_CardSoul))
        {
            OnDoUpgrade();
            // Set after the request, so a second click is refused until new data arrives.
            m_bShowSuccess = true;
        }
    }
    private void OnDoUpgrade()
    {
        Singleton<SYSRuneSystem>.Instance().OnReqUpgrade(m_nGuid);
    }
    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    public void SetRune(int guid)
    {
        RuneInfo pRune = Singleton<SYSRuneSystem>.Instance().GetOneRune(guid);
        if (null == pRune)
        {
            return;
        }

        // Switching to another guid resets m_nPreLevel, so the first data for a rune is shown
        // without the success effect.
        if (m_nGuid != guid)
        {
            m_nGuid = guid;
            m_kRune = pRune;
            m_nPreLevel = -1;
        }

        // 实现成功之后的数据更新
        if (-1 != m_nPreLevel)
        {
            int nLevel = pRune.GetRuneLevel();
            // For example, m_nPreLevel 4 with a fresh level of 5 counts as success, while the same
            // level clears the flag and refreshes at once. m_kRune is not replaced here; only the
            // success path of RefreshUI replaces it.
            m_bShowSuccess = nLevel > m_nPreLevel;
            if (m_bShowSuccess)
            {
                m_kFx.SetActive(true);
                // The string must match the method name RefreshUI. The panel keeps its old values
                // during the 1.5 seconds.
                Invoke("RefreshUI", 1.5f);
                return;
            }
        }
        else
        {
            m_nPreLevel = m_kRune.GetRuneLevel();
        }

        RefreshUI();
    }

    private void RefreshUI()
    {
        if (m_bShowSuccess)
        {
            m_bShowSuccess = false;
            RuneInfo kRuneInfo = Singleton<SYSRuneSystem>.Instance().GetOneRune(m_nGuid);
            if (null == kRuneInfo)
            {
                return;
            }
            m_kRune = kRuneInfo;
            m_nPreLevel = m_kRune.GetRuneLevel();
        }

        m_kFx.SetActive(false);
        m_kUIRuneOperation.RefreshIcon();

        for (int index = 0; index < MAX_SecondAttr_Count; ++index)
        {
            bool bValid = index < m_kRune.SecondAttr.count();
            m_kLabSecondAttrs[index].gameObject.SetActive(bValid);

            stValuePair kSecondAttr = m_kRune.SecondAttr.find_pair_by_index(index);
            if (bValid)
            {
                m_kLabSecondAttrs[index].text = Singleton<SYSRuneSystem>.Instance().GetRuneAttrDesc(kSecondAttr.m_key, kSecondAttr.m_value);
            }
        }

        // Max level is judged on the last shown level, m_nPreLevel.
        bool bMax = Singleton<SYSRuneSystem>.Instance().GetRuneUpgradeMaxLevel() <= m_nPreLevel;

        stValuePair kMainAttr = m_kRune.MainAttr.find_pair_by_index(0);
        string strMainAttr = string.Empty;
        if (null != kMainAttr)
        {
            strMainAttr = Singleton<SYSRuneSystem>.Instance().GetRuneAttrDesc(kMainAttr.m_key, kMainAttr.m_value);
            CSVRuneAttr.Item csvRuneAttr = CSVRuneAttr.Instance().GetItem(kMainAttr.m_key);
            if (csvRuneAttr != null)
            {
                string[] valueAdds = csvRuneAttr.strAdd.Split('|');
                // strAdd holds one increment per quality, separated by '|'. With increments 5|8|12
                // and quality 3, a value of 40 previews 52.
                int nValue = int.Parse(valueAdds[m_kRune.Quality-1]) + kMainAttr.m_value;
                string strNextEnhance = Singleton<SYSRuneSystem>.Instance().GetRuneAttrValue(kMainAttr.m_key, nValue);
                strMainAttr += (!bMax ? (ConstString.UI_Rune_Operation_Tip01 + strNextEnhance) : " (Max)");
            }
        }
        m_kLabMainAttr.text = strMainAttr;

        // At max level, the labels show the cost of the last step instead of a next one.
        int nCost = !bMax ? (m_nPreLevel + 1) : m_nPreLevel;
        int[] curCost = Singleton<SYSRuneSystem>.Instance().GetRuneUpgradeCost(nCost, m_kRune.Quality);
        int[] preCost = Singleton<SYSRuneSystem>.Instance().GetRuneUpgradeCost(nCost-1, m_kRune.Quality);
        m_kLabSoulCost.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(curCost[0] - preCost[0], ERewardType.RT_CardSoul);
        m_kLabStoneCost.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(curCost[1] - preCost[1], ERewardType.RG_NORMAL, 60);

        m_kBtnUpgrade.SetActive(!bMax);
        m_kObjFull.SetActive(bMax);
    }
}
