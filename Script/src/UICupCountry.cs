using UnityEngine;

/// <summary>
/// Country war main screen. Its city notices open the panel that sets a city's flag time.
/// </summary>
public class UICupCountry : UIScriptBase
{
    public GameObject m_kPanelSetFlagTime;

    public void OnShowSetFlagTime(int nCityID)
    {
        m_kPanelSetFlagTime.SetActive(true);
    }
}
