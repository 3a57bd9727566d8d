/*
 * Fetches the cross-server team contest's state by posting forms to the web service and caches
 * what comes back. Request builds the form and starts Fetch as a coroutine on Game. When the
 * download succeeds, Fetch hands the text to OnAnswer, which either replaces or merges the
 * matching cache and then raises that kind's version counter. The getters only read these caches,
 * so they return defaults or empty values until the matching Update call has been answered. The
 * stage, round and current bet all come from the winner answer.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using sanguoprotocol;
using UnityEngine;

/// <summary>
/// The cross-server top team contest ("cup team"): teams, members, bets, prices and results come
/// from the contest's web service (SdkInterface.Data.TopTeamUrl), asked with the project's url
/// parameters and answering JSON shaped like the classes below. Each answer raises its data
/// version, which the screens compare to redraw.
/// </summary>
public class SYSTeamBattleSystem : Singleton<SYSTeamBattleSystem>
{
    public enum DataVersion { Member, Notice, TeamBet, MyBet, Records, Winner, Count }
    public enum Stage { None, Guess, Fight, Finish }

    public class Team { public int teamid; public string teamname; public string servername; public int zhanli; public List<int> members = new List<int>(); }
    public class Member { public int playerid; public int teamid; public string name; public int zhanli; public int avatar; public SelfAvatar avatarInfo; public List<int> warriors = new List<int>(); }
    public class Challenge { public int playerid; public int round; public int attack; public int defence; public int lose; public uint nextCanAttackTime; }
    public class OwnBet { public int round; public int teamid; public int stage; public int reward; public bool got; public bool join; }
    public class RecordAbstract { public string attackname; public string defencename; public bool win; public SelfAvatar attackavatarInfo; public SelfAvatar defenceavatarInfo; public string battleid; }
    public class Winner { public int round; public int loseteamid; }
    public class TeamPrice { public int round; public int teamid; public int price; }
    public class TeamInfo { public List<Team> teams = new List<Team>(); public List<Member> members = new List<Member>(); public List<Challenge> challenges = new List<Challenge>(); public string notes = string.Empty; }
    public class WinnerInfo { public int round; public int stage; public bool guess; public List<Winner> winners = new List<Winner>(); }

    /// <summary>
    /// Holds one counter per DataVersion kind, indexed by the enum value. Count only sizes the
    /// array. A counter changes only when OnAnswer takes in an answer of that kind.
    /// </summary>
    private int[] m_arrVersion = new int[(int)DataVersion.Count];
    /// <summary>
    /// Teams keyed by teamid. The whole map is rebuilt on each team-info answer.
    /// </summary>
    private Dictionary<int, Team> m_kTeams = new Dictionary<int, Team>();
    /// <summary>
    /// Members keyed by playerid, rebuilt together with the teams.
    /// </summary>
    private Dictionary<int, Member> m_kMembers = new Dictionary<int, Member>();
    private List<Challenge> m_kChallenges = new List<Challenge>();
    private List<OwnBet> m_kBets = new List<OwnBet>();
    /// <summary>
    /// Price entries for each round and team pair. Unlike the other caches, these accumulate across
    /// answers.
    /// </summary>
    private List<TeamPrice> m_kPrices = new List<TeamPrice>();
    /// <summary>
    /// Starts as a default WinnerInfo, which means round 0, stage None, no guess mode and no losers
    /// until the first winner answer arrives.
    /// </summary>
    private WinnerInfo m_kWinnerInfo = new WinnerInfo();
    private string m_strNotes = string.Empty;

    public int GetDataVersion(DataVersion eVersion)
    {
        return m_arrVersion[(int)eVersion];
    }

    /// <summary>
    /// The contest group is the server list row of this server, -1 when it takes no part.
    /// </summary>
    public int GetGroupID()
    {
        int nServerId = SYSServerSystem.Instance().GetRealServerID();
        return CSVTopTeamServerList.Instance().GetItem(nServerId) != null ? nServerId : -1;
    }

    /// <summary>
    /// The season whose open time has passed and whose days have not run out, -1 for none.
    /// </summary>
    public int GetSeasonid()
    {
        // Converts the server's time, not the device clock, so the season check matches the
        // server.
        System.DateTime kNow = UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime());
        foreach (CSVTopTeamSeasons.Item kItem in CSVTopTeamSeasons.Instance().m_kItems.Values)
        {
            System.DateTime kOpen;
            // A season counts when open ≤ now < open + nDurationTime days. For example, with a
            // duration of 7, it is valid from the open moment itself up to but not including
            // exactly seven days later. Rows whose open time does not parse are skipped, and the
            // first match in dictionary order wins.
            if (System.DateTime.TryParse(kItem.strOpenTime, out kOpen) && kOpen <= kNow && kNow < kOpen.AddDays(kItem.nDurationTime))
                return kItem.id;
        }
        return -1;
    }

    public void UpdateTeamInfo() { Request(EUrlMethodType.EUMT_GETTEANINFO, -1, -1, -1); }
    public void UpdateBetsInfo() { Request(EUrlMethodType.EUMT_GETBETHISTORY, -1, -1, -1); }
    public void UpdateWinnerInfo() { Request(EUrlMethodType.EUMT_GETWINNERINFO, -1, -1, -1); }
    public void UpdateTeamBetInfo(int nRound, int nTeam1, int nTeam2) { Request(EUrlMethodType.EUMT_GETTEAMPRICE, nRound, nTeam1, nTeam2); }

    private void Request(EUrlMethodType eMethod, int nRound, int nFromTeam, int nToTeam)
    {
        string strUrl = Singleton<SdkInterface>.Instance().Data.TopTeamUrl;
        // Without a URL or a Game to run the coroutine, nothing is sent and no version changes.
        if (string.IsNullOrEmpty(strUrl) || Game.Instance() == null)
            return;
        WWWForm kForm = new WWWForm();
        kForm.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Method), CSVUtility.GetPhpMethodName(eMethod));
        kForm.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Serverid), SYSServerSystem.Instance().GetRealServerID());
        kForm.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Groupid), GetGroupID());
        kForm.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Seasonid), GetSeasonid());
        kForm.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Playerid), (int)PlayerData.Instance().GetPlayerID());
        // The Update* wrappers pass -1 as the round, so only UpdateTeamBetInfo with a round of 0
        // or more adds the round and team fields.
        if (nRound >= 0)
        {
            kForm.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_Roundid), nRound);
            kForm.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_FromTeamid), nFromTeam);
            kForm.AddField(CSVUtility.GetUrlParamName(EUrlParamType.EUPT_ToTeamid), nToTeam);
        }
        Game.Instance().StartCoroutine(Fetch(eMethod, new WWW(strUrl, kForm)));
    }

    private IEnumerator Fetch(EUrlMethodType eMethod, WWW kWWW)
    {
        yield return kWWW;
        // On a failed download the error is only logged, and the caches and versions stay as they
        // were.
        if (string.IsNullOrEmpty(kWWW.error))
            OnAnswer(eMethod, kWWW.text);
        else
            Debug.LogWarning("Top team " + eMethod + ": " + kWWW.error);
    }

    /// <summary>
    /// Takes one answer of the web service into the contest state.
    /// </summary>
    public void OnAnswer(EUrlMethodType eMethod, string strJson)
    {
        // Method types not handled here are ignored, and no version is raised for them.
        switch (eMethod)
        {
            case EUrlMethodType.EUMT_GETTEANINFO:
                TeamInfo kInfo = JsonMapper.ToObject<TeamInfo>(strJson);
                m_kTeams.Clear();
                // If two teams share a teamid, the later one in the answer replaces the earlier.
                kInfo.teams.ForEach(t => m_kTeams[t.teamid] = t);
                m_kMembers.Clear();
                kInfo.members.ForEach(m => m_kMembers[m.playerid] = m);
                // The parsed list is stored as it is, so GetChallenge searches exactly what the
                // service sent.
                m_kChallenges = kInfo.challenges;
                // A missing notes value becomes an empty string, so GetLeaveMessage never returns
                // null after this point.
                m_strNotes = kInfo.notes ?? string.Empty;
                // The team-info answer raises both Member and Notice, because it carries the
                // rosters and the notes together.
                ++m_arrVersion[(int)DataVersion.Member];
                ++m_arrVersion[(int)DataVersion.Notice];
                break;
            case EUrlMethodType.EUMT_GETBETHISTORY:
                m_kBets = JsonMapper.ToObject<List<OwnBet>>(strJson);
                ++m_arrVersion[(int)DataVersion.MyBet];
                break;
            case EUrlMethodType.EUMT_GETWINNERINFO:
                m_kWinnerInfo = JsonMapper.ToObject<WinnerInfo>(strJson);
                ++m_arrVersion[(int)DataVersion.Winner];
                break;
            case EUrlMethodType.EUMT_GETTEAMPRICE:
                foreach (TeamPrice kPrice in JsonMapper.ToObject<List<TeamPrice>>(strJson))
                {
                    // Merges by round and team: an incoming price replaces the stored one for the
                    // same pair, while entries for other pairs are kept. For example, holding
                    // (1,5) and (1,6) and receiving (1,5) leaves one new (1,5) and the old (1,6).
                    m_kPrices.RemoveAll(p => p.round == kPrice.round && p.teamid == kPrice.teamid);
                    m_kPrices.Add(kPrice);
                }
                ++m_arrVersion[(int)DataVersion.TeamBet];
                break;
        }
    }

    public int GetRound() { return m_kWinnerInfo.round; }
    /// <summary>
    /// The service's stage number maps onto the enum in order: 0 None, 1 Guess, 2 Fight, 3 Finish.
    /// </summary>
    public Stage GetStage() { return (Stage)m_kWinnerInfo.stage; }
    public bool IsGuessMode() { return m_kWinnerInfo.guess; }
    public bool CanGuess() { return GetStage() == Stage.Guess; }
    /// <summary>
    /// Lineups can be changed only in the same stage as guessing.
    /// </summary>
    public bool CanBuzhen() { return GetStage() == Stage.Guess; }
    public bool CanFight() { return GetStage() == Stage.Fight; }
    public string GetLeaveMessage() { return m_strNotes; }
    public bool TeamValid(int nTeamId) { return m_kTeams.ContainsKey(nTeamId); }

    public Team GetTeamInfo(int nTeamId)
    {
        Team kTeam = null;
        m_kTeams.TryGetValue(nTeamId, out kTeam);
        return kTeam;
    }

    public string GetTeamName(int nTeamId)
    {
        Team kTeam = GetTeamInfo(nTeamId);
        return kTeam == null ? string.Empty : kTeam.teamname;
    }

    public List<int> GetTeamMembers(int nTeamId)
    {
        Team kTeam = GetTeamInfo(nTeamId);
        // Returns the cached team's own list, so a caller that changes it changes the cache until
        // the next team answer. An unknown team gets a fresh empty list.
        return kTeam == null ? new List<int>() : kTeam.members;
    }

    public Member GetMemberInfo(int nPlayerId)
    {
        Member kMember = null;
        m_kMembers.TryGetValue(nPlayerId, out kMember);
        return kMember;
    }

    public List<int> GetMemberWarriors(int nPlayerId)
    {
        Member kMember = GetMemberInfo(nPlayerId);
        return kMember == null ? new List<int>() : kMember.warriors;
    }

    public int GetTeamByPID(int nPlayerId)
    {
        Member kMember = GetMemberInfo(nPlayerId);
        // -1 marks a player who is not in the member cache.
        return kMember == null ? -1 : kMember.teamid;
    }

    /// <summary>
    /// 1 when the player is of the team, 2 when of another team, 0 when of none.
    /// </summary>
    public int GetTeamAndMemberRelation(int nTeamId, int nPlayerId)
    {
        int nTeam = GetTeamByPID(nPlayerId);
        // Any negative team id, including the -1 for unknown players, counts as belonging to no
        // team.
        return nTeam < 0 ? 0 : (nTeam == nTeamId ? 1 : 2);
    }

    public Challenge GetChallenge(int nRound, int nPlayerId)
    {
        // Never returns null. An unknown round or player gets a zeroed Challenge, which HaveFight
        // reads as no attack made.
        return m_kChallenges.Find(c => c.round == nRound && c.playerid == nPlayerId) ?? new Challenge();
    }

    public bool HaveFight(int nRound, int nPlayerId)
    {
        return GetChallenge(nRound, nPlayerId).attack > 0;
    }

    /// <summary>
    /// A team is out from the round it lost in.
    /// </summary>
    public bool GetTeamAlive(int nRound, int nTeamId)
    {
        // For example, a team recorded as losing in round 2 is alive for round 1 but not for
        // rounds 2 or 3.
        return !m_kWinnerInfo.winners.Exists(w => w.loseteamid == nTeamId && w.round <= nRound);
    }

    public int GetTeamPrice(int nRound, int nTeamId)
    {
        // A pair with no price entry yet reads as 0.
        TeamPrice kPrice = m_kPrices.Find(p => p.round == nRound && p.teamid == nTeamId);
        return kPrice == null ? 0 : kPrice.price;
    }

    public OwnBet GetOwnBet()
    {
        // Matches against the round from the winner answer, so before that answer arrives it looks
        // for round 0. Returns null when no bet exists for the round.
        return m_kBets.Find(b => b.round == GetRound());
    }

    public List<OwnBet> GetOwnHistoryBets()
    {
        // This is the cached list itself, and it is replaced, not edited, by the next bet-history
        // answer.
        return m_kBets;
    }

    /// <summary>
    /// Battle records are not asked of the service by any screen, so there are none.
    /// </summary>
    public List<RecordAbstract> GetRecord(int nRound, int nTeam1, int nTeam2)
    {
        return new List<RecordAbstract>();
    }
}
