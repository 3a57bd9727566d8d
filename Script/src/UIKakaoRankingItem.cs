using UnityEngine;

/// <summary>
/// One friend row of the friend ranking: name and power, with buttons to send a gift and to take
/// the one received; each button shows only while its cooldown is over.
/// </summary>
public class UIKakaoRankingItem : UIDragBaseItem
{
    public UILabel m_kLabName;
    public UILabel m_kLabZhanli;
    public GameObject m_kBtnSend;
    public GameObject m_kBtnReceive;

    void Awake()
    {
        UIEventListener.Get(m_kBtnSend).onClick += OnBtnSend;
        UIEventListener.Get(m_kBtnReceive).onClick += OnBtnReceive;
    }

    protected override void RefreshData()
    {
        UIData kData = Data as UIData;
        if (kData == null)
        {
            return;
        }
        m_kLabName.text = kData.name;
        m_kLabZhanli.text = kData.nzhanli.ToString();
        m_kBtnSend.SetActive(kData.sendcd <= 0);
        m_kBtnReceive.SetActive(kData.times <= 0);
        gameObject.SetActive(true);
    }

    void OnBtnSend(GameObject go)
    {
        UIData kData = Data as UIData;
        if (kData != null)
        {
            Singleton<SYSFriendSystem_Line>.Instance().SendGift(kData.account);
        }
    }

    void OnBtnReceive(GameObject go)
    {
        UIData kData = Data as UIData;
        if (kData != null)
        {
            Singleton<SYSFriendSystem_Line>.Instance().ReceiveGift(kData.account);
        }
    }

    public class UIData
    {
        public string account;
        public string name;
        public string headurl;
        public int nzhanli;
        public bool sameserver;
        public int reqcd;
        public int sendcd;
        public int times;
    }
}
