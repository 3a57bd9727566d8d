/*
 * Client-side state for a guild war between two paired guilds, stored as a red side and a blue
 * side. Init registers network handlers and loads the map's path and city geometry once from a
 * prefab. Server snapshots and notifications, read from PlayerData or decoded from streams, fill
 * the season, stage, building-ownership, score and warrior fields. Each change bumps a local dirty
 * counter or a PlayerData dirty flag so UI code can tell when to redraw. Request methods send
 * protocol messages, and their replies land in matching OnRec handlers that cache the result for
 * the getters. Battle feeds become reward records and two first-in-first-out notice queues, and
 * Update polls idle warriors and refreshes the cached stage description.
 */
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using sanguoprotocol;
using UnityEngine;
using System;

/// <summary>
/// Almost all state is kept in public fields that other systems read directly. The private tables
/// are filled only by the map loader and the message handlers below.
/// </summary>
public class SYSGuildBattleSystem : Singleton<SYSGuildBattleSystem>
{
    //战争房间
    public Dictionary<int, T_SYSBuildingData> m_kBuildInfoList = new Dictionary<int, T_SYSBuildingData>();
    /// <summary>
    /// Keyed by player ID cast to int. OnGuildWarInfo clears it, and both player-state handlers
    /// then upsert into it. Update scans it to decide which warriors to poll.
    /// </summary>
    public Dictionary<int, T_BattleWarriorData> m_kWarriors = new Dictionary<int, T_BattleWarriorData>();
    /// <summary>
    /// Queue of title notices. AddTitleNotice appends to it, and GetTitleNotice removes the oldest
    /// entry and returns it.
    /// </summary>
    public List<string> m_kNoticeTitle = new List<string>();
    /// <summary>
    /// Queue of kill notices with the same first-in-first-out behaviour, fed by AddNoticeKillInfo
    /// and drained by GetNoticeKillInfo.
    /// </summary>
    public List<string> m_kNoticeKillInfo = new List<string>();
    //预览路经
    private Dictionary<int, PathData> m_kPathMap = new Dictionary<int, PathData>();
    /// <summary>
    /// City (building) anchors keyed by city ID. Each entry holds a centre position and its battle
    /// positions.
    /// </summary>
    private Dictionary<int, CityPoint> m_kCityMap = new Dictionary<int, CityPoint>();
    /// <summary>
    /// Player cache filled by SetPlayer. Entries are overwritten in place and never removed here.
    /// </summary>
    public Dictionary<int, PlayerInfo> m_kPlayers = new Dictionary<int, PlayerInfo>();
    /// <summary>
    /// Appended by OnBattleInfo when a feed rewards the local player. Cleared by OnBattleOver.
    /// </summary>
    public List<T_RewardFeedData> m_kRewardFeedDataList = new List<T_RewardFeedData>();
    /// <summary>
    /// Counters that only ever increase after a state change. A consumer remembers the last value
    /// it saw and redraws when the counter differs.
    /// </summary>
    public int m_nBattleDirty { get; private set; }
    public int m_nFeedDirty { get; private set; }
    public int m_nBuildingDirty { get; private set; }
    /// <summary>
    /// Snapshot of the PlayerData state flag, taken when this object is constructed. Update
    /// compares the live flag against it, so the stage text is rebuilt only after the flag moves.
    /// </summary>
    private int m_nGuildWarStateFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildWarState);

    /// <summary>
    /// Seconds a guild command stays relevant. For example, with server time 1000 and send_time
    /// 900, the age is 100, which is under 120, so the command's building is focused. With
    /// send_time 870, the age is 130 and the command is ignored.
    /// </summary>
    private const float CmdValidTime = 120.0f;


    /// <summary>
    /// Holds the guild ID passed to the last OnReqGuildLeaderInfo. GetLeaderInfo resets it to -1,
    /// so it stays readable only until the reply is consumed.
    /// </summary>
    private int m_nSelectGuildIndex = 0;

    //战争group协议
    SCGuildWarPairInfo GuildWarPairInfo;
    private SCGroupServerGuilds GuildWarJoinList;

    private SCGlobalGuildInfo GuildLeaderInfo;

    private SCGuildWarGlobalGuildRanking GuildRank;

    private SCGuildWarGlobalPlayerRanking PlayerRank;

    private SCGuildWarPairInfo GuildWarSituation;

    private SCNotifyGuildWarStage GuildWarStage;

    private SCGetAllGuildWarBidInfo GuildBidInfo;

    private T_PlayerRanking PlayerRankInfo;

    /// <summary>
    /// Remembered by GetBattleData so that ReEntryWar and OnNotifyWarStage can repeat the same info
    /// request later. OnBattleOver zeroes the server ID.
    /// </summary>
    private uint m_nReqServerID = 0;
    private uint m_nReqGuildID = 0;

    /// <summary>
    /// Set by OnNotifyPlayerState when the local player's state is Disable during the deploy stage.
    /// Reset by OnBattleOver.
    /// </summary>
    public bool m_bKicked = false;

    //server数据
    public int m_iMyState = -1;
    public uint m_iSeasonID = 0;
    public uint m_iRoundID = 0;
    public uint m_iStage = 0;
    public uint m_iStageEndTime = 0;
    public uint m_iMyCityID = 0;
    public int m_iGuildTitle = 0;
    public uint m_iMyKillCount = 0;
    public uint m_iMyBattleCount = 0;
    public uint m_iBuyCount = 0;

    public int m_iPointRed = 0;
    public int m_iPointBlue = 0;

    public uint m_iGuildIDRed = 0;
    public uint m_iGuildIDBlue = 0;
    public uint m_iServerIDRed = 0;
    public uint m_iServerIDBlue = 0;
    /// <summary>
    /// A value of 0 means no result is known. OnGuildWarInfo fills it from the pair's battle
    /// results, and OnBattleOver fills it from the result notification. ReEntryWar re-requests war
    /// info only while it is 0.
    /// </summary>
    public uint m_iGuildIDWin = 0;
    public uint m_iGuildIDLose = 0;
    /// <summary>
    /// Placeholder used when no guild base info is available. Participation checks compare this
    /// value against the red and blue guild IDs.
    /// </summary>
    public uint m_iMyGuildID = 99999999;

    public uint m_iTotalMemberRed = 0;
    public uint m_iTotalMemberBlue = 0;

    public string m_strNameRed = string.Empty;
    public string m_strNameBlue = string.Empty;

    public uint m_iViewGuild = 0;
    /// <summary>
    /// Tired layer of the local player, copied from its player state.
    /// </summary>
    public uint m_iTired = 0;
    /// <summary>
    /// Destination building while the local player's state is Move; otherwise 0.
    /// </summary>
    public uint m_iTargetBuilding = 0;
    /// <summary>
    /// Building the local player was on when a player-state notification arrived during the deploy
    /// stage.
    /// </summary>
    public uint m_iDefenceCity = 0;

    /// <summary>
    /// Building count. It sizes the centre array in _InitPath (indices 0 to 12) and bounds the 1 to
    /// 12 scoring loop in _RefreshWarData.
    /// </summary>
    public static int m_siCityCount = 12;

    public bool m_bMove = true;
    public EGuideState m_ePreviewPath = EGuideState.Over;

    public bool m_bInit = false;
    public bool m_bInBattle = false;

    /// <summary>
    /// Latest decoded round feed, returned by GetBattleFeed.
    /// </summary>
    private T_SCBattleFeed m_kBattleFeed;
    /// <summary>
    /// Buildings a guild command asked to focus on. Only commands younger than CmdValidTime are
    /// added, and OnGuildWarInfo and OnBattleOver clear the list.
    /// </summary>
    public List<uint> m_lFocusCity = new List<uint>();
    /// <summary>
    /// When an incoming command targets this building, one group-chat message is sent and the field
    /// is reset to 0, so the message is sent once.
    /// </summary>
    public int m_iCmdBuilding = 0;
    public float m_fCmdTime = 0;
    /// <summary>
    /// OnNotifyCmd copies m_fCmdTime here. OnGuildCmd copies it back, undoing a command timestamp
    /// that the server rejected as still in cooldown.
    /// </summary>
    public float m_fLastCmdTime = 0;

    // 自己出战时，上阵木桩还在镇守，用于控制镜头对准自己
    public bool m_bFightingWhenEnter = false;

    //公益贡献
    public uint m_iRoundContribution;

    /// <summary>
    /// Displayed contribution, kept apart from the server value. It is seeded once from
    /// m_iRoundContribution, then raised locally as reward feeds arrive. Stage changes and entering
    /// the deploy stage reset it.
    /// </summary>
    public bool m_bShowRoundContributionInit = false;
    public uint m_iShowRoundContribution;
    public EActionStateType m_eMyStatyType = EActionStateType.EAST_None;

    //主城时时提示
    public class TextInfo
    {
        /// <summary>
        /// GetTextInfo matches m_iType and m_iParam against the requested type and parameter. The
        /// text applies only strictly between m_kStartTime and m_kEndTime.
        /// </summary>
        public int m_iType;
        public int m_iParam;
        public DateTime m_kStartTime;
        public DateTime m_kEndTime;
        public string m_strText;
    };

    /// <summary>
    /// Filled once by _InitTextInfo from the client text table, and scanned linearly on every
    /// GetTextInfo call.
    /// </summary>
    public List<TextInfo> m_kTextInfo = new List<TextInfo>();
    /// <summary>
    /// Stage description cached by SetOpenStateDesc and returned by GetOpenStateDesc.
    /// </summary>
    private string strState = string.Empty;

    /// <summary>
    /// Wires response handlers for each guild-war protocol this class consumes, then loads the text
    /// table and the map geometry. The handlers overwrite cached replies, so they must be
    /// registered before any of the request methods are used.
    /// </summary>
    public void Init()
    {
        m_bInit = true;
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_GUILD_WAR_GROUP_ALL_PAIRS_INFO, new MessageDispatcher.GameMsgFunc(OnRecGuildWarList));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_GROUP_SERVER_GUILDS, new MessageDispatcher.GameMsgFunc(OnRecGuildWarJoinList));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_GLOBAL_GUILD_INFO, new MessageDispatcher.GameMsgFunc(OnRecGuildLeaderInfo));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_GUILD_WAR_GLOBAL_GUILD_RANKING, new MessageDispatcher.GameMsgFunc(OnRecAllGuildList));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_GUILD_WAR_GLOBAL_PLAYER_RANKING, new MessageDispatcher.GameMsgFunc(OnRecPlayerList));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_GUILD_WAR_PAIR_INFO, new MessageDispatcher.GameMsgFunc(OnRecGuildWarSituation));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_GET_ALL_GUILD_WAR_BID_INFO, new MessageDispatcher.GameMsgFunc(OnRecGuildWarBidInfo));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_BID_FOR_GUILD_WAR, new MessageDispatcher.GameMsgFunc(OnRecGuildWarDoBid));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING, new MessageDispatcher.GameMsgFunc(OnRecKillList));

        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_NOTIFY_PLAYER_BATTLE, new MessageDispatcher.GameMsgFunc(OnNotifyBattle));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_RSP_GUILD_WAR_ROUND_BATTLE_FEED, new MessageDispatcher.GameMsgFunc(OnBattleFeed));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_NOTIFY_BATTLE_RLT, new MessageDispatcher.GameMsgFunc(OnBattleInfo));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_NOTIFY_GUILD_WAR_BATTLE_RLT, new MessageDispatcher.GameMsgFunc(OnBattleOver));

        // Unlike the handlers above, this one is a game event with no payload. It reports that a
        // guild command was refused because of its cooldown.
        MessageDispatcher.Instance().RegeditEventFunc(GameEventID.GEI_GUILD_CMD, new MessageDispatcher.GameEventFunc(OnGuildCmd));
        
        _InitTextInfo();
        _InitPath(); // load point from unity resources
    }

    /// <summary>
    /// Builds the path and city tables from the children of a prefab in two passes. The first pass
    /// collects city centres, and the second adds battle anchors and path points that need those
    /// centres. Path lengths are computed last.
    /// </summary>
    private void _InitPath()
    {
        // Once the path map holds any entry, loading is skipped, so a repeated call adds no
        // duplicate points.
        if (Singleton<SYSGuildBattleSystem>.Instance().PathInit()) return;
        GameObject point = UnityEngine.Resources.Load("UI/Path_Points_Prefab") as GameObject;
        // Without the prefab the tables stay empty, so GetPath, GetBattlePos and GetPlacePos
        // return null or zero.
        if (point == null)
            return;
        Transform par = point.transform;
        // Indexed directly by the number in a child's name. The 13 slots cover IDs 0 to 12, and a
        // larger number would fall outside the array.
        Vector3[] bc = new Vector3[SYSGuildBattleSystem.m_siCityCount + 1];

        // 获取城市中心坐标
        for (int i = 0, count = par.childCount; i < count; ++i)
        {
            Transform child = par.GetChild(i);
            if (child.name.Contains("City"))
            {
                // Example: "City5" gives Substring(4) = "5", so key 5 stores that child's local
                // position. Convert.ToInt32 throws if the text after the first four characters is
                // not a number.
                int key = Convert.ToInt32(child.name.Substring(4));
                bc[key] = child.localPosition;
            }
        }

        // Must run after the first loop, because the path children read both city centres from bc.
        for (int i = 0, count = par.childCount; i < count; ++i)
        {
            Transform child = par.GetChild(i);

            if (child.name.Contains("Battle"))
            {
                // Example: "Battle_3_7_8" splits into ["Battle","3","7","8"], so cityId is
                // [3,7,8]. City 3 gets a battle position, and paths 7→3 (key 703) and 8→3 (key
                // 803) each get a battle point.
                string[] list = child.name.Split('_');
                int[] cityId = new int[list.Length - 1];
                // 从0开始 打斗城市节点 ID  一直到12
                for (int q = 1; q < list.Length; ++q)
                {
                    cityId[q - 1] = Convert.ToInt32(list[q]);
                }
                Singleton<SYSGuildBattleSystem>.Instance().AddBattlePos(cityId[0], child.localPosition, child.localScale);

                for (int q = 1; q < cityId.Length; ++q)
                {
                    Singleton<SYSGuildBattleSystem>.Instance().AddBattlePos(cityId[q], cityId[0], child.localPosition, child.localScale);
                }
            }
            else if (!child.name.Contains("City"))
            {
                string[] list = child.name.Split('-');
                int from = Convert.ToInt32(list[0]);
                int to = Convert.ToInt32(list[1]);
                int key = Convert.ToInt32(list[2]);
                Singleton<SYSGuildBattleSystem>.Instance().AddPath(from, to, key, child.localPosition, bc[from], bc[to]);
            }
        }

        // Lengths are computed only after every point has been added, because the point lists are
        // complete only at this stage.
        Singleton<SYSGuildBattleSystem>.Instance().CaculatePath();
    }



    /// <summary>
    /// Runs two independent per-frame checks. The first applies only when the local guild is one of
    /// the two sides. The second applies only while the competitive UI is open.
    /// </summary>
    public void Update()
    {
        if (m_iMyGuildID == m_iGuildIDRed || m_iMyGuildID == m_iGuildIDBlue)
        {
            // check my teammate
            foreach (var pair in m_kWarriors)
            {
                T_BattleWarriorData battleWarriorData = pair.Value;
                // 木桩存活、非战斗状态、非在城里防守状态
                if (battleWarriorData.m_iState == 2 && Time.time > battleWarriorData.m_fEndTime)
                {
                    battleWarriorData.m_fEndTime = Time.time + 86400; //防止第一次更新前反复请求
                    CSReqGuildWarAct msg = new CSReqGuildWarAct();
                    msg.act_type = 4; //inquiry teammate state
                    msg.player_id = battleWarriorData.m_iID;
                    msg.guild_id = battleWarriorData.m_iGuildID;
                    Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_ACT);
                }
            }
        }

        // Rebuilds the cached stage text only when the PlayerData state flag has changed since the
        // last rebuild. Handlers that store a new stage raise that flag.
        if (global::Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Play_Competitive))
		{
			int dirtyFlag = global::PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildWarState);
			if (dirtyFlag != m_nGuildWarStateFlag)
            {
                EGuildWarState eState;
				SCNotifyGuildWarStage info = GetGuildWarStage();
                int nRound = 0;
                // No stage data, or a season the server marks as not in guild war, is shown as
                // Peace with round 0.
                if (info == null || info.season_info == null)
                {
                    eState = EGuildWarState.ES_Peace;
                }
				else if (info.season_info.in_guild_war == 0)
				{
					eState = EGuildWarState.ES_Peace;
				}
				else
				{
                    // stage_idx is cast straight to EGuildWarState, so the enum's numeric values
                    // must match the server's stage indices.
                    eState = (EGuildWarState)info.season_info.stage_idx;
					nRound = (int)info.season_info.round_idx;
				}

                SetOpenStateDesc(eState, nRound);

                // Storing the flag after the rebuild means the text is rebuilt once per flag
                // change, not every frame.
                m_nGuildWarStateFlag = dirtyFlag;
			}

		}
    }

    /// <summary>
    /// Insert-or-update keyed by player ID. The csvids list reference is stored as passed.
    /// </summary>
    public void SetPlayer(int id, string name, int zhanli, List<int> csvids)
    {
        PlayerInfo player = null;
        if (!m_kPlayers.TryGetValue(id, out player))
        {
            player = new PlayerInfo();
            m_kPlayers.Add(id, player);
        }
        player.id = id;
        player.name = name;
        player.zhanli = zhanli;
        player.csvids = csvids;
    }

    /// <summary>
    /// Returns null for an unknown ID.
    /// </summary>
    public PlayerInfo GetPlayer(int id)
    {
        PlayerInfo pi = null;
        m_kPlayers.TryGetValue(id, out pi);
        return pi;
    }
    //预览路径
    public bool PathInit()
    {
        // Any entry counts as loaded. _InitPath uses this check to avoid loading the map twice.
        return m_kPathMap.Count > 0;
    }

    /// <summary>
    /// Example: source 3 and destination 7 give 307, and the reverse gives 703. Keys stay distinct
    /// only while destination IDs are below 100.
    /// </summary>
    int GetPathKey(int iSrcID, int iDstID)
    {
        return iSrcID * 100 + iDstID;

    }

    /// <summary>
    /// Asks every stored path, forward and reverse, to compute its length from the points added so
    /// far.
    /// </summary>
    public void CaculatePath()
    {
        foreach (PathData p in m_kPathMap.Values)
        {
            p.CaculateLength();
        }
    }

    /// <summary>
    /// Adds one point to both directions of a road. It also records the source city's centre, so a
    /// city becomes known here only by being the source of some path.
    /// </summary>
    public void AddPath(int iSrcID, int iDstID, int iIndex, Vector3 point, Vector3 srcCenter, Vector3 dstCenter)
    {
        int key = GetPathKey(iSrcID, iDstID);
        PathData p = null;
        if (!m_kPathMap.TryGetValue(key, out p))
        {
            p = new PathData();
            p.m_iID = key;
            m_kPathMap.Add(key, p);
        }
        p.AddPoint(iIndex, point);
        // The forward path's centre is set to the source city. It is rewritten with the same value
        // for each point of that road.
        p.m_kCenterPos = srcCenter;

        key = GetPathKey(iDstID, iSrcID);

        if (!m_kPathMap.TryGetValue(key, out p))
        {
            p = new PathData();
            p.m_iID = key;
            // The reverse path shares the same point indices and is flagged m_bBack, and its
            // centre is the destination city.
            p.m_bBack = true;
            m_kPathMap.Add(key, p);
        }
        p.AddPoint(iIndex, point); //需要反向播放
        p.m_kCenterPos = dstCenter;
        CityPoint cp = null;
        if (!m_kCityMap.TryGetValue(iSrcID, out cp))
        {
            cp = new CityPoint();
            cp.m_iID = iSrcID;
            cp.m_kCenterPos = srcCenter;
            m_kCityMap.Add(iSrcID, cp);
        }
        else
        {
            cp.m_kCenterPos = srcCenter;
        }
    }

    /// <summary>
    /// Battle anchor inside a city. The city entry is created on demand without a centre, which
    /// stays unset unless AddPath later supplies it.
    /// </summary>
    public void AddBattlePos(int iSrcID, Vector3 point1, Vector3 point2)
    {
        CityPoint cp = null;
        if (!m_kCityMap.TryGetValue(iSrcID, out cp))
        {
            cp = new CityPoint();
            cp.m_iID = iSrcID;
            m_kCityMap.Add(iSrcID, cp);
        }
        cp.AddBattlePos(point1, point2);
    }

    /// <summary>
    /// Battle anchor on the road from iSrcID to iDstID. The path entry is created on demand if no
    /// point has been added to it yet.
    /// </summary>
    public void AddBattlePos(int iSrcID, int iDstID, Vector3 point1, Vector3 point2)
    {
        int key = GetPathKey(iSrcID, iDstID);
        PathData p = null;
        if (!m_kPathMap.TryGetValue(key, out p))
        {
            p = new PathData();
            p.m_iID = key;
            m_kPathMap.Add(key, p);
        }
        p.AddBattlePoint(point1, point2);
    }

    /// <summary>
    /// Returns null when no road exists between the two IDs in that direction.
    /// </summary>
    public PathData GetPath(int iSrcID, int iDstID)
    {

        int key = GetPathKey(iSrcID, iDstID);
        if (m_kPathMap.ContainsKey(key))
            return m_kPathMap[key];
        return null;
    }
    /// <summary>
    /// 获取战斗位置，如果有传路径获取等长路径上的一个节点，如果没有传路径则随机取树桩孔
    /// </summary>
    /// <param name="from">from = from path</param>
    /// <param name="to">to = from path OR to = city</param>
    /// <param name="id">id = 0 if it is from road else id = stake id</param>
    /// <returns>BattlePair node</returns>
    public BattlePair GetBattlePos(int from, int to, int id)
    {
        // A road entry for from→to wins. Otherwise city `to` is used, so from equal to to (for
        // example 5→5, key 505, normally absent) falls back to city 5. An ID of 0 picks a random
        // anchor, and any other ID picks that stake. The result is null when neither table
        // matches.
        int key = GetPathKey(from, to);

        if (m_kPathMap.ContainsKey(key))
        {
            if (id == 0)
                return m_kPathMap[key].GetBattlePosRandom();
            return m_kPathMap[key].GetBattlePos(id);
        }
        else if(m_kCityMap.ContainsKey(to))
        {
            if (id == 0)
                return m_kCityMap[to].GetRandomPos();
            return m_kCityMap[to].GetBattlePos(id);
        }
        return null;
    }

    /// <summary>
    /// Returns the city centre, or Vector3.zero for an unknown place.
    /// </summary>
    public Vector3 GetPlacePos(int iPlace)
    {
        if (m_kCityMap.ContainsKey(iPlace))
        {
            return m_kCityMap[iPlace].m_kCenterPos;
        }
        return Vector3.zero;
    }

    //应分服务器的
    public void GetBattleData(uint nServerId, uint nGuildId)
    {

        // The IDs are kept so that ReEntryWar and the deploy-to-battle transition can repeat this
        // same request.
        m_nReqServerID = nServerId;
        m_nReqGuildID = nGuildId;

        CSReqGuildWarInfo msg = new CSReqGuildWarInfo();
        msg.guild_id = nGuildId;
        msg.server_id = nServerId;
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_INFO);
    }

    /// <summary>
    /// Re-enters the battle view. Fresh war info is requested only while no winner is recorded, but
    /// the scene still loads when the player is not marked as in battle.
    /// </summary>
    public void ReEntryWar()
    {
        if (m_iGuildIDWin == 0)
        {
            CSReqGuildWarInfo msg = new CSReqGuildWarInfo();
            msg.guild_id = m_nReqGuildID;
            msg.server_id = m_nReqServerID;
            Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_INFO);
        }

        // m_bInBattle guards the scene load, so repeated calls while already inside do not reload
        // the level.
        if (!m_bInBattle )
        {
            Singleton<SYSGuildAndGlobleInterface>.Instance().m_eCurrentView = EViewType.EVT_None;
            m_bInBattle = true;
            Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle = true;
            Game.Instance().LoadScene(ELevel.LVL_Guild_Battle, true, false, 1);
        }
    }

    //玩家数据
    public T_BattleWarriorData GetWarriorData(int iID)
    {
        // Returns null for an unknown player ID.
        if (m_kWarriors.ContainsKey(iID))
            return m_kWarriors[iID];
        return null;
    }

    /// <summary>
    /// Returns whether an entry was actually removed.
    /// </summary>
    public bool RemoveWarriorData(int iID)
    {
        if (m_kWarriors.ContainsKey(iID))
        {
            m_kWarriors.Remove(iID);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds the warrior under its ID when no entry with that ID exists.
    /// </summary>
    private void _UpdateBattleWarriorData(T_BattleWarriorData rData)
    {
        T_BattleWarriorData pData = GetWarriorData((int)rData.m_iID);
        if (pData != null) //修改已有玩家信息
        {
            pData = rData;
        }
        else
            m_kWarriors.Add((int)rData.m_iID, rData);
    }

    /// <summary>
    /// Applies the full war snapshot stored in PlayerData. It resets the result and preview fields
    /// first, copies season, player, pair, building and warrior state, and then enters the battle
    /// scene if not already there. Callers see the result through m_nBattleDirty.
    /// </summary>
    public void OnGuildWarInfo()
    {
        // These resets happen before the snapshot check, so they take effect even when no snapshot
        // is stored.
        m_bFightingWhenEnter = false;
        //重置homeData
        m_iGuildIDWin = 0;
        m_iGuildIDLose = 0;
        m_ePreviewPath = EGuideState.Over;
        m_iDefenceCity = 0;
        // Without guild base info, the placeholder ID matches neither side, so participation
        // checks treat the local player as a spectator.
        if (Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo() != null)
            m_iMyGuildID = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo().guild_info.id;
        else
            m_iMyGuildID = 99999999;
        SCGuildWarInfo msg = global::PlayerData.Instance().GetDataObject<SCGuildWarInfo>(DataTypeIndex.DTI_GuildWarInfo);
        if (msg == null)
            return;

        if (msg.season_info != null)
        {
            m_iSeasonID = msg.season_info.guild_war_idx;

            m_iRoundID = msg.season_info.round_idx;
            m_iStage = msg.season_info.stage_idx;

            m_iStageEndTime = msg.season_info.stage_end_time;

            // Entering the deploy stage clears the displayed contribution, so the next player_info
            // seeds it again.
            if (m_iStage == (int)EGWSeasonUpdate.EGWSU_Deploy)
            {
                m_iShowRoundContribution = 0;
                m_bShowRoundContributionInit = false;
                
            }
        }

        m_iMyCityID = msg.cur_building_id;
        // A nonzero current building triggers a request to view that building's details.
        if (m_iMyCityID != 0)
        {
            CSReqGuildWarAct req = new CSReqGuildWarAct();
            req.act_type = (uint)player_act_type.ACT_BUILDING_VIEW;
            req.building_id = m_iMyCityID;
            Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_GUILD_WAR_ACT);
        }

        if(msg.player_info != null)
        {
            m_iMyKillCount = msg.player_info.win_count;
            m_iMyBattleCount = msg.player_info.battle_count;
            m_iBuyCount = msg.player_info.buy_battle_count;
            m_iRoundContribution = msg.player_info.round_contribution;

            // Seeded only once per reset. Later snapshots leave the locally raised display value
            // alone.
            if (!m_bShowRoundContributionInit)
            {
                m_bShowRoundContributionInit = true;
                m_iShowRoundContribution = m_iRoundContribution;
            }
        }
        else
        {
            m_iMyKillCount = 0;
            m_iMyBattleCount = 0;
            m_iBuyCount = 0;
            m_iRoundContribution = 0;
            m_iShowRoundContribution = 0;
            m_bShowRoundContributionInit = false;
        }
        // Guild A of the pair is always stored as red, and guild B as blue.
        m_strNameRed = msg.pair_info.guild_info_a.guild_name;
        m_strNameBlue = msg.pair_info.guild_info_b.guild_name;

        m_iGuildIDRed = msg.pair_info.guild_info_a.guild_id;
        m_iGuildIDBlue = msg.pair_info.guild_info_b.guild_id;

        m_iTotalMemberRed = msg.pair_info.guild_info_a.mem_count;

        m_iTotalMemberBlue = msg.pair_info.guild_info_b.mem_count;

        m_iServerIDRed = msg.pair_info.guild_info_a.server_id;
        m_iServerIDBlue = msg.pair_info.guild_info_b.server_id;

        // Example: results (1,0) make A the winner, and (0,2) make B the winner. With (0,0) the
        // sum is 0, so the winner and loser stay at the 0 set by the reset.
        if (msg.pair_info.battle_rlt_a + msg.pair_info.battle_rlt_b > 0)
        {
            if (msg.pair_info.battle_rlt_a != 0)
            {
                m_iGuildIDWin = msg.pair_info.guild_info_a.guild_id;
                m_iGuildIDLose = msg.pair_info.guild_info_b.guild_id;
            }
            else
            {
                m_iGuildIDWin = msg.pair_info.guild_info_b.guild_id;
                m_iGuildIDLose = msg.pair_info.guild_info_a.guild_id;
            }
        }
        m_iGuildTitle = (int)msg.guild_title;
        //建筑状态
        m_kBuildInfoList.Clear();
        if (msg.building_states != null)
        {
            for (int i = 0; i < msg.building_states.Count; ++i)
            {
                // Building ID 0 is skipped and never stored.
                if (msg.building_states[i].building_id == 0)
                    continue;

                T_SYSBuildingData pData = new T_SYSBuildingData(msg.building_states[i].building_id);
                pData.SetBuildingStateNode(msg.building_states[i]);
                m_kBuildInfoList.Add((int)msg.building_states[i].building_id, pData);

            }
            _RefreshWarData();
        }


        //玩家状态
        m_iTargetBuilding = 0;
        // Target taken from self_state. It is overwritten below if the local player appears in
        // player_states.
        if (msg.self_state != null && msg.self_state.state == (uint)EActionStateType.EAST_Move)
        {
            m_iTargetBuilding = msg.self_state.to_building_id;
        }
        // Cleared before the loop, so GetWarriorData inside the loop finds only entries added
        // earlier from this same message.
        m_kWarriors.Clear();
        if (msg.player_states != null)
        {
            for (int i = 0; i < msg.player_states.Count; ++i)
            {
                T_BattleWarriorData pData = GetWarriorData((int)msg.player_states[i].player_id);
                if (pData != null)
                    pData.SetData(msg.player_states[i]);
                else
                {
                    //没有玩家数据
                    pData = new T_BattleWarriorData();
                    pData.SetData(msg.player_states[i]);
                    _UpdateBattleWarriorData(pData);
                }

                // Only the local player's own entry updates the home fields.
                if (msg.player_states[i].player_id == global::PlayerData.Instance().GetPlayerID())
                {
                    // A player whose source and destination are the same building is standing in
                    // it, so that building becomes the current city.
                    if (msg.player_states[i].from_building_id == msg.player_states[i].to_building_id)
                    {
                        m_iMyCityID = msg.player_states[i].from_building_id;
                    }
                    m_iTired = msg.player_states[i].tired_layer;
                    m_iTargetBuilding = 0;
                    if (msg.player_states[i].state == (uint)EActionStateType.EAST_Move)
                    {
                        m_iTargetBuilding = msg.player_states[i].to_building_id;
                    }

                    m_iMyState = (int)msg.player_states[i].state;
                    // Records whether the local player was already in Fight state on entry.
                    m_bFightingWhenEnter = m_iMyState == (int)EActionStateType.EAST_Fight;
                    _UpdateStateType(msg.player_states[i]);
                }
            }
        }
        //未生成界面前即有focus走到该状态
        m_lFocusCity.Clear();
        // The command is focused only if it is younger than CmdValidTime, using the same age test
        // as OnNotifyCmd.
        if (msg.cmd != null && (int)Singleton<UT_TimeSystem>.Instance().GetServerTime() - (int)msg.cmd.send_time < CmdValidTime)
        {
            m_lFocusCity.Add(msg.cmd.building_id);
        }
        m_bInit = true;
        // Signals that the whole snapshot has been applied.
        m_nBattleDirty++;
        if (!m_bInBattle)
        {
            m_bInBattle = true;
            Singleton<SYSGuildAndGlobleInterface>.Instance().m_eCurrentView = EViewType.EVT_None;
            Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle = true;
            Game.Instance().LoadScene(ELevel.LVL_Guild_Battle, true, false, 1);
		}
    }

    /// <summary>
    /// Maps the local player's raw state to m_eMyStatyType. State 0 counts as Stay when source
    /// equals destination and as Move otherwise. State 3 is Fight_City and state 1 is Fight. Any
    /// other state, or another player's data, leaves the value unchanged.
    /// </summary>
    private void _UpdateStateType(GuildWarPlayerState rData)
    {
        if (rData.player_id != PlayerData.Instance().GetPlayerID())
        {
            return;
        }
        if (0 == rData.state && rData.from_building_id == rData.to_building_id)
        {
            m_eMyStatyType = EActionStateType.EAST_Stay;
        }
        else if (3 == rData.state)
        {
            m_eMyStatyType = EActionStateType.EAST_Fight_City;
        }
        else if (1 == rData.state)
        {
            m_eMyStatyType = EActionStateType.EAST_Fight;
        }
        else if (0 == rData.state && rData.from_building_id != rData.to_building_id)
        {
            m_eMyStatyType = EActionStateType.EAST_Move;
        }
    }
    
    // 刷新界面分数
    public void _RefreshWarData()
    {
        // Recomputes both scores by adding each building's table score to the side that owns it.
        int iRed = 0;
        int iBlue = 0;
        // Only IDs 1 to m_siCityCount are scored. Other building IDs in the list are ignored, as
        // are IDs with no table row.
        for (int i = 1; i <= m_siCityCount; i++)
        {
            T_SYSBuildingData buildingData = null;
            if (m_kBuildInfoList.TryGetValue(i, out buildingData))
            {
                int score = 0;
                CSVGuildWarBuildings.Item data = CSVGuildWarBuildings.Instance().GetItem(i);

                if (data != null)
                {
                    score = data.nScore;
                    // A side whose guild ID is 0 never gains points, even if an owner ID is also
                    // 0.
                    if (m_iGuildIDRed != 0 && buildingData.m_iOwnerID == m_iGuildIDRed)
                    {
                        iRed += score;
                    }
                    else if (m_iGuildIDBlue != 0 && buildingData.m_iOwnerID == m_iGuildIDBlue)
                    {
                        iBlue += score;
                    }
                }
            }
        }
        // During deployment both sides show the same score. For example, red 30 and blue 10 become
        // 30 and 30, and red 0 and blue 15 become 15 and 15.
        if (m_iStage == (int)EGWSeasonUpdate.EGWSU_Deploy)
        {
            if (iRed != 0)
            {
                iBlue = iRed;
            }
            else if (iBlue != 0)
            {
                iRed = iBlue;
            }
        }
        m_iPointRed = iRed;
        m_iPointBlue = iBlue;
    }

    public void OnGuildWarAction()
    {

    }

    public void OnWarNotice()
    {

    }
    /// <summary>
    /// Applies a building detail reply to its stored entry. Unknown buildings are ignored, but the
    /// dirty counter still increases.
    /// </summary>
    public void OnViewBuildingInfo()
    {
        SCViewBuilding info = global::PlayerData.Instance().GetDataObject<SCViewBuilding>(DataTypeIndex.DTI_GuildWarBuildingView);

        if (info == null)
            return;

        T_SYSBuildingData pData = null;
        //收起战士队列数据
        if (m_kBuildInfoList.TryGetValue((int)info.building_state.building_id, out pData) && pData != null)
        {
            pData.SetBuildPlayers(new T_SCViewBuilding(info));
        }
        m_nBattleDirty++;
    }

    /// <summary>
    /// Updates only buildings already in the list, then recalculates the scores from the new
    /// owners.
    /// </summary>
    public void OnNotifyBuildingState()
    {
        SCNotifyBuildingState info = global::PlayerData.Instance().GetDataObject<SCNotifyBuildingState>(DataTypeIndex.DTI_GuildWarBuildingState);
        if (info == null || info.state_info == null)
            return;
        //收起战士队列数据
        T_SYSBuildingData pData = null;

        foreach (BuildingStateNode node in info.state_info)
        {
            if (m_kBuildInfoList.TryGetValue((int)node.building_id, out pData) && pData != null)
            {
                pData.SetBuildingStateNode(node);
            }
        }
        _RefreshWarData();
        m_nBattleDirty++;
    }

    /// <summary>
    /// Applies incremental player states. The local player's entry also updates the home fields,
    /// and every entry is then inserted into or updated in m_kWarriors.
    /// </summary>
    public void OnNotifyPlayerState()
    {
        SCNotifyGuildWarPlayerState info = global::PlayerData.Instance().GetDataObject<SCNotifyGuildWarPlayerState>(DataTypeIndex.DTI_GuildWarPlayerState);
        if (info == null || info.player_state == null)
            return;
        foreach (GuildWarPlayerState node in info.player_state)
        {
            T_BattleWarriorData pData = GetWarriorData((int)node.player_id);
            if (node.player_id == global::PlayerData.Instance().GetPlayerID())
            {
                //update Homedata
                if (node.from_building_id == node.to_building_id)
                {
                    m_iMyCityID = node.from_building_id;
                }
                else
                {
                    m_iMyCityID = 0;
                }
                m_iTired = node.tired_layer;
                if (node.state == (int)EActionStateType.EAST_Move)
                {
                    m_iTargetBuilding = node.to_building_id;
                }
                else
                {
                    m_iTargetBuilding = 0;
                }
               
                // During deployment a Disable state marks the player as kicked. Any other state
                // records its source building as the defended city.
                if (m_iStage == (int)EGWSeasonUpdate.EGWSU_Deploy)
                {
                    if (node.state == (int)EActionStateType.EAST_Disable)
                    {
                        m_bKicked = true;
                    }
                    else
                    {
                        m_iDefenceCity = node.from_building_id;
                    }
                }

                m_iBuyCount = node.buy_battle_count;

                m_iMyBattleCount = node.battle_count;

                m_iMyState = (int)node.state;

                m_iRoundContribution = node.round_contribution;
                _UpdateStateType(node);
            }

            // pData was looked up before the home-field update, so the upsert below applies to
            // every player, the local one included.
            if (pData != null)
            {
                pData.SetData(node);
            }
            else
            {
                //没有玩家数据
                pData = new T_BattleWarriorData();
                pData.SetData(node);
                _UpdateBattleWarriorData(pData);
            }
        }
        m_nBattleDirty++;
    }

    /// <summary>
    /// Applies a stage notification. It may re-request full war info, resets the displayed
    /// contribution, caches the message for GetGuildWarStage and raises the PlayerData state flag.
    /// </summary>
    public void OnNotifyWarStage()
    {
        SCNotifyGuildWarStage info = global::PlayerData.Instance().GetDataObject<SCNotifyGuildWarStage>(DataTypeIndex.DTI_GuildWarStage);

        if (info == null)
            return;

        m_iSeasonID = info.season_info.guild_war_idx;
        m_iRoundID = info.season_info.round_idx;

        // 出战，但是 Stage 距离较远，需要重新请求战斗信息
        if (m_bInBattle &&
            m_iStage == (uint)EGWSeasonUpdate.EGWSU_Deploy &&
            info.season_info.stage_idx == (uint)EGWSeasonUpdate.EGWSU_Battle)
        {
            GetBattleData(m_nReqServerID, m_nReqGuildID);
        }
      
		// Must follow the transition check above, which reads the previous stage.
		m_iStage = info.season_info.stage_idx;

        //战斗贡献值
        m_iShowRoundContribution = 0;
        m_bShowRoundContributionInit = false;
        m_iStageEndTime = info.season_info.stage_end_time;

        m_nBattleDirty++;

        GuildWarStage = info;
        // Raising this flag makes Update rebuild the cached stage text.
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildWarState);
    }
    //战斗消息
    void OnGuildCmd()
    {
        // Shows the cooldown message and restores m_fCmdTime from the value saved by the last
        // accepted command.
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildWar_CmdInCD);
        m_fCmdTime = m_fLastCmdTime;
    }
    /// <summary>
    /// Handles an incoming guild command. It may focus the target building, pushes a "defend" or
    /// "attack" title notice depending on who owns that building, and possibly relays the notice to
    /// group chat once.
    /// </summary>
    public void OnNotifyCmd()
    {
        SCGuildWarMasterCmd info = global::PlayerData.Instance().GetDataObject<SCGuildWarMasterCmd>(DataTypeIndex.DTI_GuildWarCmd);

        if (info == null)
            return;
        
        if ((int)Singleton<UT_TimeSystem>.Instance().GetServerTime() - (int)info.cmd.send_time < CmdValidTime)
        {
            m_lFocusCity.Add(info.cmd.building_id);
        }

        // Saves the current command time so OnGuildCmd can restore it if a later command is
        // rejected.
        m_fLastCmdTime = m_fCmdTime;

        string strTitle = string.Empty;

        // If the building's owner is on the local player's side the title reads as defending;
        // otherwise it reads as attacking. GetSide reports red for any ID other than blue's.
        T_SYSBuildingData pBD = Singleton<SYSGuildBattleSystem>.Instance().GetBuildingData((int)info.cmd.building_id);
        EGuildType eGT = Singleton<SYSGuildBattleSystem>.Instance().GetMySide();
        EGuildType eGTB = Singleton<SYSGuildBattleSystem>.Instance().GetSide((int)pBD.m_iOwnerID);

        if(eGT == eGTB)
        {
            strTitle = ConstString.UI_GuildWar_Defence;
        }
        else
        {
            strTitle = ConstString.UI_GuildWar_ActFight;
        }

        string strBuilding = Singleton<SYSGuildBattleSystem>.Instance().GetCityName(info.cmd.building_id);

        string strTemp = string.Format(ConstString.UI_GuildWar_Focus, strTitle, strBuilding);

        AddTitleNotice(strTemp);

        // Relays the notice only when the command is for the building this client marked.
        // Resetting the field makes the relay happen once.
        if (m_iCmdBuilding == info.cmd.building_id)
        {
            m_iCmdBuilding = 0;
            SYSChat.Instance().SendMsg((int)EChatMsgType.CMT_Group, string.Empty, 2, strTemp, SYSServerSystem.Instance().GetRealServerID(), null, string.Empty, null);
        }
    }
    //联赛消息
    public void OnReqGuildWarList()
    {
        // These list requests send an empty GameEvent body. The reply is cached by the matching
        // OnRec handler, which raises a PlayerData dirty flag.
        GameEvent msg = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_GROUP_ALL_PAIRS_INFO);
    }

    /// <summary>
    /// Replaces the cached list of all pairs and signals it through DTI_GuildInfoList.
    /// </summary>
    void OnRecGuildWarList(int iMsgType, MemoryStream kStream)
    {
        GuildWarPairInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGuildWarPairInfo)) as SCGuildWarPairInfo;
        global::PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildInfoList);

    }

    public SCGuildWarPairInfo GetGuildWarPariInfo()
    {
        return GuildWarPairInfo;
    }

    public void OnReqGuildWarJoinList()
    {
        GameEvent msg = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GROUP_SERVER_GUILDS);
    }

    void OnRecGuildWarJoinList(int iMsgType, MemoryStream kStream)
    {
        GuildWarJoinList = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGroupServerGuilds)) as SCGroupServerGuilds;
        global::PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildJoinList);
    }

    public SCGroupServerGuilds GetGuildWarJoinList()
    {
        return GuildWarJoinList;
    }

    /// <summary>
    /// Remembers which guild was asked for, so GetSelectGuildId can report it while the reply is
    /// pending.
    /// </summary>
    public void OnReqGuildLeaderInfo(int guildId)
    {
        CSReqGlobalGuildInfo msg = new CSReqGlobalGuildInfo();
        m_nSelectGuildIndex = guildId;
        msg.guild_id = (uint)guildId;
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GLOBAL_GUILD_INFO);
		// Registers a screen wait for the reply, timed 1 and 3 seconds.
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_RSP_GLOBAL_GUILD_INFO, 1.0f, 3.0f);
	}

    void OnRecGuildLeaderInfo(int iMsgType, MemoryStream kStream)
    {

        GuildLeaderInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGlobalGuildInfo)) as SCGlobalGuildInfo;
        global::PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildLeaderInfo);
    }

    /// <summary>
    /// Reading the reply also resets the selected guild ID to -1.
    /// </summary>
    public SCGlobalGuildInfo GetLeaderInfo()
    {
        m_nSelectGuildIndex = -1;
        return GuildLeaderInfo;
    }

    public int GetSelectGuildId()
    {
        return m_nSelectGuildIndex;
    }

    public void OnReqAllGuildList()
    {
        GameEvent msg = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_GLOBAL_GUILD_RANKING);
    }


    public void OnRecAllGuildList(int iMsgType, MemoryStream kStream)
    {

        GuildRank = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGuildWarGlobalGuildRanking)) as SCGuildWarGlobalGuildRanking;
        global::PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildAllGuildRank);
    }
    public SCGuildWarGlobalGuildRanking GetGuildRanking()
    {
        return GuildRank;
    }

    public void OnReqPlayerList()
    {
        GameEvent msg = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_GLOBAL_PLAYER_RANKING);
    }
    void OnRecPlayerList(int iMsgType, MemoryStream kStream)
    {
        PlayerRank = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGuildWarGlobalPlayerRanking)) as SCGuildWarGlobalPlayerRanking;
        global::PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildPlayerRank);
    }
    public SCGuildWarGlobalPlayerRanking GetPlayerRanking()
    {
        return PlayerRank;
    }

    /// <summary>
    /// Maps a stage to a title texture name. An unknown stage gives an empty string.
    /// </summary>
    public string GetRoundTex(int nType)
    {
        string strTex = string.Empty;
        switch (nType)
        {
            case (int)EGuildWarState.ES_Bid:
                strTex = "title_round1_tex";
                break;
            case (int)EGuildWarState.ES_Deploy:
                strTex = "title_round2_tex";
                break;
            case (int)EGuildWarState.ES_Battle:
                strTex = "title_round3_tex";
                break;
            case (int)EGuildWarState.ES_Idle:
                strTex = "title_round4_tex";
                break;
            case (int)EGuildWarState.ES_Peace:
                strTex = "title_round5_tex";
                break;
        }
        return strTex;
    }

    /// <summary>
    /// Only Bid, Deploy and Battle have a label; every other value gives an empty string.
    /// </summary>
    public string GetFightState(int nType)
    {
        string strTex = string.Empty;
        switch (nType)
        {
            case (int)EGuildWarState.ES_Bid:
                strTex = ConstString.UI_GuildWar_State01;
                break;
            case (int)EGuildWarState.ES_Deploy:
                strTex = ConstString.UI_GuildWar_State02;
                break;
            case (int)EGuildWarState.ES_Battle:
                strTex = ConstString.UI_GuildWar_State03;
                break;
        }
        return strTex;
    }

    public void OnReqGuildWarSituation(int nServerID, int nGuildId)
    {
        CSReqGuildWarPairInfo msg = new CSReqGuildWarPairInfo();
        msg.guild_id = (uint)nGuildId;
        msg.server_id = (uint)nServerID;
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_PAIR_INFO);
    }

    void OnRecGuildWarSituation(int iMsgType, MemoryStream kStream)
    {

        GuildWarSituation = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGuildWarPairInfo)) as SCGuildWarPairInfo;
        global::PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildWarSituation);
    }

    public SCGuildWarPairInfo GetGuildWarSituation()
    {
        return GuildWarSituation;
    }

    public void OnReqGuildWarState()
    {
        GameEvent msg = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_STAGE);
    }

    /// <summary>
    /// Shares the GuildWarStage field with OnNotifyWarStage, and GetGuildWarStage returns whichever
    /// of the two wrote it last.
    /// </summary>
    public void OnRecGuildWarState(int iMsgType, MemoryStream kStream)
    {
        GuildWarStage = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCNotifyGuildWarStage)) as SCNotifyGuildWarStage;
        global::PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildWarState);

    }

    public SCNotifyGuildWarStage GetGuildWarStage()
    {
        return GuildWarStage;
    }


    public void OnReqGuildWarBidInfo()
    {
        GameEvent msg = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GET_ALL_GUILD_WAR_BID_INFO);
    }


    public void OnRecGuildWarBidInfo(int iMsgType, MemoryStream kStream)
    {

        GuildBidInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGetAllGuildWarBidInfo)) as SCGetAllGuildWarBidInfo;
        global::PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildBidInfo);
    }

    private SCNotifyPlayerBattle m_kBattleData;
    /// <summary>
    /// Forwards a battle start to whichever UIGuildWar and GuildBattleLevel objects exist in the
    /// scene. Each is skipped if absent, and the decoded message is kept for GetBattlePlayerData.
    /// </summary>
    private void OnNotifyBattle(int iMsgType, MemoryStream kStream)
    {
        m_kBattleData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCNotifyPlayerBattle)) as SCNotifyPlayerBattle;
        if (m_kBattleData != null)
        {
            UIGuildWar win = GameObject.FindObjectOfType<UIGuildWar>();
            if (win != null)
            {
                win.DisplayBattle(m_kBattleData.battle_id, m_kBattleData.target_name, (int) m_kBattleData.tired_layer);
            }
            GuildBattleLevel level = GameObject.FindObjectOfType<GuildBattleLevel>();
            if (level != null)
            {
                level.DisplayBattle(m_kBattleData.battle_id);
            }
        }
    }
    public SCNotifyPlayerBattle GetBattlePlayerData()
    {
        return m_kBattleData;
    }

    //战报
    private void OnBattleFeed(int iMsgType, MemoryStream kStream)
    {

        // Replaces the stored round feed and increases m_nFeedDirty. A null decode leaves the
        // previous feed in place.
        SCGuildWarBattleFeed pData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGuildWarBattleFeed)) as SCGuildWarBattleFeed;
        if (pData == null)
            return;
        m_kBattleFeed = new T_SCBattleFeed(pData);
        this.m_nFeedDirty++;
    }

    /// <summary>
    /// Turns a live battle notification into a notice and possibly a reward record. Null, missing
    /// or empty feeds are ignored.
    /// </summary>
    void OnBattleInfo(int iMsgType, MemoryStream kStream)
    {

        SCGuildWarBattleFeed pData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGuildWarBattleFeed)) as SCGuildWarBattleFeed;

        if (pData == null)
            return;
        if (pData.feeds == null)
            return;
        if (pData.feeds.Count <= 0)
            return;
        string strTitle = string.Empty;
        string strName = string.Empty;
        string strHigh = "[ff0000]";
        string strLow = "[7a96ff]";
        // Only the first feed entry of the message is used.
        GuildWarBattleFeed pGWB = pData.feeds[0];
        // Both colour tags are closed by "[-]". When guild_id_1 is not red, the names and colours
        // swap, so the actor is always shown in strHigh.
        if (Singleton<SYSGuildBattleSystem>.Instance().m_iGuildIDRed == pGWB.guild_id_1)
        {
            strTitle = Singleton<SYSGuildBattleSystem>.Instance().m_strNameRed;
            strName = Singleton<SYSGuildBattleSystem>.Instance().m_strNameBlue;
        }
        else
        {
            strTitle = Singleton<SYSGuildBattleSystem>.Instance().m_strNameBlue;
            strName = Singleton<SYSGuildBattleSystem>.Instance().m_strNameRed;
            strHigh = "[7a96ff]";
            strLow = "[ff0000]";
        }

        string strAdd = string.Empty;
        string strInfo = string.Empty;
        bool isKill = false;
        // Kill and Lost entries go to the kill queue. Occupy and LostCity entries go to the title
        // queue.
        if (pGWB.op_type == (uint)EGWBattleFeed.EGBF_Kill)
        {
            strInfo = string.Format(ConstString.UI_GuildWar_Info_1, strHigh + pGWB.name_1 + "[-]", strLow + pGWB.name_2 + "[-]", pGWB.extra_data.ToString());
            isKill = true;
        }
        else if (pGWB.op_type == (uint)EGWBattleFeed.EGBF_Lost)
        {
            strInfo = string.Format(ConstString.UI_GuildWar_Info_2, strHigh + pGWB.name_1 + "[-]", strLow + pGWB.name_2 + "[-]", strLow + pGWB.name_2 + "[-]");
            isKill = true;
        }
        else if (pGWB.op_type == (uint)EGWBattleFeed.EGBF_OccupySuccess)
        {
            //占领
            if (GetJoin() && pGWB.guild_id_2 != m_iMyGuildID)
                return;
            // Reached only when the local player is a spectator, or when the occupier is the local
            // guild. Otherwise the method has already returned without recording a reward.
            strAdd = _GetNoticPixText(pGWB.guild_id_2);
            string strCity = Singleton<SYSGuildBattleSystem>.Instance().GetCityName(pGWB.extra_data);
            strInfo = string.Format(ConstString.UI_GuildWar_Occupy, strLow + strCity + "[-]");

        }
        else if (pGWB.op_type == (uint)EGWBattleFeed.EGBF_LostCity)
        {
            // strAdd is set only in the occupy branch, so it is empty in this branch.
            string strCity = Singleton<SYSGuildBattleSystem>.Instance().GetCityName(pGWB.extra_data);
            if (pGWB.guild_id_1 == m_iMyGuildID)
            {
                strInfo = string.Format(ConstString.UI_GuildWar_Occupy_Lost, strHigh + strAdd + strCity + "[-]");
            }
            else
            {
                strInfo = string.Format(ConstString.UI_GuildWar_Occupy_Success, strHigh + strAdd + strCity + "[-]");
            }
        }

        // A reward applies only when extra_data_1 is positive and extra_data_2 is the local
        // player's ID. Example: a displayed contribution of 50 and a reward of 10 record
        // round_contribute 50, and the display becomes 60.
        if (pGWB.extra_data_1 > 0 && pGWB.extra_data_2 == PlayerData.Instance().GetPlayerID())
        {
            T_RewardFeedData rewardData = new T_RewardFeedData();
            rewardData.round_contribute = m_iShowRoundContribution;
            rewardData.reward_value = pGWB.extra_data_1;
            rewardData.feedType = pGWB.op_type;
            if (pGWB.op_type == (uint)EGWBattleFeed.EGBF_Kill || pGWB.op_type == (uint)EGWBattleFeed.EGBF_ContinueKill)
            {
                rewardData.kill_num = 1;
                rewardData.kill_streak_num = pGWB.extra_data;
            }
            m_iShowRoundContribution += rewardData.reward_value;
            m_kRewardFeedDataList.Add(rewardData);
        }

        // Feed types that produced no text leave strInfo empty, and both Add methods reject empty
        // strings.
        if (isKill)
        {
            AddNoticeKillInfo(strInfo);
        }
        else
        {
            AddTitleNotice(strInfo);
        }
    }

    /// <summary>
    /// Prefix text for a guild in notices. A participant sees "my guild" or "target guild";
    /// otherwise the blue-guild text is returned.
    /// </summary>
    string _GetNoticPixText(uint IGuildID)
    {
        string strName = string.Empty;
        if (m_iMyGuildID == m_iGuildIDRed || m_iMyGuildID == m_iGuildIDBlue)
        {
            if (IGuildID == m_iMyGuildID)
            {
                strName = ConstString.UI_GuildWar_MyGuild;
            }
            else
            {
                strName = ConstString.UI_GuildWar_TargetGuild;
            }
        }
        else if (m_iGuildIDRed == m_iMyGuildID)
        {
            strName = ConstString.UI_GuildWar_RedGuild;
        }
        else
        {
            strName = ConstString.UI_GuildWar_BlueGuild;
        }

        return strName;
    }
    /// <summary>
    /// Either ID being 0 sends no request.
    /// </summary>
    public void RequestFeed(uint iRedID, uint iBlueID)
    {
        if (iRedID == 0 || iBlueID == 0)
            return;
        CSReqGuildWarBattleFeed msg = new CSReqGuildWarBattleFeed();
        msg.guild_id_a = iRedID;
        msg.guild_id_b = iBlueID;
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_ROUND_BATTLE_FEED);
    }

    /// <summary>
    /// Closes the round on a result notification. It clears round state, the reward records, focus
    /// and movement, and records the winner and loser. The dirty counter lets the main screen
    /// refresh.
    /// </summary>
    void OnBattleOver(int iMsgType, MemoryStream kStream)
    {
        SCNotifyGuildWarBattleRlt pData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCNotifyGuildWarBattleRlt)) as SCNotifyGuildWarBattleRlt;

        if (pData == null)
            return;

        // Results for a pair other than the one in view are ignored.
        if (m_iGuildIDRed != pData.guild_id_winner && m_iGuildIDBlue != pData.guild_id_winner)
            return;

        m_nReqServerID = 0;
        m_bKicked  = false;
        //战争已经结束了
        m_kRewardFeedDataList.Clear();
        m_iMyBattleCount = 0;
        m_iTired = 0;

        m_iTargetBuilding = 0;
        m_lFocusCity.Clear();
        m_eMyStatyType = EActionStateType.EAST_None;
        Singleton<SYSGuildAndGlobleInterface>.Instance().m_sDefeatEnemy = string.Empty;
        m_iGuildIDLose = pData.guild_id_loser;
        m_iGuildIDWin = pData.guild_id_winner; //主界面驻守监视窗口更新

        m_nBattleDirty++;
    }

    public T_SCBattleFeed GetBattleFeed()
    {
        return m_kBattleFeed;
    }


    public SCGetAllGuildWarBidInfo GetGuildWarBidInfo()
    {
        return GuildBidInfo;
    }


    public void OnReqGuildWarDoBid(int nNum)
    {
        CSReqBidForGuildWar msg = new CSReqBidForGuildWar();
        msg.bid_count = (uint)nNum;
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_BID_FOR_GUILD_WAR);
    }


    /// <summary>
    /// After a bid reply, the full bid list is requested again so the cached bid info stays
    /// current.
    /// </summary>
    public void OnRecGuildWarDoBid(int iMsgType, MemoryStream kStream)
    {
        OnReqGuildWarBidInfo();
    }

    /// <summary>
    /// The default of -1 means the city currently selected in SYSGuildAndGlobleInterface. The
    /// result is null when that building is not stored.
    /// </summary>
    public T_SYSBuildingData GetBuildingData(int iCityID = -1)
    {
        T_SYSBuildingData pData = null;
        if (iCityID == -1)
            iCityID = Singleton<SYSGuildAndGlobleInterface>.Instance().m_iCityID;
        if (m_kBuildInfoList.TryGetValue(iCityID, out pData))
        {
            return pData;
        }
        return null;
    }

    /// <summary>
    /// Counts the players of one side across all buildings, using whichever slot (red or blue)
    /// holds that guild. For any other type the guild ID compared is 0.
    /// </summary>
    public int GetAliveCount(EGuildType type)
    {
        int iCount = 0;
        uint nGuildId = 0;
        if (type == EGuildType.EGT_RED)
            nGuildId = m_iGuildIDRed;
        else if (type == EGuildType.EGT_BLUE)
            nGuildId = m_iGuildIDBlue;

        foreach (var d in m_kBuildInfoList.Values)
        {
            if (d.m_iIDRed == nGuildId)
            {
                iCount += d.m_iGuildPlayerCountRed;
            }
            else if (d.m_iIDBlue == nGuildId)
            {
                iCount += d.m_iGuildPlayerCountBlue;
            }
        }

        return iCount;
    }

    /// <summary>
    /// True only when stage data exists, the season is marked as in guild war, and the stage is not
    /// the bidding stage.
    /// </summary>
    public bool IsJionGuildWar(int nServerID)
    {
        bool bGuildWar = false;

        SCNotifyGuildWarStage pData = Singleton<SYSGuildBattleSystem>.Instance().GetGuildWarStage();
        if (pData == null || pData.season_info == null)
        {
            bGuildWar = false;
        }
        else if (pData.season_info.in_guild_war == 0)
        {
            bGuildWar = false;
        }
        else
        {
            bGuildWar = pData.season_info.stage_idx == (uint)EGWSeasonUpdate.EGWSU_Bid ? false : true;
        }
        return bGuildWar;
    }
    /// <summary>
    /// Returns an empty string for an unknown building. GetBuildName below returns null in that
    /// case.
    /// </summary>
    public string GetCityName(uint nId)
    {
        string strName = string.Empty;
        CSVGuildWarBuildings.Item pData = CSVGuildWarBuildings.Instance().GetItem((int)nId);
        if (pData != null)
        {
             strName = pData.strName;
        }
        return strName;
    }

    public void OnReqKillList(uint nGuildIdA, uint nGuildIdB, uint nRound)
    {
        CSReqGuildWarRoundGlobalPlayerRanking msg = new CSReqGuildWarRoundGlobalPlayerRanking();
        msg.guild_id_a = nGuildIdA;
        msg.guild_id_b = nGuildIdB;
        msg.round_idx = nRound;
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_RSP_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING, 1.0f, 3.0f);
	}

    void OnRecKillList(int iMsgType, MemoryStream kStream)
    {

        // Wraps the decoded ranking in a T_PlayerRanking and raises DTI_GuildWarKillRank.
        PlayerRankInfo = new T_PlayerRanking((NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGuildWarRoundGlobalPlayerRanking)) as SCGuildWarRoundGlobalPlayerRanking));
        global::PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildWarKillRank);
    }
    public T_PlayerRanking GetKillRank()
    {
        return PlayerRankInfo;
    }

    /// <summary>
    /// Blue only when the local guild is blue's; in every other case, spectating included, red is
    /// reported.
    /// </summary>
    public EGuildType GetMySide()
    {
        if (m_iMyGuildID == m_iGuildIDBlue)
        {
            return EGuildType.EGT_BLUE;
        }
        return EGuildType.EGT_RED;
    }
    public EGuildType GetSide(int guildid)
    {
        if (guildid == m_iGuildIDBlue)
        {
            return EGuildType.EGT_BLUE;
        }
        return EGuildType.EGT_RED;
    }
    /// <summary>
    /// True when the local guild is one of the two paired guilds.
    /// </summary>
    public bool GetJoin()
    {
        return (m_iMyGuildID == m_iGuildIDRed || m_iMyGuildID == m_iGuildIDBlue);
    }

    public void ClearNotice()
    {
        m_kNoticeTitle.Clear();
        m_kNoticeKillInfo.Clear();
    }
    /// <summary>
    /// Removes and returns the oldest title notice, or an empty string when the queue is empty.
    /// </summary>
    public string GetTitleNotice()
    {
        if (m_kNoticeTitle.Count <= 0)
        {
            return string.Empty;
        }
        string strInfo = m_kNoticeTitle[0];
        m_kNoticeTitle.RemoveAt(0);
        return strInfo;
    }
    /// <summary>
    /// Empty text is rejected and false is returned, so callers can pass unformatted results
    /// unchecked.
    /// </summary>
    public bool AddTitleNotice(string strText)
    {
        if (strText == string.Empty)
            return false;
        m_kNoticeTitle.Add(strText);
        return true;
    }

    public string GetNoticeKillInfo()
    {
        if (m_kNoticeKillInfo.Count <= 0)
        {
            return string.Empty;
        }
        string strInfo = m_kNoticeKillInfo[0];
        m_kNoticeKillInfo.RemoveAt(0);
        return strInfo;
    }

    public bool AddNoticeKillInfo(string strText)
    {
        if (strText == string.Empty)
            return false;
        m_kNoticeKillInfo.Add(strText);
        return true;
    }

    /// <summary>
    /// Copies each non-null client text row into a TextInfo, parsing its start and end times
    /// through UT_TimeSystem.
    /// </summary>
    private void _InitTextInfo()
    {
        var enumerator = CSVGuildWarClientText.Instance().m_kItems.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var info = enumerator.Current;
            CSVGuildWarClientText.Item csv = info.Value;
            if (csv == null)
                continue;

            TextInfo pText = new TextInfo();
            pText.m_iType = csv.nType;
            pText.m_iParam = csv.nParam;
            pText.m_kStartTime = Singleton<UT_TimeSystem>.Instance().GetTimeFromString(csv.strStartTime);
            pText.m_kEndTime = Singleton<UT_TimeSystem>.Instance().GetTimeFromString(csv.strEndTime);
            pText.m_strText = csv.strText;
            m_kTextInfo.Add(pText);
       }
    }

    /// <summary>
    /// Collects every text row whose type and parameter match and whose time window strictly
    /// contains tmpTime. Returns true if at least one matched.
    /// </summary>
    public bool GetTextInfo(EGWTextType eType, DateTime tmpTime, int nParam, out List<string> strArrayText)
    {
        bool isWriten = false;
        strArrayText = new List<string>();
        for (int i = 0; i < m_kTextInfo.Count; i++)
        {
            TextInfo tmpInfo = m_kTextInfo[i];
            if (tmpInfo == null)
                continue;

            if (eType == (EGWTextType)tmpInfo.m_iType
                && nParam == tmpInfo.m_iParam
                && tmpTime > tmpInfo.m_kStartTime
                && tmpTime < tmpInfo.m_kEndTime)
            {
                strArrayText.Add(tmpInfo.m_strText);
                isWriten = true;
            }
        }
        return isWriten;
    }


    /// <summary>
    /// Same matching as above, but keeps only the last matching row's text.
    /// </summary>
    public bool GetTextInfo(EGWTextType eType, DateTime tmpTime, int nParam, out string strArrayText)
    {
        bool isWriten = false;
        strArrayText = string.Empty;
        for (int i = 0; i < m_kTextInfo.Count; i++)
        {
            TextInfo tmpInfo = m_kTextInfo[i];
            if (tmpInfo == null)
                continue;

            if (eType == (EGWTextType)tmpInfo.m_iType
                && nParam == tmpInfo.m_iParam
                && tmpTime > tmpInfo.m_kStartTime
                && tmpTime < tmpInfo.m_kEndTime)
            {
                strArrayText = tmpInfo.m_strText;
                isWriten = true;
            }
        }
        return isWriten;
    }

    public string GetBuildName(int id)
    {
        CSVGuildWarBuildings.Item pD = CSVGuildWarBuildings.Instance().GetItem(id);

        if (pD != null)
        {
            return pD.strName;
        }
        return null;
    }

    /// <summary>
    /// Icon path for a stage. Stages without an icon give an empty string.
    /// </summary>
    public string GetStateTexName(int nType)
    {
        string strPath = string.Empty;
        switch (nType)
        {
            case (int)EGuildWarState.ES_Bid:
                strPath = "UI/GuildWar/icon_prepare_tex";
                break;
            case (int)EGuildWarState.ES_Deploy:
                strPath = "UI/GuildWar/icon_fighting_tex";
                break;
            case (int)EGuildWarState.ES_Battle:
                strPath = "UI/GuildWar/icon_end_tex";
                break;
        }
        return strPath;
    }

    /// <summary>
    /// Title text valid at the current server time, or an empty string when none matches.
    /// </summary>
    public string GetOpenTimeDesc()
    {
        string strDesc = string.Empty;

        GetTextInfo(EGWTextType.EGWTT_Title, UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime()), 0, out strDesc);


        return strDesc;
    }

    /// <summary>
    /// Caches the formatted stage label read by GetOpenStateDesc. Values outside the five stages
    /// give an empty string.
    /// </summary>
    void SetOpenStateDesc(EGuildWarState eState, int nRound)
    {
		switch (eState)
		{
		case EGuildWarState.ES_Bid:
			{
				strState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_State04);
			}
			break;

		case EGuildWarState.ES_Deploy:
			{
				strState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_State01);
			}
			break;

		case EGuildWarState.ES_Battle:
			{
				strState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_State02);
			}
			break;

		case EGuildWarState.ES_Idle:
			{
				strState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_State03);
			}
			break;

		case EGuildWarState.ES_Peace:
			{
				strState = string.Format(ConstString.UI_GuildWar_State, ConstString.UI_GuildWar_Notice01);
			}
			break;
		default:
			strState = string.Empty;
			break;
		}
	}

    /// <summary>
    /// Reports "not open" when the player has no guild, the guild ID is 0, or the guild-war system
    /// is not unlocked. Otherwise it returns the text Update last cached.
    /// </summary>
    public string  GetOpenStateDesc()
    {
        SCGuildBaseInfo pData = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
        if (pData == null || pData.guild_info.id == 0 || !SYSInfoSystem.Instance().IsOpened((int)SYSinfoIndex.SYS_GuildWar))
        {
            return ConstString.NotOpen;
        }
        return strState;
    }

    /// <summary>
    /// True only when a matching effect text exists at the current server time and IsJionGuildWar
    /// confirms an active war stage.
    /// </summary>
    public bool HasNotice()
    {
        string strTempInfo = string.Empty;
        DateTime tmpTime = UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime());

        bool bShowText = GetTextInfo(EGWTextType.EGWTT_FX, tmpTime, 0, out strTempInfo);
        int nRealServerId = SYSServerSystem.Instance().GetRealServerID();
        if (!IsJionGuildWar(nRealServerId))
        {
            bShowText = false;
        }

        return bShowText;
    }
}
