/*
 * Shows one match between two teams, with a guess button and a war-situation button that are
 * either enabled or greyed out. Fill draws both team summaries and decides the state of the
 * buttons. Update re-runs Fill with the same team ids and round whenever SYSTeamBattleSystem's
 * Winner data version changes. SetIndex and SetCenter hide groups more than two positions away
 * from a center index.
 */
using UnityEngine;

public class UITeamFightGroup : MonoBehaviour
{
    public UITeamAbstract m_kTeam1;

    public UITeamAbstract m_kTeam2;

    public GameObject m_kGuess;

    public UILabel m_kLabelGuess;

    public GameObject m_kTexGuessEnable;

    public GameObject m_kTexGuessDisable;

    public GameObject m_kWarSituation;

    public UILabel m_kLabelWar;

    public GameObject m_kTexWarEnable;

    public GameObject m_kTexWarDisable;

    private bool m_bGuess = false;

    private int m_nVersion = -1;

    private int m_nIndex = -1;

    void Awake()
    {
        m_nVersion = Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.Winner);
        // Guess mode is read once here; the guess label text set in Start follows it and is not
        // refreshed later.
        m_bGuess = Singleton<SYSTeamBattleSystem>.Instance().IsGuessMode();
    }

    void Start()
    {
        m_kLabelGuess.text = (!m_bGuess) ? ConstString.UI_CupTeam_Support_Tip03 : ConstString.UI_CupTeam_Guess_Title6;
    }

    void Update()
    {
        if (m_nVersion != Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.Winner))
        {
            m_nVersion = Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.Winner);

            Refresh();
        }
    }

    void Refresh()
    {
        // Reuses the team ids stored by each UITeamAbstract and the round kept by Fill.
        Fill(m_kTeam1.m_nTeamid, m_kTeam2.m_nTeamid, m_nRound);
    }

    /// <summary>
    /// Enabled means a clickable collider, a white label and the enabled texture. Disabled means no
    /// collider, a grey label and the disabled texture. SetSituation does the same for the
    /// war-situation button.
    /// </summary>
    void SetGuess(bool bEnable)
    {
        if (bEnable)
        {
            m_kGuess.GetComponent<Collider>().enabled = true;

            m_kLabelGuess.color = Color.white;

            m_kTexGuessEnable.SetActive(true);

            m_kTexGuessDisable.SetActive(false);
        }
        else
        {
            m_kGuess.GetComponent<Collider>().enabled = false;

            m_kLabelGuess.color = Color.grey;

            m_kTexGuessEnable.SetActive(false);

            m_kTexGuessDisable.SetActive(true);
        }
    }

    void SetSituation(bool bEnable)
    {
        if (bEnable)
        {
            m_kWarSituation.GetComponent<Collider>().enabled = true;

            m_kLabelWar.color = Color.white;

            m_kTexWarEnable.SetActive(true);

            m_kTexWarDisable.SetActive(false);
        }
        else
        {
            m_kWarSituation.GetComponent<Collider>().enabled = false;

            m_kLabelWar.color = Color.grey;

            m_kTexWarEnable.SetActive(false);

            m_kTexWarDisable.SetActive(true);
        }
    }

    public int m_nRound
    {
        get;
        private set;
    }

    public void Fill(int teamid1, int teamid2, int round)
    {
        m_kTeam1.FillTeam(round, teamid1);

        m_kTeam2.FillTeam(round, teamid2);

        m_nRound = round;

        // Both buttons need two valid teams.
        if (!Singleton<SYSTeamBattleSystem>.Instance().TeamValid(teamid1) || !Singleton<SYSTeamBattleSystem>.Instance().TeamValid(teamid2))
        {
            SetSituation(false);

            SetGuess(false);
        }
        else
        {
            SetSituation(true);

            SetGuess(true);
        }

        // Guessing is further limited to the current round and only while the system allows
        // guesses. For example, a past round's group shows the situation button but not the guess
        // button.
        if (Singleton<SYSTeamBattleSystem>.Instance().GetRound() != m_nRound || !Singleton<SYSTeamBattleSystem>.Instance().CanGuess())
        {
            SetGuess(false);
        }
    }

    public void SetIndex(int nIndex)
    {
        m_nIndex = nIndex;
    }

    public void SetCenter(int center)
    {
        // Only groups within two indices of the center stay active. With center 5, indices 3 to 7
        // show and index 8 is hidden.
        if (Mathf.Abs(center - m_nIndex) > 2)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
