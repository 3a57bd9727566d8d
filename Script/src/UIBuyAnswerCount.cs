/*
 * Keeps a purchase count between 1 and the limit set by SetLeftBuyCount, shows its price, and
 * passes the result on through the two delegates that the opener assigns. SetData resets the count
 * to 1 and redraws both labels. SetLeftBuyCount should come before the player presses add, because
 * the limit starts at 0. Confirm checks the total cost, tells the caller and then closes the
 * screen.
 */
using UnityEngine;

/// <summary>
/// Buys extra quiz answers: the count runs from 1 to the purchases left; pressing add at the limit
/// runs OnAddClicked instead. Confirm checks the price and hands the count to OnBuyClicked.
/// </summary>
public class UIBuyAnswerCount : MonoBehaviour
{
    public delegate void BuyClicked(int nCount);
    public delegate void AddClicked();

    public BuyClicked OnBuyClicked;
    public AddClicked OnAddClicked;

    public UILabel m_kLabLeftAnswer;
    public UILabel m_kLabCount;
    public UILabel m_kLabCost;
    public GameObject m_kBtnAdd;
    public GameObject m_kBtnSub;
    public GameObject m_kBtnConfirm;
    public GameObject m_kBtnClose;

    /// <summary>
    /// Upper bound for m_nCount. With 0 or 1 here, add never raises the count and goes straight to
    /// OnAddClicked.
    /// </summary>
    private int m_nLeftBuyCount;
    private int m_nCount = 1;
    private int m_nCost;
    private int m_nSubType;
    private ERewardType m_eCostType;

    void Start()
    {
        UIEventListener.Get(m_kBtnAdd).onClick += OnBtnAdd;
        UIEventListener.Get(m_kBtnSub).onClick += OnBtnSub;
        UIEventListener.Get(m_kBtnConfirm).onClick += OnBtnConfirm;
        UIEventListener.Get(m_kBtnClose).onClick += OnBtnClose;
    }

    public void SetLeftBuyCount(int nLeftBuyCount)
    {
        m_nLeftBuyCount = nLeftBuyCount;
    }

    public void SetData(int nLeftAnswerCount, int nCost, int nSubType, ERewardType eCostType)
    {
        m_nCost = nCost;
        m_nSubType = nSubType;
        m_eCostType = eCostType;
        m_nCount = 1;
        m_kLabLeftAnswer.text = nLeftAnswerCount.ToString();
        RefreshCount();
    }

    void RefreshCount()
    {
        m_kLabCount.text = m_nCount.ToString();
        // The total is count times unit price, e.g. 3 answers at 20 each give 60. It is formatted
        // for m_eCostType and m_nSubType.
        m_kLabCost.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nCount * m_nCost, m_eCostType, m_nSubType);
    }

    void OnBtnAdd(GameObject go)
    {
        if (m_nCount >= m_nLeftBuyCount)
        {
            if (OnAddClicked != null)
            {
                OnAddClicked();
            }
            return;
        }
        m_nCount++;
        RefreshCount();
    }

    void OnBtnSub(GameObject go)
    {
        if (m_nCount > 1)
        {
            m_nCount--;
            RefreshCount();
        }
    }

    void OnBtnConfirm(GameObject go)
    {
        // A non-empty string means the total can't be paid; it is shown as a notice and nothing is
        // bought.
        string strError = SYSInfoSystem.Instance().CheckResource(m_nCount * m_nCost, m_eCostType);
        if (!string.IsNullOrEmpty(strError))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
            return;
        }
        if (OnBuyClicked != null)
        {
            OnBuyClicked(m_nCount);
        }
        // The screen closes only after the check passes, so after a failed check the player can
        // still lower the count.
        OnBtnClose(null);
    }

    void OnBtnClose(GameObject go)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_BuyAnswerCount, false);
    }
}
