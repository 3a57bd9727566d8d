using UnityEngine;

/// <summary>
/// Gold card challenge: the title view tells about the event, the select view lets the player pick
/// one of the cards and a difficulty, and after the battle the result view shows what was won.
/// </summary>
public class UIActivityGoldCard : UIScriptBase
{
    public GameObject m_kPanelTitle;
    public GameObject m_kPanelSelect;
    public UIGoldCardResult m_kPanelResult;
    public UILabel m_kLabTime;
    public GameObject[] m_kBtnModes = new GameObject[3];
    public GameObject m_kBtnStart;

    private int m_nActivityID;
    private int m_nSelectIndex;
    private bool m_bResultInit;

    void Start()
    {
        for (int i = 0; i < m_kBtnModes.Length; ++i)
        {
            UIEventListener.Get(m_kBtnModes[i]).onClick += OnBtnMode;
        }
        UIEventListener.Get(m_kBtnStart).onClick += OnBtnStart;
    }

    public void SetActivityID(int nActivityID)
    {
        m_nActivityID = nActivityID;
        SYSActivityGoldCard kActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(nActivityID) as SYSActivityGoldCard;
        if (kActivity != null)
        {
            m_kLabTime.text = kActivity.m_strTime;
        }
        OnTitleReturnL();
    }

    /// <summary>
    /// Shows the result view, which waits for the activity to hold the battle's result.
    /// </summary>
    public void SetResult()
    {
        if (!m_bResultInit)
        {
            m_kPanelResult.Init();
            m_bResultInit = true;
        }
        m_kPanelTitle.SetActive(false);
        m_kPanelSelect.SetActive(false);
        m_kPanelResult.gameObject.SetActive(true);
        m_kPanelResult.WaitResult(m_nActivityID);
    }

    public void OnTitleReturnL()
    {
        m_kPanelTitle.SetActive(true);
        m_kPanelSelect.SetActive(false);
        m_kPanelResult.gameObject.SetActive(false);
    }

    public void SetSelectIndex(int nIndex)
    {
        m_nSelectIndex = nIndex;
    }

    public void SetPanelSelectMode()
    {
        m_kPanelTitle.SetActive(false);
        m_kPanelSelect.SetActive(true);
    }

    void OnBtnStart(GameObject go)
    {
        SetPanelSelectMode();
    }

    /// <summary>
    /// The mode buttons are in EActivityGoldCardBattleMode order.
    /// </summary>
    void OnBtnMode(GameObject go)
    {
        int nMode = System.Array.IndexOf(m_kBtnModes, go);
        SYSActivityGoldCard kActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(m_nActivityID) as SYSActivityGoldCard;
        if (kActivity != null && nMode >= 0)
        {
            kActivity.SelectCardDifficulty(m_nSelectIndex, (EActivityGoldCardBattleMode)nMode);
        }
    }
}
