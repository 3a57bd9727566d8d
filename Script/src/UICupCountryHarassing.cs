using UnityEngine;

/// <summary>
/// Tells that a city is being harassed and how many times; the button closes it.
/// </summary>
public class UICupCountryHarassing : UIScriptBase
{
    public UILabel m_kLabCity;
    public UILabel m_kLabCount;
    public GameObject m_kBtnClose;

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
    }

    public void SetData(int nCityID, int nCount)
    {
        m_kLabCity.text = SYSCupCountrySystem.Instance().GetCityName(nCityID);
        m_kLabCount.text = nCount.ToString();
    }

    void OnClose(GameObject go)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CupCountry_Harassing);
    }
}
