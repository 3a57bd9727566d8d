/*
 * Lets the player pick a zhujun count paid for from the third resource and submit it. SetData
 * opens the panel: it reads the player's resources, gets the per-unit cost from
 * SYSCupCountrySystem, derives the highest affordable count, refreshes the labels and activates
 * the panel. The add and delete buttons step the count on release, or every frame while held past
 * one second. OnConfirm sends the count through OnReqSetZhujunCount and closes.
 */
using UnityEngine;

public class UICupCountryZhuJun : MonoBehaviour {
	public GameObject m_kBtnClose;
    public GameObject m_kBtnAdd;
    public GameObject m_kBtnDel;
	public GameObject m_kBtnConfirm;
	public UILabel m_kLabZhuJunCount;
	public UILabel m_kLabNeedRice;

    private int m_nZhujunCount = 0;
    private int m_nCost = 0;//购买1个助军需要的粮草
    private int m_nMaxZhujunCount = 0;//可购买的最高数量

    private bool m_bPressAdd = false;
    private bool m_bPressDel = false;
    private float m_nRecordTime;

    /// <summary>
    /// Cached player record from SYSCupCountrySystem. SetData reads resource slot 2 from it to size
    /// the maximum count.
    /// </summary>
    private sanguoprotocol.CCPlayer m_kMyAsset = new sanguoprotocol.CCPlayer();
    

	void Start () {
        UIEventListener.Get(m_kBtnAdd).onPress += OnPressAdd;
        UIEventListener.Get(m_kBtnDel).onPress += OnPressDel;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;

        
	}

    public void SetData()
    {
        m_nZhujunCount = 0;
        m_nCost = 0;//购买1个助军需要的粮草
        m_nMaxZhujunCount = 0;//可购买的最高数量
        m_kMyAsset = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        // With a missing player record or fewer than three resource entries, SetData returns
        // before activating the panel. The count, cost and maximum stay at zero, and resource[2]
        // is never read.
        if (m_kMyAsset == null || m_kMyAsset.resource == null || m_kMyAsset.resource.Count < 3)
        {
            return;
        }
        m_nCost = Singleton<SYSCupCountrySystem>.Instance().getBuyBlCostLC();
        // Whole units affordable: 250 of resource 2 at cost 60 allows 4.
        m_nMaxZhujunCount = m_kMyAsset.resource[2] / m_nCost;

        RefreshUI();
        gameObject.SetActive(true);
    }

    void Update()
    {
        // Both buttons share m_nRecordTime, so a held button starts repeating one second after the
        // latest press of either one.
        if (m_nRecordTime + 1 < Time.time)
        {
            if (m_bPressAdd)
            {
                OnAdd(m_kBtnAdd);
            }
            if (m_bPressDel)
            {
                OnDel(m_kBtnDel);
            }
        }
    }

    void RefreshUI()
    {
        m_kLabZhuJunCount.text = m_nZhujunCount.ToString();
        int cost = Singleton<SYSCupCountrySystem>.Instance().getBuyBlCostLC();
        // Total cost is the current per-unit cost times the count, so 4 units at 60 show 240.
        m_kLabNeedRice.text = (cost * m_nZhujunCount).ToString();
    }

    void OnPressAdd(GameObject kGo, bool bPress)
    {
        if (bPress)
        {
            m_nRecordTime = Time.time;
            m_bPressAdd = true;
        }
        else
        {
            m_bPressAdd = false;
            // A release applies one step through OnChangeCount, so a short tap changes the count
            // by exactly one.
            OnAdd(kGo);
        }
    }

    void OnPressDel(GameObject kGo, bool bPress)
    {
        if (bPress)
        {
            m_nRecordTime = Time.time;
            m_bPressDel = true;
        }
        else
        {
            m_bPressDel = false;
            OnDel(kGo);
        }
    }


    void OnAdd(GameObject kGo)
    {
        OnChangeCount(kGo);
    }

    void OnDel(GameObject kGo)
    {
        OnChangeCount(kGo);
    }

    void OnChangeCount(GameObject kGo)
    {
        // Which button was passed in decides the direction, since OnAdd and OnDel both forward
        // here.
        if (kGo == m_kBtnAdd)
        {
            // Adding stops at the affordable maximum, so with a maximum of 0 the count stays 0.
            if (m_nZhujunCount < m_nMaxZhujunCount)
            {
                m_nZhujunCount++;
                RefreshUI();
            }
        }
        else if (kGo == m_kBtnDel)
        {
            // Deleting stops at 1, so once something has been added the count cannot go back to 0.
            if (m_nZhujunCount > 1)
            {
                m_nZhujunCount--;
                RefreshUI();
            }
        }
    }

    void OnConfirm(GameObject kGo)
    {
        // A count of zero, which remains when nothing is affordable, shows a notice instead of
        // sending a request.
        if (m_nZhujunCount == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildFlag_Text25);
            return;
        }
        Singleton<SYSCupCountrySystem>.Instance().OnReqSetZhujunCount(m_nZhujunCount);
        OnClose(null);
    }

    void OnClose(GameObject kGo)
    {
        gameObject.SetActive(false);
    }
}
