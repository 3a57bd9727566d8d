/*
 * Shows the player's own bet history from the team battle system in a fixed set of item slots. The
 * title and prompt texts depend on whether guess mode is on. Each frame it checks the system's
 * MyBet data version and rebuilds the slots only when that number has changed since the last draw.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPersonalBet : MonoBehaviour {

    public UILabel m_kLabTitle;
    public UILabel m_kLabPrompt;
    public GameObject m_kClose;
    public UIBetItem[] m_kItems;
    public GameObject m_kGuessTitle; // 竞猜界的标题
    /// <summary>
    /// Read once in Awake, so a later mode change does not swap the guess title or the texts.
    /// </summary>
    bool m_bGuess = false;

    /// <summary>
    /// Starts at -1 and then holds the data version that was last drawn.
    /// </summary>
    int m_nVersion = -1;

    void Awake()
    {
        // The current version is read here and the panel is drawn once, so Update redraws only
        // after the data changes.
        m_nVersion = GetDataVersion();
        m_bGuess = Singleton<SYSTeamBattleSystem>.Instance().IsGuessMode();
        foreach (UIBetItem item in m_kItems)
        {
            item.gameObject.SetActive(false);
        }
        Refresh();
    }

    void Update()
    {
        if (m_nVersion != GetDataVersion())
        {
            m_nVersion = GetDataVersion();
            Refresh();
        }
    }

    void Refresh()
    {
        m_kGuessTitle.SetActive(m_bGuess);

        m_kLabTitle.text = m_bGuess ? ConstString.UI_CupTeam_Base_Title2 : ConstString.UI_CupTeam_Support_Tip01;
        m_kLabPrompt.text = m_bGuess ? ConstString.UI_CupTeam_Notice02 : ConstString.UI_CupTeam_Support_Tip02;

        List<SYSTeamBattleSystem.OwnBet> betList = Singleton<SYSTeamBattleSystem>.Instance().GetOwnHistoryBets();
        // With no bets, only the prompt is shown and the method returns without touching the item
        // slots, which Awake initially hid.
        if (betList == null || betList.Count == 0)
        {
            m_kLabPrompt.gameObject.SetActive(true);
            return;
        }
        m_kLabPrompt.gameObject.SetActive(false);
        int nIndex = 0;
        // Fills slots in list order and ignores bets beyond the slot count. For example, 7 bets
        // with 5 slots shows the first 5.
        for (; nIndex < betList.Count && nIndex < m_kItems.Length; nIndex++)
        {
            m_kItems[nIndex].Fill(betList[nIndex]);
            m_kItems[nIndex].gameObject.SetActive(true);
        }
        // Hides the unused slots. For example, 2 bets with 5 slots hides slots 2 to 4.
        for (; nIndex < m_kItems.Length; nIndex++)
        {
            m_kItems[nIndex].gameObject.SetActive(false);
        }

    }

    int GetDataVersion()
    {
        return Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.MyBet);
    }
}
