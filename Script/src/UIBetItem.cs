/*
 * Shows one row in a team cup bet list. Fill stores the bet, builds five strings (round, team
 * name, state, bet amount, reward amount) for the label filler, and puts the reward button into
 * one of four looks. Clicking the button sends CS_CUP_TEAM_GET_REWARD with the bet's round. When
 * the TEAM_REWARD game event arrives, OnRewardOK switches this row to the collected look if the
 * event's first int matches its round. Fill must run before any click, since OnGetReward reads
 * m_kBet.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBetItem : MonoBehaviour {
    public CP_LabelFiller m_kFilter;
    public GameObject m_kButton;
    public GameObject m_kLabel;
    public GameObject m_kLabelGot;
    public GameObject m_kButtonBG;
    GameEventAttacher m_kRewardOK;

    public SYSTeamBattleSystem.OwnBet m_kBet { get; private set; }

    /// <summary>
    /// rounds is indexed by bet.round, so valid rounds are 0 to 3. state is indexed by bet.stage (0
    /// to 2), and index 2 is the ongoing text.
    /// </summary>
    string[] rounds = new string[] { ConstString.Final8, ConstString.Final4, ConstString.Final2, ConstString.Final };
    string[] state = new string[]{ ConstString.Win, ConstString.Lose, ConstString.OnGoing};

    void Awake()
    {
        UIEventListener.Get(m_kButton).onClick += OnGetReward;
        // The attacher is created here and the reference is only nulled in OnDestroy.
        m_kRewardOK = new GameEventAttacher(GameEventID.TEAM_REWARD, OnRewardOK);
    }

    void Start()
    {
        // Guess mode puts the button at x 310, otherwise at x 110.
        if (Singleton<SYSTeamBattleSystem>.Instance().IsGuessMode())
        {
            m_kButton.transform.localPosition = new Vector3(310, 45, 0);
        }
        else
        {
            m_kButton.transform.localPosition = new Vector3(110, 45, 0);
        }
    }

    void Update()
    {
    }
    void OnDestroy()
    {
        m_kRewardOK = null;
    }

    void OnGetReward(GameObject go)
    {
        // A reward already collected sends no request.
        if (m_kBet.got)
        {
            return;
        }
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        req.eventtype = (int)ProtocolType.CS_CUP_TEAM_GET_REWARD;
        req.intparam = new List<int>();
        req.intparam.Add(m_kBet.round);
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_CUP_TEAM_GET_REWARD);
    }

    void OnRewardOK()
    {
        var e = PlayerData.Instance().GetGameEvent();
        if (e.intparam.Count < 1)
        {
            return;
        }
        int r = e.intparam[0];
        // The event can belong to another row's round, so only the matching row changes.
        if (m_kBet.round == r)
        {
            m_kButton.collider.enabled = false;
            m_kButtonBG.SetActive(false);
            m_kLabel.SetActive(false);
            m_kLabelGot.SetActive(true);
        }
    }

    public void Fill(SYSTeamBattleSystem.OwnBet bet)
    {
        if (bet == null)
        {
            return;
        }
        m_kBet = bet;

        // Round and stage index the arrays directly, so values outside their ranges throw here.
        string sRound = rounds[bet.round];
        string sTeamName = Singleton<SYSTeamBattleSystem>.Instance().GetTeamName(bet.teamid);
        string sState = state[bet.stage];
        // Bet rows are keyed from 1, so round 0 reads row 1.
        CSVCupTeamBet.Item item = CSVCupTeamBet.Instance().GetItem(bet.round+1);
        string sBetValue = string.Empty;
        ResData val = SYSInfoSystem.Instance().FillResData(item.strBetValue);
        sBetValue = val.nCount.ToString();
        string sBetReward = string.Empty;
        // The four looks are: the current round that is not finished gets everything hidden and
        // the ongoing text; an unclaimed reward gets a clickable button; a claimed reward gets the
        // got label; no reward gets everything hidden.
        if (bet.round == Singleton<SYSTeamBattleSystem>.Instance().GetRound()
            && Singleton<SYSTeamBattleSystem>.Instance().GetStage() != SYSTeamBattleSystem.Stage.Finish)
        {
            m_kButton.collider.enabled = false;
            m_kButtonBG.SetActive(false);
            m_kLabel.SetActive(false);
            m_kLabelGot.SetActive(false);
            sState = state[2];	// on going
        }
        else if (bet.reward > 0
            && !bet.got)
        {
            m_kButton.collider.enabled = true;
            m_kButtonBG.SetActive(true);
            m_kLabel.SetActive(true);
            m_kLabelGot.SetActive(false);
        }
        else if (bet.reward > 0)
        {
            m_kButton.collider.enabled = false;
            m_kButtonBG.SetActive(false);
            m_kLabel.SetActive(false);
            m_kLabelGot.SetActive(true);
        }
        else
        {
            m_kButton.collider.enabled = false;
            m_kButtonBG.SetActive(false);
            m_kLabel.SetActive(false);
            m_kLabelGot.SetActive(false);
        }

        if (bet.reward > 0)
        {
            ResData val2 = SYSInfoSystem.Instance().FillResData(item.strBetReward1);
            sBetReward = val2.nCount.ToString();
        }
        else
        {
            sBetReward = string.Empty;
        }

        // Outside guess mode, the amount and reward columns are blank.
        if (!Singleton<SYSTeamBattleSystem>.Instance().IsGuessMode())
        {
            sBetValue = string.Empty;
            sBetReward = string.Empty;
        }
        List<string> l = new List<string>();
        l.Add(sRound);
        l.Add(sTeamName);
        l.Add(sState);
        l.Add(sBetValue);
        l.Add(sBetReward);

        // The filler receives the strings in this order: round, team, state, amount, reward.
        m_kFilter.Fill(l);
    }
}
