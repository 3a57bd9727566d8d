/*
 * One tab in the shop screen's market strip. It shows a market's name and icon, switches between a
 * selected look and a normal look, and on click asks for that market's data while clearing the
 * shop's NPC speech.
 */
using UnityEngine;


public class UISMarketPanelItem : UIDragBaseItem
{
    /// <summary>
    /// The shop screen whose NPC speech is hidden when this tab is clicked.
    /// </summary>
    public UISMarketNew m_kPanelMain;

    public UILabel m_kLabName;

    public GameObject m_kTexSelect;

    public GameObject m_kTexNormalBg;

    public UITexture m_kTexIcon;

    public GameObject m_kObjPoint;

    private int m_nSmarketID;

    /// <summary>
    /// Also re-activates the tab, since surplus tabs in the pool may have been hidden.
    /// </summary>
    public void SetData(int nId, string strName, string strIcon, bool bLastOne)
    {
        m_nSmarketID = nId;
        m_kLabName.text = strName;
        RenderUtility.LoadUITexture(m_kTexIcon, "Common/Button/" + strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kObjPoint.SetActive(!bLastOne);
        gameObject.SetActive(true);
    }

    public int GetSmarketId()
    {
        return m_nSmarketID;
    }

    public void SetSelect(bool bFlag)
    {
        // Selected tabs hide the icon and show a larger name, moved up to where the icon was;
        // normal tabs show the icon with a smaller name below it.
        if (bFlag)
        {
            m_kTexSelect.gameObject.SetActive(true);
            m_kTexNormalBg.gameObject.SetActive(true);
            m_kTexIcon.gameObject.SetActive(false);
            m_kLabName.transform.localPosition = new Vector3(-2.5f, -13f, -9f);
            m_kLabName.transform.localScale = new Vector3(30f, 30f, 1f);
            m_kLabName.lineWidth = 60;
        }
        else
        {
            m_kTexSelect.gameObject.SetActive(false);
            m_kTexNormalBg.gameObject.SetActive(true);
            m_kTexIcon.gameObject.SetActive(true);
            m_kLabName.transform.localPosition = new Vector3(0f, -40f, -9f);
            m_kLabName.transform.localScale = new Vector3(24f, 24f, 1f);
            m_kLabName.lineWidth = 75;
        }
    }

    /// <summary>
    /// Hides the shop's NPC speech before querying the market whose id was stored by SetData.
    /// </summary>
    void OnClick()
    {
        m_kPanelMain.HideTalk();
        Singleton<SYSSMarket>.Instance().QuerySMarket(m_nSmarketID);
    }
}
