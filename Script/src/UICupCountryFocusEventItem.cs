using UnityEngine;

/// <summary>
/// One row of the country war's focus events: time, city and event. A click opens or closes the
/// detail. A row whose reward may be taken shows the receive button until Received.
/// </summary>
public class UICupCountryFocusEventItem : MonoBehaviour
{
    public UILabel m_kLabTime;
    public UILabel m_kLabCity;
    public UILabel m_kLabEvent;
    public GameObject m_kObjDetail;
    public GameObject m_kOpenEventFlag;
    public GameObject m_kObjSpecial;
    public GameObject m_kBtnReceive;
    public GameObject m_kObjReceived;

    private int m_nEventID;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick += OnItemClick;
        UIEventListener.Get(m_kBtnReceive).onClick += OnBtnReceive;
    }

    public void SetData(string strTime, string strCity, string strEvent, int nIndex, int nEventID, bool bSpecial, bool bCanReceive, int[] arrRewards)
    {
        m_nEventID = nEventID;
        m_kLabTime.text = strTime;
        m_kLabCity.text = strCity;
        m_kLabEvent.text = strEvent;
        m_kObjSpecial.SetActive(bSpecial);
        m_kOpenEventFlag.SetActive(bCanReceive);
        m_kBtnReceive.SetActive(bCanReceive);
        m_kObjReceived.SetActive(false);
        m_kObjDetail.SetActive(false);
    }

    void OnItemClick(GameObject go)
    {
        OnClick();
    }

    public void OnClick()
    {
        m_kObjDetail.SetActive(!m_kObjDetail.activeSelf);
    }

    public void Received()
    {
        m_kBtnReceive.SetActive(false);
        m_kObjReceived.SetActive(true);
    }

    void OnBtnReceive(GameObject go)
    {
        SYSCupCountrySystem.Instance().ReqReceiveEventReward(m_nEventID);
    }
}
