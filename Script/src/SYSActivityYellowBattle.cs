/*
 * Keeps the client's side of the yellow battle activity. InitEx registers three server replies
 * that fill the activity's fighting power and player ranking, the player's fatigue, kills and rest
 * time, and a queue of notices; activity events set the matched level and the fatigue gained. Each
 * change except a new notice increments m_nDirtyFlag, which GetDrityFlag exposes. Requests all go
 * through SendEvent as CS_ACTIVITY_EVENT. NPC prompts compare the activity's fighting power
 * against the CSVYellowBattleNPCOpen rows and remember which NPCs were already prompted.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;

/// <summary>
/// Yellow battle activity: the server's activity, player and notice replies keep its state, and
/// its activity events (intparam[1] an EActivityYellowBattleMsgType) set the matched level and the
/// fatigue gained. Requests go out as activity events of the same types.
/// </summary>
public class SYSActivityYellowBattle : SYSAcivityBase
{
    /// <summary>
    /// Before the first activity info this is 1, so an NPC counts as open only when its row's value
    /// is at least 1; YBMT_ActivityOver sets it to 0.
    /// </summary>
    private long m_nActivityZhanli = 1;
    private int m_nBattleLevel = 0;
    private int m_nZhanliLevel = 0;
    private int m_nGainFatigue = 0;
    /// <summary>
    /// A counter, not a bool: it only grows, so a reader compares it with the value it saw last.
    /// </summary>
    private int m_nDirtyFlag = 0;
    private bool m_bFirstEnter = true;
    private bool m_bShowRest = false;
    private bool m_bUIOpen = false;
    private YellowBattlePlayerInfo m_kPlayerInfo = new YellowBattlePlayerInfo();
    private RewardGuildInfo m_kGuildInfo = null;
    private Dictionary<int, RewardPlayerInfo> m_kRankPlayers = new Dictionary<int, RewardPlayerInfo>();
    private Dictionary<int, RewardPlayerInfo> m_kRankGuilds = new Dictionary<int, RewardPlayerInfo>();
    private List<string> m_kNotices = new List<string>();
    /// <summary>
    /// NPC ids already prompted; only SetNpcPromptOver adds to it and nothing here removes them.
    /// </summary>
    private HashSet<int> m_kPromptedNpc = new HashSet<int>();

    public override bool InitEx(CSVActivity.Item rItem)
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_YELLOWBATTLE_ACTIVITYINFO, OnActivityInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_YELLOWBATTLE_PLAYERINFO, OnPlayerInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_YELLOWBATTLE_NOTICE, OnNotice);
        return true;
    }

    private void OnActivityInfo(int iMsgType, MemoryStream kStream)
    {
        SCYellowBattleActivityInfo kInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCYellowBattleActivityInfo)) as SCYellowBattleActivityInfo;
        if (kInfo == null)
            return;
        m_nActivityZhanli = kInfo.nZhanli;
        // The ranking is rebuilt from each message; records sharing a rank keep the last one, and
        // a null name becomes empty.
        m_kRankPlayers.Clear();
        if (kInfo.playerRecord != null)
        {
            foreach (SCYellowBattlePlayerRecord kRecord in kInfo.playerRecord)
            {
                RewardPlayerInfo kPlayer = new RewardPlayerInfo();
                kPlayer.m_sName = kRecord.sName ?? string.Empty;
                kPlayer.m_nKilledWarriors = kRecord.nKilledWarriors;
                m_kRankPlayers[kRecord.nRank] = kPlayer;
            }
        }
        ++m_nDirtyFlag;
    }

    private void OnPlayerInfo(int iMsgType, MemoryStream kStream)
    {
        SCYellowBattlePlayerInfo kInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCYellowBattlePlayerInfo)) as SCYellowBattlePlayerInfo;
        if (kInfo == null)
            return;
        // The rest screen is shown once when a rest starts.
        if (m_kPlayerInfo.m_fLeftRestTime == 0 && kInfo.nLeftTime > 0)
            m_bShowRest = true;
        // The rest check above reads the previous rest time, so it must stay ahead of this
        // overwrite: old 0 and new 30 sets m_bShowRest, old 12 and new 30 does not.
        m_kPlayerInfo.m_nFatigue = kInfo.nFatigue;
        m_kPlayerInfo.m_nKillWarriors = kInfo.nKilledWarriors;
        m_kPlayerInfo.m_fLeftRestTime = kInfo.nLeftTime;
        ++m_nDirtyFlag;
    }

    private void OnNotice(int iMsgType, MemoryStream kStream)
    {
        SCYellowBattleNotices kInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCYellowBattleNotices)) as SCYellowBattleNotices;
        if (kInfo == null || kInfo.kNotice == null)
            return;
        // Row 1 is the notice text, formatted with the name as {0} and fighting power as {1};
        // without the row only the name is queued.
        CSVYellowBattleNotice.Item kItem = CSVYellowBattleNotice.Instance().GetItem(1);
        foreach (SCYellowBattleOneNotice kNotice in kInfo.kNotice)
        {
            m_kNotices.Add(kItem == null ? kNotice.sName : string.Format(kItem.strText, kNotice.sName, kNotice.nZhanli));
        }
    }

    public override void OnAcivityEvent(GameEvent kGameEvent)
    {
        // The type sits at index 1, so events with fewer than two ints are ignored.
        if (kGameEvent.intparam.Count < 2)
            return;
        switch ((EActivityYellowBattleMsgType)kGameEvent.intparam[1])
        {
            case EActivityYellowBattleMsgType.YBMT_Level:
                // A level event needs four ints; a shorter one leaves both levels as they were but
                // still increments the flag below.
                if (kGameEvent.intparam.Count >= 4)
                {
                    m_nBattleLevel = kGameEvent.intparam[2];
                    m_nZhanliLevel = kGameEvent.intparam[3];
                }
                break;
            case EActivityYellowBattleMsgType.YBMT_Fight:
                m_nBattleLevel = 0;
                break;
            case EActivityYellowBattleMsgType.YBMT_Fatigue:
                if (kGameEvent.intparam.Count >= 3)
                    m_nGainFatigue += kGameEvent.intparam[2];
                break;
            case EActivityYellowBattleMsgType.YBMT_ActivityOver:
                m_nActivityZhanli = 0;
                break;
        }
        // Reached for every event with at least two ints, including types not handled above.
        ++m_nDirtyFlag;
    }

    private void SendEvent(EActivityYellowBattleMsgType eType, int nParam)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        // Layout: activity id, message type, then one parameter, 0 for requests that need none.
        kEvent.intparam.Add(m_iAcivityID);
        kEvent.intparam.Add((int)eType);
        kEvent.intparam.Add(nParam);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_ACTIVITY_EVENT);
    }

    public void SendJoinReq(int nLevel)
    {
        SendEvent(EActivityYellowBattleMsgType.YBMT_Level, nLevel);
    }

    public void SendBuyReq()
    {
        SendEvent(EActivityYellowBattleMsgType.YBMT_Buy, 0);
    }

    public void SendUpdatePlayerDataReq()
    {
        SendEvent(EActivityYellowBattleMsgType.YBMT_Playerinfo, 0);
    }

    /// <summary>
    /// An NPC comes out once the activity's remaining fighting power drops to the value in its row.
    /// </summary>
    public bool IsNpcOpen(EActivityYellowBattleNPC eNpc)
    {
        CSVYellowBattleNPCOpen.Item kItem = CSVYellowBattleNPCOpen.Instance().GetItem((int)eNpc);
        long nZhanli = 0;
        // A missing row or an unparsable value means closed; a row of 5000 and a fighting power of
        // 4800 means open.
        return kItem != null && long.TryParse(kItem.strZhanli, out nZhanli) && m_nActivityZhanli <= nZhanli;
    }

    public bool IsNpcPrompt(EActivityYellowBattleNPC eNpc)
    {
        // Prompts only while the UI is open and only for NPCs not yet marked by SetNpcPromptOver.
        return m_bUIOpen && IsNpcOpen(eNpc) && !m_kPromptedNpc.Contains((int)eNpc);
    }

    public void SetNpcPromptOver()
    {
        // Only NPCs open now are marked, so one that opens later still prompts.
        for (int i = (int)EActivityYellowBattleNPC.YBNPC_Zhangmancheng; i < (int)EActivityYellowBattleNPC.YBNPC_MAX; ++i)
        {
            if (IsNpcOpen((EActivityYellowBattleNPC)i))
                m_kPromptedNpc.Add(i);
        }
    }

    public long GetActivityZhanli() { return m_nActivityZhanli; }
    public int GetBattleLevel() { return m_nBattleLevel; }
    public int GetZhanliLevel() { return m_nZhanliLevel; }
    public int GetDrityFlag() { return m_nDirtyFlag; }
    public int GetGainFatigue() { return m_nGainFatigue; }
    public void ResettGainFatigue() { m_nGainFatigue = 0; }
    public bool GetFirstEnter() { return m_bFirstEnter; }
    public void SetFirstEnter(bool bFlag) { m_bFirstEnter = bFlag; }
    public bool GetShowRest() { return m_bShowRest; }
    public void ResetShowRest() { m_bShowRest = false; }
    public bool IsResting() { return m_kPlayerInfo.m_fLeftRestTime > 0; }
    public void SetUIOpen(bool bOpen) { m_bUIOpen = bOpen; }
    /// <summary>
    /// Does nothing.
    /// </summary>
    public void SetInYellowBattle(bool bIn) { }
    public YellowBattlePlayerInfo GetPlayerInfo() { return m_kPlayerInfo; }
    public RewardGuildInfo GetGuildInfo() { return m_kGuildInfo; }
    public Dictionary<int, RewardPlayerInfo> GetRankPlayers() { return m_kRankPlayers; }
    public Dictionary<int, RewardPlayerInfo> GetRankGuilds() { return m_kRankGuilds; }

    public string GetNoticeFront()
    {
        // Notices form a queue read from the front, in arrival order.
        return m_kNotices.Count > 0 ? m_kNotices[0] : string.Empty;
    }

    public void RemoveNoticeFront()
    {
        if (m_kNotices.Count > 0)
            m_kNotices.RemoveAt(0);
    }
}
