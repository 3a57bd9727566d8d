/*
 * Caches leaderboard data on the client, keyed by rank type id. Init registers OnRecieveTopList
 * for toplist replies and a parser for champion broadcasts. An unchanged reply only re-announces
 * its type. A changed reply replaces that type's cached TopListInfo, is forwarded to the arena,
 * bandit or kungfu systems, and raises MN_Get_RankData. RequestUpdate sends a query that carries
 * the cached updateTime. Update re-requests the last received type whenever 1800 server-time units
 * have passed since SetLoginStartTime, and flags the next reply to show a scrolling notice.
 * GetRankItems builds display rows; arena and guild rows come from other systems, not from this
 * cache.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using System.IO;

public class SYSRankingSystem : Singleton<SYSRankingSystem>
{
    /// <summary>
    /// One display row. Rows built from a toplist reply store the reply's param2 in maxZhanli and
    /// its score as text in param2. Other rank types fill param1 to param3 with their own column
    /// text.
    /// </summary>
    public class TopListItem
    {
        public ERankType eType; // 排行榜类型
        public int playerID;
        public string playername;
        public int head;
        public int maxZhanli;
        public int rank;
        public string guildName;
        public int serverId;
        public int nMaxCount;

        public string param1;
        public string param2;
        public string param3;

		public uint recordTime;

        public List<TopRewardData> rewardList;
        public sanguoprotocol.SelfAvatar avatarInfo;
        public List<sanguoprotocol.GlobalPlayer> kTeamPlayer;

        /// <summary>
        /// param3 and nMaxCount keep their defaults, null and 0. rewardList and kTeamPlayer start
        /// as empty lists, but OnRecieveTopList may later replace rewardList with null.
        /// </summary>
        public TopListItem()
        {
            playerID = 0;
            playername = string.Empty;
            head = 0;
            maxZhanli = 0;
            rank = 0;
            guildName = string.Empty;
            param1 = string.Empty;
            param2 = string.Empty;
            rewardList = new List<TopRewardData>();
            avatarInfo = null;
			recordTime = 0;
            kTeamPlayer = new List<sanguoprotocol.GlobalPlayer>();
        }
    }

    /// <summary>
    /// One reward entry. nType is read as an ERewardType. nCount is the amount, nParam1 is an extra
    /// number parsed from the attachment parameter, and strParam is that parameter as raw text.
    /// </summary>
    public class TopRewardData
    {
        public int nType;
        public int nCount;
        public int nParam1;
        public string strParam;
        public TopRewardData()
        {
            nType = 0;
            nCount = 0;
            nParam1 = 0;
            strParam = string.Empty;
        }
    }

    /// <summary>
    /// Cached state for one rank type. rankItems stays null until a changed reply arrives, and
    /// updateTime is sent back to the server by RequestUpdate.
    /// </summary>
    public class TopListInfo
    {
        public int nRankType;
        public int updateTime;
        public int resetTime;
        public int nMyRank;
        public List<TopListItem> rankItems;

        public TopListInfo()
        {
            nRankType = 0;
            updateTime = 0;
            resetTime = 0;
            rankItems = null;
        }
    }

    /// <summary>
    /// Caps how many rows are joined into the scrolling rank notice.
    /// </summary>
    private const int Max_Show_Count = 10;
    /// <summary>
    /// Keyed by the reply's topCsvID. Both replies and RequestUpdate create entries, so an entry
    /// can exist with null rankItems and zero times.
    /// </summary>
    private Dictionary<int, TopListInfo> m_TopList = new Dictionary<int, TopListInfo>();
    /// <summary>
    /// Server time of the last periodic refresh. A value of 0 keeps CheckLoginTime from ever
    /// refreshing.
    /// </summary>
    private ulong m_nLoginStartTime;
    /// <summary>
    /// Rank type of the most recent reply. The periodic refresh re-requests this type.
    /// </summary>
    private int m_nRankType;
    /// <summary>
    /// Set by the periodic refresh. The next reply, changed or not, then shows one notice and
    /// clears the flag.
    /// </summary>
    private bool bWaitForMsg = false;

    /// <summary>
    /// Replaced by each received reply. On a changed reply, this same instance is handed to the
    /// arena, bandit or kungfu system.
    /// </summary>
    private sanguoprotocol.SCTopList m_kTopListData = new sanguoprotocol.SCTopList();

    public SYSRankingSystem()
    {

    }

    /// <summary>
    /// Nothing reaches this cache until these handlers are registered.
    /// </summary>
    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_TOPLIST_REP, OnRecieveTopList);
        Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_Toplist_Champion, OnBroadcastToplistInfo);
    }

    /// <summary>
    /// intParam[0] selects the CSVTopList row, and strParam[0], the champion's name, fills the {0}
    /// slot of that row's strChampionTitle. If either list is empty or the row is missing, the
    /// method returns false and the output stays empty.
    /// </summary>
    public bool OnBroadcastToplistInfo(int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput)
    {
        strOutput = string.Empty;
        if (strParam == null || strParam.Count < 1) return false;
        if (intParam == null || intParam.Count < 1) return false;
	
        CSVTopList.Item kItem = CSVTopList.Instance().GetItem(intParam[0]);
        if (kItem == null) return false;
        strOutput = string.Format(kItem.strChampionTitle, strParam[0]);
	
        return true;
    }

    private void OnRecieveTopList(int iMsgType, MemoryStream kStream)
    {
        // If the stream does not deserialize to an SCTopList, the `as` cast yields null and the
        // handler returns with m_TopList untouched.
        this.m_kTopListData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCTopList)) as sanguoprotocol.SCTopList;
        if (m_kTopListData == null)
        {
            return;
        }

        int eRankType = m_kTopListData.topCsvID;
        m_nRankType = eRankType;

        // 如果没有变化
        if(!m_kTopListData.changed)
        {
            // Unchanged reply: the cached rows stay, but a pending notice is still shown and
            // listeners are still told this type is ready.
            ShowRankNotice();
            MessageHelper.Broadcast<int>(MessageName.MN_Get_RankData, eRankType);
            return;
        }

        // A changed reply for a type not seen before creates its entry. Times and the own rank are
        // overwritten on every changed reply.
        if(!m_TopList.ContainsKey(eRankType))
        {
            m_TopList[eRankType] = new TopListInfo();
        }
        TopListInfo topListInfo = m_TopList[eRankType];
        topListInfo.nRankType = eRankType;
        topListInfo.resetTime = m_kTopListData.nextResetDate;
        topListInfo.updateTime = m_kTopListData.updateDate;
        // selfParam is stored as the own rank. GetRankByID reads it only for ERT_Bandits.
        topListInfo.nMyRank = m_kTopListData.selfParam;

        // 保存数据
        if (topListInfo.rankItems == null)
        {
            topListInfo.rankItems = new List<TopListItem>();
        }

        // Rows are rebuilt from scratch. A changed reply without topItems leaves an empty list,
        // not the previous rows.
        if (m_kTopListData.topItems != null)
        {
            topListInfo.rankItems.Clear();
            for (int i = 0; i < m_kTopListData.topItems.Count; i++)
            {
                TopListItem data = new TopListItem();
                sanguoprotocol.SCTopItem item = m_kTopListData.topItems[i];


                data.eType = (ERankType)eRankType;
                data.rank = item.rank;
                data.playername = item.playername;
                // Column mapping: the reply's param2 goes to maxZhanli, its score becomes the
                // param2 text, and param1 is kept as text.
                data.maxZhanli = item.param2;
                data.head = item.avatarID;
                data.playerID = item.playerID;
                data.param1 = item.param1.ToString();
                data.param2 = item.score.ToString();
                data.guildName = item.guildName;
                // The reward preview is looked up by zero-based position i, not by item.rank. It
                // is null when GetTopRewardData finds no config entry or mail.
                data.rewardList = GetTopRewardData(eRankType, i);
                data.serverId = item.serverID;
                data.avatarInfo = item.avatarInfo;
                data.kTeamPlayer = item.kTeamPlayer;
                data.recordTime = item.recordTime;

                topListInfo.rankItems.Add(data);
            }
        }
        else
        {
            topListInfo.rankItems.Clear();
        }

        // These hand-offs run after the cache for this type has been rebuilt.
        if (eRankType == (int)ERankType.ERT_TopArena)
        {
            Singleton<SYSTopArenaSystem>.Instance().SetRankingListData(m_kTopListData);
        }

        if (eRankType == (int)ERankType.ERT_TopArena_Last)
        {
            Singleton<SYSTopArenaSystem>.Instance().SetRankingListData_Last(m_kTopListData);
        }

        if (eRankType == (int)ERankType.ERT_Bandits)
        {
            Singleton<SYSBanditSystem>.Instance().SetRankingListData(m_kTopListData);
        }

        // Runs before the kungfu hand-off and the final broadcast, so a pending notice reads the
        // rows just rebuilt.
        ShowRankNotice();

        if (eRankType == (int)ERankType.ERT_KungfuDaily)
        {
            Singleton<SYSKungfuSystem>.Instance().SetKungfuDailyTopListData(m_kTopListData);
        }

        MessageHelper.Broadcast<int>(MessageName.MN_Get_RankData, eRankType);
    }

    /// <summary>
    /// Acts once per periodic refresh. It clears bWaitForMsg first and builds a notice only when
    /// the last reply was ERT_Explores. The text is UI_RankNotice02 followed by up to 10 rows
    /// formatted with rank, name and maxZhanli. For example, 4 cached rows give 4 entries and 25
    /// rows give 10.
    /// </summary>
    void ShowRankNotice()
    {
        if (bWaitForMsg)
        {
            bWaitForMsg = false;
            if (m_nRankType != (int)ERankType.ERT_Explores)
            {
                return;
            }
            List<TopListItem> tmplist = GetRankItems((ERankType)m_nRankType);
            string playStr = ConstString.UI_RankNotice02 + "     ";
            int max = Max_Show_Count;
            if (tmplist.Count < Max_Show_Count)
                max = tmplist.Count;
            for (int i = 0; i < max; i++)
            {
                playStr = playStr + string.Format(ConstString.UI_RankNotice01, tmplist[i].rank, tmplist[i].playername, tmplist[i].maxZhanli) + "        ";
            }
            Singleton<UIManager>.Instance().ShowNoticeUI(playStr, 0);
        }
    }

    /// <summary>
    /// 获得排行榜刷新时间
    /// </summary>
    /// <returns>The update time.</returns>
    /// <param name="nRankType">N rank type.</param>
    public int GetUpdateTime(int nRankType)
    {
        if (m_TopList.ContainsKey(nRankType))
        {
            return m_TopList[nRankType].updateTime;
        }
        return 0;
    }

    /// <summary>
    /// Returns nextResetDate from the last changed reply, or 0 when the type is not cached.
    /// </summary>
    public int GetResetTime(int nRankType)
    {
        if (m_TopList.ContainsKey(nRankType))
        {
            return m_TopList[nRankType].resetTime;
        }
        return 0;
    }

    /// <summary>
    /// 获取排行榜名称
    /// </summary>
    /// <returns>The rank name.</returns>
    /// <param name="nRankType">N rank type.</param>
    public string GetRankName(int nRankType)
    {
        string strName = string.Empty;

        CSVTopList.Item rankConfig = CSVTopList.Instance().GetItem(nRankType);
        if (rankConfig == null)
            return strName;
        strName = rankConfig.strName;
        return strName;
    }

    /// <summary>
    /// 获取排行榜指定类排行榜title
    /// </summary>
    /// <returns>The rank title.</returns>
    /// <param name="nRankType">N rank type.</param>
    public List<string> GetRankTitle(int nRankType)
    {
        List<string> strList = new List<string>();

        CSVTopList.Item rankConfig = CSVTopList.Instance().GetItem(nRankType);
        if (rankConfig == null)
            return strList;

        strList.Add(ConstString.UI_CupTeam_MyRank);
        if (rankConfig.strCol1 != "null")
        {
            strList.Add(rankConfig.strCol1);
        }
        if (rankConfig.strCol2 != "null")
        {
            strList.Add(rankConfig.strCol2);
        }
        if (rankConfig.strCol3 != "null")
        {
            strList.Add(rankConfig.strCol3);
        }
        if (rankConfig.strCol4 != "null")
        {
            strList.Add(rankConfig.strCol4);
        }

        return strList;
    }

    /// <summary>
    /// 获取自己的名次
    /// </summary>
    /// <returns>The my rank.</returns>
    /// <param name="nRankType">N rank type.</param>
    public int GetMyRank(int nRankType)
    {
        if (!m_TopList.ContainsKey(nRankType))
        {
            return -1;
        }
        TopListInfo listTmp = m_TopList[nRankType];
        if (listTmp.rankItems != null)
        {
            foreach (TopListItem item in listTmp.rankItems)
            {
                if (item.playerID == PlayerData.Instance().GetPlayerID())
                {
                    return item.rank;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Overwrites the refs only when the local player has a positive Explores rank; otherwise the
    /// caller's values stay. The rows are scanned twice, once for the test and once for the value.
    /// </summary>
    public void GetMyRank(ref int nType, ref int nNum)
    {
        if (GetMyRank((int)ERankType.ERT_Explores) > 0)
        {
            nType = (int)ERankType.ERT_Explores;
            nNum = GetMyRank((int)ERankType.ERT_Explores);
        }
    }

    /// <summary>
    /// 获取排行榜各个名次
    /// </summary>
    /// <returns>The rank item.</returns>
    /// <param name="eRankType">E rank type.</param>
    public List<TopListItem> GetRankItems(ERankType eRankType)
    {
        List<TopListItem> topItemList = new List<TopListItem>();

        switch (eRankType)
        {
            case ERankType.ERT_Arena:
                {
                    sanguoprotocol.ArenaTotalRank totalRik = PlayerData.Instance().GetDataObject<sanguoprotocol.ArenaTotalRank>(DataTypeIndex.DTI_ArenaTotalRank);
                    if (totalRik == null) return topItemList;
                    if (totalRik.kTotalRank == null) return topItemList;
                    sanguoprotocol.ArenaTotalRank totalRikLast = PlayerData.Instance().GetDataObject<sanguoprotocol.ArenaTotalRank>(DataTypeIndex.DTI_ArenaLastTotalRank);
                    int count = totalRik.kTotalRank.Count;
                    for (int i = 0; i < count; i++)
                    {
                        sanguoprotocol.ArenaTotalRankData pRankData = totalRik.kTotalRank[i];
                        string strZhaneLi = string.Empty;
                        int nZhanli = SYSInfoSystem.Instance().GetZhanliLevel(pRankData.iZhanli);
                        CSVZhanliLevel.Item csvZhanli = CSVZhanliLevel.Instance().GetItem(nZhanli);
                        if (csvZhanli != null)
                        {
                            strZhaneLi = csvZhanli.strTitle;
                        }

                        string strTitle = string.Empty;
                        // iTotalValue packs the arena level and its points. For example,
                        // 30,000,125 gives lvl 3 and nJudge 125.
                        int lvl = pRankData.iTotalValue / 10000000;
                        int nJudge = pRankData.iTotalValue % 10000000;
                        CSVArenaLevel.Item levelinfo = CSVArenaLevel.Instance().GetItem(lvl);
                        if (levelinfo != null)
                        {
                            strTitle = levelinfo.strName;
                        }

                        // Points are appended only for levels whose nAdvNeedPoint is 0 or less, so
                        // strTitle becomes the level name followed by "(125)".
                        if (levelinfo != null && levelinfo.nAdvNeedPoint <= 0)
                        {
                            strTitle = strTitle + "(" + nJudge.ToString() + ")";
                        }

                        TopListItem pRinkItem = new TopListItem();
                        pRinkItem.rank = i + 1;
                        pRinkItem.playername = pRankData.strName;
                        pRinkItem.maxZhanli = pRankData.iZhanli;
                        pRinkItem.head = pRankData.avatarID;
                        pRinkItem.playerID = pRankData.playerID;
                        pRinkItem.guildName = pRankData.guildName;
                        pRinkItem.param1 = strTitle;

                        // param2 holds the player's 1-based position in last season's list, or
                        // UI_RankTitle07 when the player is absent. The loop does not break, so a
                        // duplicated id takes its last match.
                        string strRank = ConstString.UI_RankTitle07;
                        if (totalRikLast != null && totalRikLast.kTotalRank != null)
                        {
                            for (int j = 0; j < totalRikLast.kTotalRank.Count; j++)
                            {
                                if (totalRikLast.kTotalRank[j].playerID == pRinkItem.playerID)
                                {
                                    strRank = (j + 1).ToString();
                                }
                            }
                        }

                        pRinkItem.param2 = strRank;

                        // The reward lookup uses the zero-based index i, so the first row reads
                        // arrRewardMails[0].
                        pRinkItem.rewardList = GetTopRewardData((int)eRankType, i);

                        pRinkItem.eType = eRankType;

                        pRinkItem.avatarInfo = pRankData.avatarInfo;
                        topItemList.Add(pRinkItem);
                    }
                    break;
                }
            case ERankType.ERT_TopArena:
                {
                    // 先刷新排名信息
                    if (!m_TopList.ContainsKey((int)eRankType))
                        return topItemList;
                    TopListInfo info = m_TopList[(int)eRankType];
                    if (info.rankItems != null)
                    {
                        foreach (TopListItem item in info.rankItems)
                        {
                            // itemTmp is the cached object itself, not a copy. Setting eType here,
                            // and param3 below, changes the cached row.
                            TopListItem itemTmp = item;
                            itemTmp.eType = eRankType;
                            topItemList.Add(itemTmp);
                        }
                    }

                    sanguoprotocol.SCTopList ramList = Singleton<SYSTopArenaSystem>.Instance().GetRankingListData();
                    if (ramList == null) return topItemList;
                    if (ramList.topItems == null) return topItemList;
                    sanguoprotocol.SCTopList ramList_Last = Singleton<SYSTopArenaSystem>.Instance().GetRankingListData_Last();

                    // Pairs the i-th cached row with the i-th row of the arena system's copy by
                    // index; both are set from the same changed reply in OnRecieveTopList. param3
                    // gets that player's 1-based position in the last list, or UI_RankTitle07.
                    for (int i = 0; i < ramList.topItems.Count; i++)
                    {
                        topItemList[i].param3 = ConstString.UI_RankTitle07;
                        if (ramList_Last != null && ramList_Last.topItems != null)
                        {
                            for (int j = 0; j < ramList_Last.topItems.Count; j++)
                            {
                                if (ramList_Last.topItems[j].playerID == ramList.topItems[i].playerID)
                                {
                                    topItemList[i].param3 = (j + 1).ToString();
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            case ERankType.ERT_Guild:
                {
                    sanguoprotocol.SCGuildList kList = Singleton<SYSGuild>.Instance().GetGuildList();
                    if (kList == null || kList.guild_infos == null)
                    {
                        return topItemList;
                    }
                    for (int i = 0; i < kList.guild_infos.Count; i++)
                    {
                        TopListItem data = new TopListItem();
                        // Guild rows put the guild name in playername, total fighting in
                        // maxZhanli, level in param1, members over capacity in param2 and the win
                        // count in param3. Capacity comes from CSVGuildLevel and is 0 when the row
                        // is missing, so 18 members give "18/0".
                        data.rank = (int)kList.guild_infos[i].ranking;
                        data.playername = kList.guild_infos[i].name;
                        data.maxZhanli = (int)kList.guild_infos[i].total_fighting;

                        int nlevel = (int)kList.guild_infos[i].level;
                        data.param1 = nlevel.ToString();

                        CSVGuildLevel.Item guildLevel = CSVGuildLevel.Instance().GetItem(nlevel);
                        int nCount = 0;
                        if (guildLevel != null)
                        {
                            nCount = guildLevel.nMemCount;
                        }
                        data.param2 = kList.guild_infos[i].mem_count + "/" + nCount;
                        data.param3 = kList.guild_infos[i].win_count.ToString();

                        TopRewardData reawrdData = new TopRewardData();
                        // labels[0] and labels[1] become the reward type and count. With fewer
                        // than two labels, the row shows a money reward of 1.
                        if (kList.guild_infos[i].labels != null && kList.guild_infos[i].labels.Count >= 2)
                        {
                            reawrdData.nType = (int)kList.guild_infos[i].labels[0];
                            reawrdData.nCount = (int)kList.guild_infos[i].labels[1];
                        }
                        else
                        {
                            reawrdData.nType = (int)ERewardType.RT_Money;
                            reawrdData.nCount = 1;
                        }
                        data.rewardList.Add(reawrdData);

                        data.eType = eRankType;
                        topItemList.Add(data);
                    }

                    break;
                }
            default:
                {
                    // Unlike the other branches, this returns null for an uncached type, so
                    // callers must handle null.
                    if (!m_TopList.ContainsKey((int)eRankType))
                        return null;
                    TopListInfo info = m_TopList[(int)eRankType];
                    if (info.rankItems != null)
                    {
                        foreach (TopListItem item in info.rankItems)
                        {
                            TopListItem itemTmp = item;
                            itemTmp.eType = eRankType;
                            topItemList.Add(itemTmp);
                        }
                    }

                    break;
                }
        }

        return topItemList;
    }

    /// <summary>
    /// 更新排行榜数据
    /// </summary>
    /// <param name="nRankType">N rank type.</param>
    public void RequestUpdate(int nRankType)
    {
        int nGetTime = 0;
        if (!m_TopList.ContainsKey(nRankType))
        {
            m_TopList[nRankType] = new TopListInfo();
        }
        TopListInfo info = m_TopList[nRankType];
        nGetTime = info.updateTime;

        sanguoprotocol.GameEvent kGameEvent = new sanguoprotocol.GameEvent();
        kGameEvent.eventtype = sanguoprotocol.GameEventType.UCT_TOPLISTQUERY;
        kGameEvent.intparam = new List<int>();

        kGameEvent.intparam.Add(nRankType);
        kGameEvent.intparam.Add(nGetTime);

        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CS_TOPLIST_QUERY);
    }

    /// <summary>
    /// 获取TOP榜信息
    /// </summary>
    /// <param name="ranktype"></param>
    public TopListInfo GetTopListInfo(int ranktype)
    {
        if (!m_TopList.ContainsKey(ranktype))
        {
            return null;
        }

        return m_TopList[ranktype];
    }

    public void SetLoginStartTime(ulong nTime)
    {
        m_nLoginStartTime = nTime;
    }

    /// <summary>
    /// Once 1800 units of server time have passed since the stored start, it flags a pending
    /// notice, restarts the timer at the current time and re-requests the last received type. For
    /// example, a start of 10,000 fires at 11,800 but not at 11,799.
    /// </summary>
    void CheckLoginTime()
    {
        if (m_nLoginStartTime != 0)
        {
            ulong nCurTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
            if (nCurTime - m_nLoginStartTime >= 1800)
            {
                bWaitForMsg = true;
                m_nLoginStartTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
                RequestUpdate(m_nRankType);
            }
        }
    }

    public void Update()
    {
        CheckLoginTime();
    }

    public ulong GetStartTime()
    {
        return m_nLoginStartTime;
    }

    /// <summary>
    /// 获取名次
    /// </summary>
    /// <returns>The by identifier.</returns>
    /// <param name="nType">N type.</param>
    /// <param name="nPlayerID">N player I.</param>
    public int GetRankByID(int nType, int nPlayerID)
    {
        switch (nType)
        {
            case (int)ERankType.ERT_Arena:
                {
                    sanguoprotocol.ArenaTotalRank total = PlayerData.Instance().GetDataObject<sanguoprotocol.ArenaTotalRank>(DataTypeIndex.DTI_ArenaTotalRank);
                    if (total != null)
                    {
                        return total.iMyRank;
                    }
                    break;
                }
            case (int)ERankType.ERT_Guild:
                {
                    sanguoprotocol.SCGuildBaseInfo guildData = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
                    if (guildData != null && guildData.guild_info != null)
                    {
                        return (int)guildData.guild_info.ranking;
                    }
                    break;
                }
            case (int)ERankType.ERT_Bandits:
                {
                    if (!m_TopList.ContainsKey(nType))
                    {
                        return -1;
                    }
                    if (m_TopList[nType] != null)
                    {
                        return m_TopList[nType].nMyRank;
                    }
                    break;
                }
            default:
                {
                    if (!m_TopList.ContainsKey(nType))
                    {
                        return -1;
                    }
                    TopListInfo listTmp = m_TopList[nType];
                    if (listTmp.rankItems != null)
                    {
                        foreach (TopListItem item in listTmp.rankItems)
                        {
                            if (item.playerID == nPlayerID)
                            {
                                return item.rank;
                            }
                        }
                    }

                    break;
                }
        }
        return -1;
    }

    /// <summary>
    /// 获取奖励信息
    /// </summary>
    /// <returns>The item reward data.</returns>
    /// <param name="nType">N type.</param>
    /// <param name="nRank">N level.</param>
    public List<TopRewardData> GetTopRewardData(int nType, int nRank)
    {
        List<TopRewardData> kRewardDataList = new List<TopRewardData>();

        switch (nType)
        {
            case (int)ERankType.ERT_Arena:
            case (int)ERankType.ERT_TopArena:
            case (int)ERankType.ERT_TopArena_Last:
            case (int)ERankType.ERT_Explores:
                {
                    CSVTopList.Item item = CSVTopList.Instance().GetItem(nType);
                    if (item == null)
                    {
                        return null; 
                    }
                    if (nRank >= item.arrRewardMails.Length)
                    {
                        return null;
                    }
                    int nMailID = item.arrRewardMails[nRank];
                    kRewardDataList = GetRewardListByMailId(nMailID);

                    break;
                }
            case (int)ERankType.ERT_Bandits:     
                {
                    int nMailID = 0;
                    foreach (KeyValuePair<int, CSVBanditRankReward.Item> kItem in CSVBanditRankReward.Instance().m_kItems)
                    {
                        CSVBanditRankReward.Item item = kItem.Value;
                        if (nRank + 1 <= item.nRank)
                        {
                            nMailID = item.nRewardMail;
                            break;
                        }
                    }
                    kRewardDataList = GetRewardListByMailIdNew(nMailID);

                    break;
                }

        }
        
        return kRewardDataList;
    }

    /// <summary>
    /// Finds the mail's nAttachmentType and copies every CSVMailAttachment entry of that type,
    /// keeping sParam as text and nGoodsCount as the count. Returns null for an unknown mail id.
    /// </summary>
    List<TopRewardData> GetRewardListByMailIdNew(int nRewardMailId)
    {
        List<TopRewardData> kRewardDataList = new List<TopRewardData>();
        CSVMail.Item pCsvMail = CSVMail.Instance().GetItem(nRewardMailId);

        if (pCsvMail == null)
        {
            return null;
        }

        int nMailType = pCsvMail.nAttachmentType;
        int nAttachmentCount = pCsvMail.nAttachmentCount;

        foreach (KeyValuePair<int, CSVMailAttachment.Item> kItem in CSVMailAttachment.Instance().m_kItems)
        {
            CSVMailAttachment.Item item = kItem.Value;
            if (nMailType == item.nType)
            {
                TopRewardData rewardData = new TopRewardData();
                rewardData.nType = item.nGoodsType;
                rewardData.strParam = item.sParam;              
                rewardData.nCount = item.nGoodsCount;
                kRewardDataList.Add(rewardData);
            }

        }

        return kRewardDataList;
    }

    /// <summary>
    /// Matches attachments the same way as GetRewardListByMailIdNew, but passes each one through
    /// FillRewardInfo, which parses sParam into numbers.
    /// </summary>
    List<TopRewardData> GetRewardListByMailId(int nRewardMailId)
    {
        List<TopRewardData> kRewardDataList = new List<TopRewardData>();
        CSVMail.Item pCsvMail = CSVMail.Instance().GetItem(nRewardMailId);

        if (pCsvMail == null)
        {
            return null;
        }

        int nMailType = pCsvMail.nAttachmentType;
        int nAttachmentCount = pCsvMail.nAttachmentCount;

        foreach (KeyValuePair<int, CSVMailAttachment.Item> kItem in CSVMailAttachment.Instance().m_kItems)
        {
            CSVMailAttachment.Item item = kItem.Value;
            if (nMailType == item.nType)
            {
                TopRewardData rewardData = FillRewardInfo(item);

                kRewardDataList.Add(rewardData);
            }

        }

        return kRewardDataList;
    }
    
    /// <summary>
    /// 填充奖励信息
    /// </summary>
    /// <returns>The reward info.</returns>
    /// <param name="kItem">K item.</param>
    TopRewardData FillRewardInfo(CSVMailAttachment.Item kItem)
    {
        TopRewardData rewardData = new TopRewardData();
   
        rewardData.nType = kItem.nGoodsType;
        switch (rewardData.nType)
        {
            default:
                {
                    rewardData.nCount = int.Parse(kItem.sParam) * kItem.nGoodsCount;
                    rewardData.nParam1 = 0;
                    break;
                }
            case (int)ERewardType.RT_Money:
                {
                    rewardData.nCount = kItem.nGoodsCount;
                    string[] tempStr = kItem.sParam.Split(new char[] { ' ' });
                    if (tempStr.Length > 0)
                    {
                        rewardData.nParam1 = int.Parse(tempStr[0]);
                    }
                    break;
                }
        }

        return rewardData;
    }

    /// <summary>
    /// 获取奖励类型名称
    /// </summary>
    /// <returns>The plural reward name.</returns>
    /// <param name="nRankType">N rank type.</param>
    /// <param name="data">Data.</param>
    public string GetPluralRewardName(int nRankType, TopListItem data)
    {
        string rewardType=string.Empty;
        switch (nRankType)
        {
            case (int)ERankType.ERT_Arena:
            case (int)ERankType.ERT_TopArena:
            case (int)ERankType.ERT_Explores:
                {
                    rewardType = string.Format(ConstString.UI_ItemName01, GetRankName(nRankType), data.rank);
                    break;
                }

            default:
                break;
        }

        return rewardType;
    }

    /// <summary>
    /// 获取奖励信息描述
    /// </summary>
    /// <returns>The plural reward desc.</returns>
    /// <param name="nRankType">N rank type.</param>
    /// <param name="data">Data.</param>
    public string GetPluralRewardDesc(int nRankType, TopListItem data)
    {
        string rewardDesc=string.Empty;

        List<TopRewardData> tmpList = data.rewardList;
        for (int i = 0; i < tmpList.Count; i++)
        {
            rewardDesc += SYSInfoSystem.Instance().GetResourceName((ERewardType)tmpList[i].nType, tmpList[i].nParam1) + " x " + tmpList[i].nCount;
            if (i < tmpList.Count - 1)
            {
                rewardDesc += ",";
            }
        }

        return rewardDesc;
    }

    /// <summary>
    /// 格式化转换为奖励类型
    /// </summary>
    /// <returns>The rid data to top reward data.</returns>
    /// <param name="data">Data.</param>
    public TopRewardData FormatResDataToTopRewardData(ResData data)
    {
        TopRewardData reward = new TopRewardData();
        reward.nType = (int)data.eType;
        reward.nCount = data.nCount;
        // Takes the first kParam value, or 0 when kParam is null or empty.
        reward.nParam1 = (data.kParam == null || data.kParam.Count <= 0) ? 0:data.kParam[0];

        return reward;
    }

    /// <summary>
    /// Falls back to ConstString.UnReset when the CSVTopList row is missing.
    /// </summary>
    public string GetRankDesc(int nRankType)
    {
        string rankDesc = ConstString.UnReset;
        CSVTopList.Item rankConfig = CSVTopList.Instance().GetItem(nRankType);
        if (rankConfig != null)
        {
           rankDesc = rankConfig.strDesc;
        }

        return rankDesc;
    }
}
