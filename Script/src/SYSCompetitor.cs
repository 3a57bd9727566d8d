/*
 * Tracks the competitor arena for the client. PlayerData's rank and battle data are read into
 * m_iCompetitotPoint and m_kBattleRecordList when OnRankInfo and OnBattleInfo are called; the team
 * query reply replaces m_kTeamInfo and is broadcast. GetWorldCupStage picks the stage from the
 * server's team window first, then from the season rows, and sets m_iSeasonID on the way. The team
 * getters read m_kTeamInfo and return empty results or null while it is missing; the requests send
 * GameEvents with at most one parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using UnityEngine;

/// <summary>
/// The competitor arena and its world cup teams: the ranking and battle records PlayerData stores,
/// the team list the team query answers, and the stage, from the team building window the server
/// sends or else the season rows of CSVCompetitorInfo.
/// </summary>
public class SYSCompetitor : Singleton<SYSCompetitor>
{
    public int m_iSeasonID = 0;
    public int m_iCompetitotPoint = 0;
    /// <summary>
    /// Set by ReqCancelFindTarget; nothing here clears it.
    /// </summary>
    public bool m_bCancelFind = false;
    public List<CompetitorData> m_kBattleRecordList = new List<CompetitorData>();

    private CompetitorTeamInfo m_kTeamInfo = null;

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_COMPETITOR_TEAM_QUERY, OnRecTeamInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_COMPETITOR_TEAM_SAME_NAME, OnRecSameName);
    }

    public void OnRankInfo()
    {
        ArenaTotalRank kRank = PlayerData.Instance().GetDataObject<ArenaTotalRank>(DataTypeIndex.DTI_CompetitorRankInfo);
        if (kRank == null || kRank.kTotalRank == null)
            return;
        foreach (ArenaTotalRankData kData in kRank.kTotalRank)
        {
            // The player id is compared as an int; with several matches the last wins, and no
            // match keeps the previous point.
            if (kData != null && kData.playerID == (int)PlayerData.Instance().GetPlayerID())
                m_iCompetitotPoint = kData.iTotalValue;
        }
    }

    public void OnBattleInfo()
    {
        CompetitorInfo kInfo = PlayerData.Instance().GetDataObject<CompetitorInfo>(DataTypeIndex.DTI_CompetitorBattleInfo);
        // Missing data gives an empty list rather than null.
        m_kBattleRecordList = (kInfo != null && kInfo.kCompetitorInfo != null) ? kInfo.kCompetitorInfo : new List<CompetitorData>();
    }

    private void OnRecTeamInfo(int iMsgType, MemoryStream kStream)
    {
        // A failed read leaves null, so the stage falls back to the season rows; the broadcast
        // goes out either way.
        m_kTeamInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CompetitorTeamInfo)) as CompetitorTeamInfo;
        MessageHelper.Broadcast(MessageName.MN_WorldCup_TeamInfo);
    }

    private void OnRecSameName(int iMsgType, MemoryStream kStream)
    {
        // The message content is not read; the broadcast carries a null GameObject.
        MessageHelper.Broadcast<GameObject>(MessageName.MN_WorldCup_TeamNameError, null);
    }

    /// <summary>
    /// Team building while the server's team window is open; otherwise open within a season's
    /// start and end time (that season becomes m_iSeasonID), else waiting for the next season.
    /// </summary>
    public ECompetitorStage GetWorldCupStage()
    {
        ulong nNow = Singleton<UT_TimeSystem>.Instance().GetServerTime();
        // The window includes its start and excludes its end.
        if (m_kTeamInfo != null && m_kTeamInfo.startTime <= nNow && nNow < m_kTeamInfo.endTime)
            return ECompetitorStage.ECOMP_STAGE_BUILD_TEAM;
        DateTime kNow = UT_TimeSystem.CTimeToDate(nNow);
        // Rows with unparsable times are skipped. Every row not yet ended sets m_iSeasonID and the
        // first already started returns, so when none has started the id is that of the last
        // unended row in table order.
        foreach (CSVCompetitorInfo.Item kItem in CSVCompetitorInfo.Instance().m_kItems.Values)
        {
            DateTime kStart, kEnd;
            if (!DateTime.TryParse(kItem.strStartTime, out kStart) || !DateTime.TryParse(kItem.strEndTime, out kEnd))
                continue;
            if (kNow < kEnd)
            {
                m_iSeasonID = kItem.id;
                if (kNow >= kStart)
                    return ECompetitorStage.ECOMP_STAGE_OPENED;
            }
        }
        return ECompetitorStage.ECOMP_STAGE_WAIT_OPEN;
    }

    public bool CheckCompetitorState(ECompetitorStage eStage)
    {
        return GetWorldCupStage() == eStage;
    }

    public CompetitorTeamInfo GetCompetitorTeamInfo()
    {
        return m_kTeamInfo;
    }

    public CompetitorTeam GetMyCompetitorTeam()
    {
        if (m_kTeamInfo == null || m_kTeamInfo.teamList == null)
            return null;
        int nMe = (int)PlayerData.Instance().GetPlayerID();
        // The first team listing the player, or null.
        return m_kTeamInfo.teamList.Find(t => t.members != null && t.members.Exists(m => m.playerID == nMe));
    }

    /// <summary>
    /// Every player who may join a team: the team members and the free ones.
    /// </summary>
    public List<int> GetCompetitorMemberId()
    {
        List<int> kList = new List<int>();
        if (m_kTeamInfo == null)
            return kList;
        if (m_kTeamInfo.teamList != null)
        {
            foreach (CompetitorTeam kTeam in m_kTeamInfo.teamList)
            {
                if (kTeam.members != null)
                    kList.AddRange(kTeam.members.ConvertAll(m => m.playerID));
            }
        }
        if (m_kTeamInfo.freeMembers != null)
            kList.AddRange(m_kTeamInfo.freeMembers.ConvertAll(m => m.playerID));
        return kList;
    }

    /// <summary>
    /// The members of the player's team, ranked by fighting power.
    /// </summary>
    public List<WorldCupMember> GetCompetitorMember()
    {
        List<WorldCupMember> kList = new List<WorldCupMember>();
        CompetitorTeam kTeam = GetMyCompetitorTeam();
        if (kTeam == null || kTeam.members == null)
            return kList;
        List<CompetitorTeamMember> kMembers = new List<CompetitorTeamMember>(kTeam.members);
        // Sorts a copy by fighting power, highest first, so teamList keeps its order; List.Sort
        // does not keep the order of ties.
        kMembers.Sort((a, b) => b.zhanli.CompareTo(a.zhanli));
        for (int i = 0; i < kMembers.Count; ++i)
        {
            WorldCupMember kMember = new WorldCupMember();
            kMember.name = kMembers[i].playerName;
            // Ranks start at 1, and state holds the fighting power as text.
            kMember.rank = (i + 1).ToString();
            kMember.state = kMembers[i].zhanli.ToString();
            kList.Add(kMember);
        }
        return kList;
    }

    public string OnCheckTeamName(string strName)
    {
        return SYSNameSystem.Instance().OnCheckName(strName);
    }

    private void Send(ProtocolType eType, GameEvent kEvent)
    {
        Game.Instance().GetNetMsgSender().Send(kEvent, eType);
    }

    public void OnReqCompetitorCreateTeam(string strName)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.strparam = new List<string>();
        kEvent.strparam.Add(strName);
        Send(ProtocolType.CS_COMPETITOR_TEAM_CREATE, kEvent);
    }

    public void OnReqCompetitorJoinTeam(int nTeamId)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add(nTeamId);
        Send(ProtocolType.CS_COMPETITOR_TEAM_JOIN, kEvent);
    }

    /// <summary>
    /// These requests send an empty GameEvent.
    /// </summary>
    public void OnReqCompetitorLeaveTeam() { Send(ProtocolType.CS_COMPETITOR_TEAM_LEAVE, new GameEvent()); }
    public void ReqBattleInfo() { Send(ProtocolType.CS_COMPETITOR_REQ_BATTLE_INFO, new GameEvent()); }
    public void ReqRankInfo() { Send(ProtocolType.CS_COMPETITOR_REQ_RANK_INFO, new GameEvent()); }
    public void ReqFindTarget() { Send(ProtocolType.CS_COMPETITOR_FIND_TARGET, new GameEvent()); }
    public void ReqDoBattle() { Send(ProtocolType.CS_COMPETITOR_DO_BATTLE_TARGET, new GameEvent()); }

    public void ReqCancelFindTarget()
    {
        Send(ProtocolType.CS_COMPETITOR_CANCEL_FIND_TARGET, new GameEvent());
        // The flag is set after the request is sent, whatever the reply.
        m_bCancelFind = true;
    }
}
