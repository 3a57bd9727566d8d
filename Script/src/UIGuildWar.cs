using UnityEngine;

/// <summary>
/// Guild war battle screen: holds the info and rank views and the finish button, and tells the
/// player about the battle the server has started for them.
/// </summary>
public class UIGuildWar : UIScriptBase
{
    public UIGuildWarInfo m_kPanelInfo;
    public UIGuildWarRank m_kPanelRank;
    public GameObject m_kBtnFinish;
    public GameObject m_kObjBattle;
    public UILabel m_kLabBattleTarget;
    public UILabel m_kLabTiredLayer;

    public void ShowInfoView(bool bShow = true)
    {
        m_kPanelInfo.gameObject.SetActive(bShow);
    }

    public void ShowRankView(bool bShow = true)
    {
        m_kPanelRank.gameObject.SetActive(bShow);
    }

    public void DisplayBattle(string strBattleID, string strTargetName, int nTiredLayer)
    {
        m_kLabBattleTarget.text = strTargetName;
        m_kLabTiredLayer.text = nTiredLayer.ToString();
        m_kObjBattle.SetActive(true);
    }
}
