/*
 * Shows a two-team matchup where the player backs one side, either as a guess that costs a
 * resource or as free support, depending on the mode read in Awake. Fill lays out both team
 * summaries and uses the player's existing bet from SYSTeamBattleSystem to decide whether to offer
 * the two select buttons or mark the side already chosen. A release on a select button checks the
 * round's cost row in CSVCupTeamBet, asks for confirmation and sends the team id and bet index;
 * the reply event runs OnBetOK. Update polls the TeamBet data version and re-runs Fill with the
 * stored round and team ids whenever it differs.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;
using System.Collections.Generic;
using UnityEngine;

public class UIPVPGuess : MonoBehaviour
{
    /// <summary>
    /// Inclusive upper bound for the bet index OnBetOK accepts, so indices 0 to 4 count as a
    /// successful bet.
    /// </summary>
    private const int MAXBETSINDEX = 4;
    /// <summary>
    /// Number of reward icons ShowRewards builds, matching its scan of strBetReward1 to
    /// strBetReward7.
    /// </summary>
    private const int MAXREWARDCOUNT = 7;

    public UITeamAbstract m_kTeam1;
    public UITeamAbstract m_kTeam2;
    public GameObject m_kSelect1;
    public GameObject m_kSelect2;
    public GameObject m_kBG1;
    public GameObject m_kBG2;
    public UILabel m_kLabTitle;
    public UILabel m_kPrompt;
    public GameObject m_kSelectTip;
    public GameObject m_kPromptBG;
    public GameObject m_kModeGuess;
    public GameObject m_kGuessCost;
    public GameObject m_kGuessGet;
    private UIResIcon m_kCostIcon;
    private UIResIcon m_kGetIcon;
    public GameObject m_kRewards;
    public UIGrid m_kGridRewards;
    private GameEventAttacher m_kGuessOK;
    /// <summary>
    /// Set only by a successful reply in OnBetOK and never set back to false in this class; while
    /// true, clicks are ignored and OnEnable keeps the highlight.
    /// </summary>
    private bool m_bBet = false;
    /// <summary>
    /// True selects guess mode (cost and payout shown, cost quoted in the question); false selects
    /// support mode.
    /// </summary>
    private bool m_bGuess = false;

    /// <summary>
    /// -1 means no team picked yet; OnBetClick prompts instead of asking when it is still -1.
    /// </summary>
    private int m_nSelectTeamID = -1;
    private int m_nSelectBet = -1;

    /// <summary>
    /// Last TeamBet data version seen; Update compares against it every frame.
    /// </summary>
    private int m_nVersion = -1;
    /// <summary>
    /// Stored by Fill and reused by Refresh and the click and reply handlers; it stays -1 until
    /// Fill has run.
    /// </summary>
    private int m_nRound = -1;
    private List<UIResIcon> m_kRewardIcons = new List<UIResIcon>();

    void Awake()
    {
        m_kGuessOK = new GameEventAttacher((int)GAME_EVENT_ST.GAME_EVENT_CUP_TEAM_GUESS_RET, OnBetOK);

        // Reading the version here means Update redraws only on later changes, so the first draw
        // depends on an outside call to Fill.
        m_nVersion = Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.TeamBet);
        m_bGuess = Singleton<SYSTeamBattleSystem>.Instance().IsGuessMode();
    }

    void Start()
    {
        m_kBG1.SetActive(false);
        m_kBG2.SetActive(false);
        // onPress fires on both press and release; OnBetClick acts only on the release (bPress
        // false).
        UIEventListener.Get(m_kSelect1).onPress += OnBetClick;
        UIEventListener.Get(m_kSelect2).onPress += OnBetClick;
    }

    void Update()
    {
        if (m_nVersion != Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.TeamBet))
        {
            m_nVersion = Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.TeamBet);
            Refresh();
        }
    }

    void OnDestroy()
    {
        m_kGuessOK = null;
    }


    void Refresh()
    {
        // Reuses the team ids already held by the two team widgets and the stored round.
        Fill(m_nRound, m_kTeam1.m_nTeamid, m_kTeam2.m_nTeamid);
    }

    void OnEnable()
    {
        // After a confirmed bet, reopening keeps the chosen side highlighted; otherwise an
        // unconfirmed pick is cleared.
        if (m_bBet)
        {
            return;
        }
        m_nSelectTeamID = -1;
        m_nSelectBet = -1;
        m_kBG1.SetActive(false);
        m_kBG2.SetActive(false);
    }

    /// <summary>
    /// Confirm-dialog callback; the team id goes first and the bet index second, the positions
    /// OnBetOK reads from the reply.
    /// </summary>
    void OnSelectReqOk()
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.eventtype = (int)GAME_EVENT_ST.GAME_EVENT_CUP_TEAM_GUESS_TRY;
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(m_nSelectTeamID);
        kGameEvent.intparam.Add(m_nSelectBet);

        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CS_CUP_TEAM_GUESS);
    }

    void OnBetClick(GameObject go, bool bPress)
    {
        if (bPress || m_bBet)
        {
            return;
        }
        // Highlights the released side before any check, so the highlight shows even if
        // affordability fails below.
        m_kBG1.SetActive((go == m_kSelect1));
        m_kBG2.SetActive((go == m_kSelect2));
        if (go == m_kSelect1)
        {
            m_nSelectTeamID = m_kTeam1.m_nTeamid;
        }
        else if (go == m_kSelect2)
        {
            m_nSelectTeamID = m_kTeam2.m_nTeamid;
        }
        // Stays -1 if the released object is neither button and nothing was picked before, or if
        // the team widget's id is -1.
        if (m_nSelectTeamID == -1)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.PVPGuessPrompt);
            return;
        }
        // Config rows are keyed by round + 1, e.g. round 0 reads row 1.
        CSVCupTeamBet.Item data = CSVCupTeamBet.Instance().GetItem(m_nRound + 1);
        if (data == null)
        {
            return;
        }
        ResData resdata = SYSInfoSystem.Instance().FillResData(data.strBetValue);
        // When the player cannot afford the cost, this method sends nothing and opens no dialog.
        if (SYSInfoSystem.Instance().IsEnoughResourceCount(resdata.nCount, resdata.eType, resdata.kParam[0]))
        {
            // The bet index is the current round number, so OnBetOK treats rounds 0 to 4 as valid.
            m_nSelectBet = m_nRound;

            string name = Singleton<SYSTeamBattleSystem>.Instance().GetTeamName(m_nSelectTeamID);
            string question = m_bGuess ? string.Format(ConstString.GuessQuery, name, resdata.nCount) : string.Format(ConstString.UI_CupTeam_Support_Tip05, name);
            Singleton<UIManager>.Instance().ShowConfirmAskUI(question, OnSelectReqOk);
        }
    }

    void OnBetOK()
    {
        // Reads the event most recently stored in PlayerData and needs at least a team id and a
        // bet index.
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.intparam.Count < 2)
        {
            return;
        }
        int nTeamID = kEvent.intparam[0];
        int nBetindex = kEvent.intparam[1];
        // An index outside 0 to 4 leaves m_bBet false, so the player can still pick again.
        if (0 <= nBetindex && nBetindex <= MAXBETSINDEX)
        {
            // The redraw does not happen here; it follows when Update sees the TeamBet version
            // change.
            Singleton<SYSTeamBattleSystem>.Instance().UpdateBetsInfo();
            Singleton<SYSTeamBattleSystem>.Instance().UpdateTeamBetInfo(m_nRound, m_kTeam1.m_nTeamid, m_kTeam2.m_nTeamid);
            m_bBet = true;
        }
    }

    public void Fill(int round, int teamid1, int teamid2)
    {
        m_nRound = round;
        m_kTeam1.FillTeam(round, teamid1);
        m_kTeam2.FillTeam(round, teamid2);


        // Every toggled element is hidden first, so each branch below turns on only what it needs.
        m_kBG1.SetActive(false);
        m_kBG2.SetActive(false);
        m_kSelect1.SetActive(false);
        m_kSelect2.SetActive(false);
        m_kPromptBG.SetActive(false);
        m_kModeGuess.SetActive(false);
        m_kRewards.SetActive(false);
        m_kLabTitle.text = m_bGuess ? ConstString.UI_CupTeam_Base_Title2 : ConstString.UI_CupTeam_Support_Tip01;

        SYSTeamBattleSystem.OwnBet bet = Singleton<SYSTeamBattleSystem>.Instance().GetOwnBet();
        // No bet yet, or a bet record that is not joined: offer both select buttons.
        if (bet == null || !bet.join)
        {
            m_kSelect1.SetActive(true);
            m_kSelect2.SetActive(true);
            m_kSelectTip.SetActive(true);
            if (m_bGuess)
            {
                m_kModeGuess.SetActive(true);
                ShowGuessBet();
            }
            else
            {
                m_kPrompt.text = ConstString.UI_CupTeam_Support_Tip09;
                m_kRewards.SetActive(true);
                ShowRewards();
            }
            return;
        }
        m_kSelectTip.SetActive(false);
        m_kRewards.SetActive(true);
        ShowRewards();
        // The bet is on a team outside this matchup, so the prompt names that team and no side is
        // highlighted.
        if (bet.teamid != teamid1 && bet.teamid != teamid2)
        {
            m_kPrompt.text = ConstString.UI_CupTeam_Support_Tip09 + string.Format(ConstString.UI_CupTeam_Support_Tip10, Singleton<SYSTeamBattleSystem>.Instance().GetTeamName(bet.teamid));
            return;
        }
        m_kPromptBG.SetActive(true);
        m_kPrompt.text = ConstString.UI_CupTeam_Support_Tip09;
        // Moves the prompt bubble over the chosen side: x -130 for the left team, 150 for the
        // right.
        if (bet.teamid == m_kTeam1.m_nTeamid)
        {
            m_kBG1.SetActive(true);
            m_kPromptBG.transform.localPosition = new Vector3(-130, 160, -5);
        }
        else if (bet.teamid == m_kTeam2.m_nTeamid)
        {
            m_kBG2.SetActive(true);
            m_kPromptBG.transform.localPosition = new Vector3(150, 160, -5);
        }
    }

    void ShowGuessBet()
    {
        // The icons are made once, parented at 0.75 scale under the cost and gain slots; later
        // calls only change their data.
        if (m_kCostIcon == null || m_kGetIcon == null)
        {
            m_kCostIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kCostIcon.transform.parent = m_kGuessCost.transform;
            m_kCostIcon.transform.localPosition = Vector3.zero;
            m_kCostIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);

            m_kGetIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kGetIcon.transform.parent = m_kGuessGet.transform;
            m_kGetIcon.transform.localPosition = Vector3.zero;
            m_kGetIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);
        }
        CSVCupTeamBet.Item data = CSVCupTeamBet.Instance().GetItem(m_nRound + 1);
        if (data == null)
        {
            return;
        }
        m_kCostIcon.SetResData(SYSInfoSystem.Instance().FillResData(data.strBetValue));
        // The payout shown in guess mode is always strBetReward1.
        m_kGetIcon.SetResData(SYSInfoSystem.Instance().FillResData(data.strBetReward1));
    }

    void ShowRewards()
    {
        CSVCupTeamBet.Item data = CSVCupTeamBet.Instance().GetItem(m_nRound + 1);
        if (data == null)
        {
            return;
        }

        List<string> kRewards = new List<string>();
        for (int i = 1; i < 8; ++i)
        {
            // Fields are read by name through reflection, so the loop bound must match the item's
            // strBetReward fields; an entry is kept only if splitting on '|' gives exactly three
            // parts, as "x|y|z" does.
            string strResdata = data.GetType().GetField("strBetReward" + i).GetValue(data).ToString();
            if (strResdata.Split('|').Length == 3)
            {
                kRewards.Add(strResdata);
            }
        }

        // The seven icons are created on the first call and reused afterwards.
        if (m_kRewardIcons.Count == 0)
        {
            for (int i = 0; i < MAXREWARDCOUNT; ++i)
            {
                UIResIcon kResIcon = SYSInfoSystem.Instance().GetResIcon();
                kResIcon.transform.parent = m_kGridRewards.transform;
                kResIcon.transform.localPosition = Vector3.zero;
                kResIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);
                m_kRewardIcons.Add(kResIcon);
            }
        }

        // Kept entries fill the icons in order, so reward 3 lands in icon 2 if reward 2 was
        // dropped.
        for (int i = 0; i < kRewards.Count; ++i)
        {
            m_kRewardIcons[i].SetResData(SYSInfoSystem.Instance().FillResData(kRewards[i]));
        }
        // Asks the grid to lay out its children again after the icon data changed.
        m_kGridRewards.repositionNow = true;
    }
}
