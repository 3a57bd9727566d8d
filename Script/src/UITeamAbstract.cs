/*
 * Fills one team card from SYSTeamBattleSystem data for a given round and team id: name, server,
 * power, head texture, an eliminated marker and a price label. Guess mode is read once in Awake
 * and decides both the price label's prefix and whether the price may be scaled. Every widget
 * reference is optional, and a null one just skips its part.
 */
using UnityEngine;

public class UITeamAbstract : MonoBehaviour
{
    public UILabel m_kTeamName;
    public UILabel m_kServerName;
    public UILabel m_kZhanli;
    public UITexture m_kHead;
    public UILabel m_kPrice;
    public GameObject m_kLose;

    const string TeamHeadPath = "UI/CupTeam/CupTeam1_Tex";
    
    /// <summary>
    /// Cached in Awake, so a change in the system's guess mode after this card wakes is not seen
    /// here.
    /// </summary>
    bool m_bGuess = false;

    void Awake()
    {
        m_bGuess = Singleton<SYSTeamBattleSystem>.Instance().IsGuessMode();        
    }

    string getHeadPath(int i)
    {
        return "UI/CupTeam/CupTeam" + i.ToString() + "_Tex";
    }

    public int m_nTeamid{ get; private set; }
    public int m_nRound { get; private set; }

    public void FillTeam(int round, int teamid)
    {
        // An unknown team id returns before anything is touched, so the stored round and team id
        // keep their earlier values.
        SYSTeamBattleSystem.Team team = Singleton<SYSTeamBattleSystem>.Instance().GetTeamInfo(teamid);
        if (team == null)
        {
            return;
        }

        m_nTeamid = teamid;
        m_nRound = round;

        if (m_kTeamName != null)
        {
            m_kTeamName.text = team.teamname;
        }

        if (m_kServerName != null)
        {
            m_kServerName.text = ConstString.ServerBelong + team.servername;
        }

        if (m_kZhanli != null)
        {
            m_kZhanli.text = ConstString.YellowBattleTotalZhanli + team.zhanli.ToString();
        }

        // Head textures are numbered from 1, so team id 0 loads UI/CupTeam/CupTeam1_Tex.
        if(m_kHead != null)
            RenderUtility.LoadUITexture(m_kHead, getHeadPath(teamid + 1), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        if (m_kLose != null)
        {
            // The lose marker shows when the team is not alive in the given round.
            m_kLose.SetActive(!Singleton<SYSTeamBattleSystem>.Instance().GetTeamAlive(round, teamid));
        }
        if (m_kPrice != null)
        {
            ulong nBetValue = 0;
            // Bet settings are looked up by round + 1. In guess mode, when that row's bet value
            // resolves to a count of at least 10000, the price is shown multiplied by 10000, so a
            // price of 5 reads 50000.
            CSVCupTeamBet.Item temp = CSVCupTeamBet.Instance().GetItem(round + 1);
            if (m_bGuess && temp != null && (SYSInfoSystem.Instance().FillResData(temp.strBetValue)).nCount >= 10000)
            {
                nBetValue = (ulong)Singleton<SYSTeamBattleSystem>.Instance().GetTeamPrice(round, teamid) * 10000ul;
            }
            else
            {
                nBetValue = (ulong)Singleton<SYSTeamBattleSystem>.Instance().GetTeamPrice(round, teamid);
            }
            string str = !m_bGuess ? ConstString.UI_CupTeam_Support_Tip04 : ConstString.Worth;
            m_kPrice.text = str + nBetValue.ToString();
        }
    }
}
