/*
 * Client-side state and network layer for the cup country map mode. It keeps the latest server
 * snapshot of cities, the own player, move teams, season timing and side data, answers lookups
 * from UI code, and sends requests. Init registers one handler per server reply and loads config
 * row 1. OnRecQueryInfo fills the city, player and team state, loads the scene and sets
 * m_initOver; after that, most push handlers change the dictionaries in place and broadcast
 * MessageHelper messages so views refresh. Route data comes from the paths table: _initPathDot
 * builds point lists per city pair, and _initPathFinder builds an adjacency map plus a graph of
 * same-faction links, which updateCity rebuilds whenever a city changes faction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using sanguoprotocol;
using ProtoBuf;

/// <summary>
/// The instance is reached through Singleton&lt;SYSCupCountrySystem&gt;, and several methods call
/// back into that same instance rather than using this. Most state is held in public or private
/// fields shared by the request, reply and query methods, so a reply handler that replaces an
/// object changes what every later query returns.
/// </summary>
public class SYSCupCountrySystem : Singleton<SYSCupCountrySystem>
{
    /// <summary>
    /// Splits reward type ids into two groups: values below 1000 are handed to SYSInfoSystem as
    /// ERewardType, and values from 1000 up are treated as ECCRewardGroup. CheckCupCountryResource
    /// and GetCupCountryResourceName both apply this split.
    /// </summary>
    public const int BINGLI_RANGE = 1000;
    /// <summary>
    /// Faction id checked together with isJoinedShanzei in IsShanZeiFaction. In OnRecJoinTeam, a
    /// team of this faction whose fromCity equals its tarCity still gets prebattle data, while a
    /// team of any other faction in that position does not.
    /// </summary>
    public const int CC_FACTION_SHANZEI = 99;
    public const int CC_PLAYER_FACTION_MAX = 100;
    public const int CC_FACTION_TUZHU_BEGIN = 103;
    /// <summary>
    /// The only team buff id for which GetBingliBuffParam returns a value; every other id gives 0.
    /// </summary>
    public const int E_TB_BINGLI = 2;
    public const int E_TB_GO_NOW = 3;
    public const float CC_MOVE_SPEED = 20f;

    /// <summary>
    /// Set true only at the end of OnRecQueryInfo. Most handlers and ReqToplist return at once
    /// while it is false, so pushes that arrive before the first full snapshot are dropped, not
    /// queued.
    /// </summary>
    public bool m_initOver = false; 
	public bool m_kCannotMoveOrFight = false;
	/// <summary>
	/// Seconds. cameraMoveToMyCity hides the city panels for this time plus 0.3 s, for example 0.5
	/// + 0.3 = 0.8 s with the default.
	/// </summary>
	public float m_cameraMoveTime = 0.5f; 
    public bool m_kReEnter = false;

	/// <summary>
	/// Maps a city id to the world position of its building. No method here assigns it; while it is
	/// null or lacks an id, findCityBuildingByCityID returns Vector3.zero, so distances and camera
	/// targets fall back to the origin.
	/// </summary>
	public Dictionary<int, Vector3> m_kCityBuildingList;
    public Vector3 m_kCameraPosition;

    public bool m_kZhuChengFlag = false;
    public int m_kZhuChengCityID = 0;

    /// <summary>
    /// Keyed by CCCity.csvID. _initCitysDict replaces all entries from a query snapshot and
    /// updateCity replaces single entries. Its Count is also used as the vertex count of the route
    /// graph.
    /// </summary>
    private Dictionary<int, sanguoprotocol.CCCity> m_CitysDict = new Dictionary<int, sanguoprotocol.CCCity>();
	/// <summary>
	/// Replaced by a whole new object in OnRecQueryInfo, OnRecCreateQiXie, OnRecBuyResource and
	/// OnRecSyncPlayer. A CCPlayer reference taken from getMyselfInfo before one of these replies
	/// therefore no longer reflects later updates.
	/// </summary>
	private CCPlayer m_MyInfo = null;
	/// <summary>
	/// Keyed by teamId. OnRecQueryInfo clears and refills it; create, join, city-teams and disband
	/// replies add, overwrite or remove single teams.
	/// </summary>
	public Dictionary<int, CCMoveTeam> m_MoveTeamDict = new Dictionary<int, CCMoveTeam>();
    /// <summary>
    /// One entry per unordered city pair. key[0] is the smaller city id, and pathList runs from the
    /// smaller city to the larger one; getPathList reverses a copy for travel in the other
    /// direction.
    /// </summary>
    public List<CCMoveTeamPath> m_MoveTeamPathList = new List<CCMoveTeamPath>();

    /// <summary>
    /// Overwritten with the reply's uintparam list by RecRewardZhanGong, so it holds whatever list
    /// the last zhangong reward reply carried, or null if that reply had none.
    /// </summary>
    public List<uint> m_lCityIds = new List<uint>();

    private int m_BuyBlCostLc = 0;
    /// <summary>
    /// m_GiftRes, m_BuyResCost and m_ShanzeiPeriod are set in Init to the config row's own arrays.
    /// Assigning an array does not copy it, so the getters below hand out those same arrays.
    /// </summary>
    private int[] m_GiftRes = null;
    private int[] m_BuyResCost = null;
	private int[] m_ShanzeiPeriod = null;
    private int m_CcSeasonID = 1;

    public sanguoprotocol.CCFinalRewardInfo m_rewardInfo = null;
    private int m_winFaction = 0;

    public CCPrebattleData m_kPrebattleData = null;

    public int MoveRobberCost = 0; 
    public sanguoprotocol.CCBattleData m_battleData = null;

    /// <summary>
    /// Default used only until Init copies dZGRewardRetio from config row 1.
    /// </summary>
    public double ZG_REWARD_RETIO = 2d;
    /// <summary>
    /// Holds m_pathDict (smaller city id to the list of larger adjacent ids, for every configured
    /// path) and m_pathFinder (graph of same-faction links only). The two are built in
    /// _initPathFinder and _refreshPathFinder.
    /// </summary>
    public PathHelper m_pathHelper = new PathHelper();

    /// <summary>
    /// Casts the stored stage id straight to CCState. OnRecUpdateSeasonState sets the stage from
    /// the server, and OnRecFinalRewardInfo forces it to CC_STATE_FINAL_REWARD locally.
    /// </summary>
    public CCState getSeasonState()
    {
        return (CCState)m_countryData.m_kStageID;
    }

    public SCTopList m_toplist = null;
    public int m_topDirtyFlag = 0;

    /// <summary>
    /// Set by OnRecZhanbao only when a reply carries at least one item, so an empty reply leaves
    /// the previous list in place.
    /// </summary>
    public List<CCPlaybackItem> m_lSituationChanges = null;

    /// <summary>
    /// Config row 1, loaded in Init and reloaded on demand by GetCupCountryConf when it is still
    /// null.
    /// </summary>
    private CSVCupCountryConf.Item m_cupcountryConf;

    /// <summary>
    /// Reply ids are the request id shifted by 3. For example, a request sent with id 100 is
    /// answered under 103, which is the id Init registers the handler for.
    /// </summary>
    private int getServerToClientProtocolType(ProtocolType protocolType)
    {
        return (int)protocolType + 3;           
    }

    public void Init()
    {
        // Every CC_* reply handler is registered under the shifted id. A handler added for a new
        // request needs the same shift, or the dispatcher will never route the reply to it.
        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_QUERY_INFO), OnRecQueryInfo);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_GO_SELF_CITY), OnRecGoSelfCity);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_CREATE_TEAM), OnRecCreateTeam);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_JOIN_TEAM), OnRecJoinTeam);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_CREATE_QIXIE), OnRecCreateQiXie);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_BUY_RESOURCE), OnRecBuyResource);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_ZHU_CHENG), OnRecZhuCheng);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_BUY_BINGLI), OnRecBuyBingli);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_MODIFY_QIXIE), OnRecModifyQixie);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_DISBAND_TEAM), OnRecDisbandTeam);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_SYNC_CITY), OnRecSyncCity);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_JOIN_GROUP), OnRecJoinGroup);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_SYNC_PLAYER), OnRecSyncPlayer);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_PERIOD_ADD_RES), OnRecPeriodAddRes);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_BATTLE_FINISH), OnRecBattleFinish);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_UPDATE_SEASON_STATE), OnRecUpdateSeasonState);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_PERIOD_ADD_SZ), OnRecPeriodAddSZ);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_NEW_BATTLE), OnFight);

		MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_ATTACK_SZ), OnFightRobber);     

		MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_QUERY_PLAYBACK), OnRecZhanbao);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_TOP_INFO), OnRecTop);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_QUERY_EVENT), OnRecFoucusEvent);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_EVENT_REWARD), OnRecReceiveEventReward);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_SYNC_OPEN_EVENT), OnRecSyncFocusEvent);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_QUERY_FINAL_REWARD), OnRecFinalRewardInfo);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_FACTION_OUT), OnRecFactionOut);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_KICK_TEAM_MEMBER), OnRecKickMember);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_QUERY_CITY_TEAMS), OnRecCityTeams);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_BUY_BUFF), OnRecSelectBuff);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_CANCEL_AUTO_BUY_BINGLI), OnRecAutoBingliData);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_AUTO_BUY_BINGLI), OnRecBuyAutoBingli);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_QUERY_SELF_BATTLE_RECORDS), OnRecBattleRecord);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_REWARD_ZHANGONG), RecRewardZhanGong);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_RAO_XI_QUERY), OnRecHarassingQuery);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_RAO_XI_GO), OnRecNewHarassingList);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_RAO_XI_TALK), OnRecHarassingEvent);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_RAO_XI_REWARD), OnRecCupCountryReward);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_INFO_CITY_QUERY), OnRecCityInfo);

        // These two are registered on their own SC_ ids, without the +3 shift, because they are
        // not computed from a request id.
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_PVP_READY, OnRecCupCountryEnterBuzhen);

        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CC_NOTICE, OnRecCupCountryNotice);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_TEAM_GO_NOW), OnRecGoNow);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_SHANZEI_ASSIST), OnRecAssistRobber);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_SHANZEI_ALLY), OnRecAllyReward);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_SYNC_FACTION_INFO), OnRecCountryInfo);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_QUERY_DAILY_EVENTS), OnRecDailyEventsMessage);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_OFFICER_ELECT_KING), OnRecElectKing);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_OFFICER_VOTE_CANDIDATE), OnRecVoteCandidate);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_OFFICER_IMPEACH_KING), OnRecImpeachKing);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_OFFICER_APPOINT), OnRecAppointOfficer);

        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_OFFICER_SET_DECLARE), OnRecEditCCDeclare);
        
        MessageDispatcher.Instance().RegeditMsgFunc(getServerToClientProtocolType(ProtocolType.CC_SHANZEI_FACTION_INFO),OnRecShanZeiFactionInfo);

		// Row 1 holds all the mode-wide settings. If it is missing, the method logs and returns
		// after all handlers are registered, so the cost and reward fields below keep their
		// defaults of 0 or null.
		m_cupcountryConf = CSVCupCountryConf.Instance().GetItem(1);
		if(m_cupcountryConf == null)
		{
			Debug.LogError("CSVCupCountryConf表的resourcePeriod列为空");
			return;
		}

        m_BuyBlCostLc = m_cupcountryConf.nBuyBlCostLc;
        m_GiftRes = m_cupcountryConf.arrBuyResAdd;
        m_BuyResCost = m_cupcountryConf.arrBuyResCost;
        ZG_REWARD_RETIO = m_cupcountryConf.dZGRewardRetio;
        MoveRobberCost = m_cupcountryConf.nMoveShanzeiCost;
        // Taken from the config row as it is; GetShanzeiPeriod returns this array without change.
        m_ShanzeiPeriod = m_cupcountryConf.nShanzeiPeriod;
    }

	/// <summary>
	/// Builds the route point lists and the four buff description strings. _initBuffDescription
	/// reads m_cupcountryConf, so Init must have loaded row 1 before this runs.
	/// </summary>
	public void InitCupCountryDictionary()
	{
		_initPathDot();
        _initBuffDescription();
	}

    /// <summary>
    /// Four slots: 0 to 2 describe one qixie each, and 3 describes all three together. Each slot is
    /// null until _initBuffDescription runs.
    /// </summary>
    string[] m_buffDescription = new string[4];
    /// <summary>
    /// Returns the straight-line distance between the two city building positions, truncated to an
    /// int, for example 12.9 becomes 12. It returns 0 when either city has no table row; a city
    /// with no known building position is measured from Vector3.zero.
    /// </summary>
    public int GetCityDistance(int iFromCity, int iTarCity)
    {
        CSVCupCountryCitys.Item _itemFromCity = CSVCupCountryCitys.Instance().GetItem(iFromCity);
        CSVCupCountryCitys.Item _itemTarCity = CSVCupCountryCitys.Instance().GetItem(iTarCity);
        if (_itemFromCity == null || _itemTarCity == null)
        {
            return 0;
        }
        
        float fDistance = Vector3.Distance(findCityBuildingByCityID(iFromCity), findCityBuildingByCityID(iTarCity));

        return (int)fDistance;
    }


    public string GetBuffDescription(int qixieID)
    {
        // Negative or out-of-range ids give an empty string instead of throwing.
        if (qixieID >= m_buffDescription.Length || qixieID < 0)
        {
            return string.Empty;
        }
        return m_buffDescription[qixieID];
    }

    /// <summary>
    /// Maps both city ids to graph node indices, asks m_pathFinder for a route, and maps the
    /// route's node indices back to city ids. It returns null when either city has no node or no
    /// route exists. The graph only holds links between same-faction cities, so each step of a
    /// route joins two cities that shared a faction at the last rebuild.
    /// </summary>
    public List<int> SearchPath(int fromCity, int tarCity)
    {
        List<uint> result = new List<uint>();
        // The lookups pass false, unlike _refreshPathFinder, and a negative result is treated as a
        // city outside the graph.
        int start = m_pathHelper.GetNodeIndex(fromCity, false);
        int end = m_pathHelper.GetNodeIndex(tarCity, false);
        if(start < 0 || end < 0)
        {
            return null;
        }
        if (m_pathHelper.m_pathFinder.Search((uint)start, (uint)end, result))
        {
            List<int> strPathList = new List<int>();
            foreach (uint it in result)
            {
                strPathList.Add(m_pathHelper.GetIndexNode((int)it));
            }
            return strPathList;
        }
        return null;
    }

    /// <summary>
    /// Returns 1 when the own player id is among the target-side creatures of the current battle.
    /// It returns 0 otherwise, including when there is no battle data or the player id is not
    /// positive.
    /// </summary>
    public int GetMyselfSide()
    {
        int playerID = getMyselfPlayerID();
        if (playerID <= 0)
        {
            return 0;
        }
        if (m_battleData == null || m_battleData.tarCreatures == null)
        {
            return 0;
        }
        for (int i = 0; i < m_battleData.tarCreatures.Count; i++)
        {
            if (m_battleData.tarCreatures[i].playerId == playerID)
            {
                return 1;
            }
        }
        return 0;
    }

    public bool IsBattleZhangongDouble()
    {
        if (m_battleData == null)
        {
            return false;
        }
        return m_battleData.zhangongdouble;
    }

    public int GetCreatureZhanli(int side, int playerId)
    {
        // Side 0 selects fromCreatures and any other value selects tarCreatures. The method reads
        // m_battleData without checking it, so it needs a battle reply to have arrived first.
        List<CCBattleCreature> creatures = side != 0 ? m_battleData.tarCreatures : m_battleData.fromCreatures;
        if (creatures == null)
        {
            return 0;
        }
        for (int i = 0; i < creatures.Count; i++)
        {
            if (creatures[i].playerId == playerId)
            {
                return creatures[i].zhanli;
            }
        }
        return 0;
    }

    /// <summary>
    /// lastBattleInfo is a flat list of 5-int records: faction, date, chengfang, total bingli,
    /// creature count. The method returns the first record whose faction matches.
    /// </summary>
    public bool GetCityLastBattleInfo(List<int> lastBattleInfo, int faction, out int lbDate, out int lbChengfang, out int lbTotalBingli, out int lbCreCnt)
    {
        // The out values are zeroed first so they stay valid when the method returns false.
        lbDate = 0;
        lbChengfang = 0;
        lbTotalBingli = 0;
        lbCreCnt = 0;
        if (lastBattleInfo == null)
        {
            return false;
        }
        // Count / 5 truncates, so a trailing partial record is ignored. For example, 12 ints give
        // 2 records, and the last 2 values are skipped.
        for (int i = 0; i < lastBattleInfo.Count / 5; i++)
        {
            if (lastBattleInfo[i * 5] == faction)
            {
                lbDate = lastBattleInfo[i * 5 + 1];
                lbChengfang = lastBattleInfo[i * 5 + 2];
                lbTotalBingli = lastBattleInfo[i * 5 + 3];
                lbCreCnt = lastBattleInfo[i * 5 + 4];
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns an empty string when there is no battle data or type is above 2. Otherwise it
    /// returns the name of a player on the chosen side, or an empty string when that player is not
    /// listed.
    /// </summary>
    public string GetCreatureName(int playerId, int side, int type, int index)
    {
        if (m_battleData == null)
        {
            return string.Empty;
        }
        if (type > 2)
        {
            return string.Empty;
        }
        int faction = side != 0 ? m_battleData.tarFaction : m_battleData.fromFaction;
        // A non-positive player id means the unit has no player. Its name is the side's faction
        // name from the faction table, or the ZhuShouJun constant when that faction has no row.
        if (playerId <= 0)
        {
            CSVCupCountryFaction.Item factionItem = CSVCupCountryFaction.Instance().GetItem(faction);
            if (factionItem == null)
            {
                return ConstString.UI_CupCountry_ZhuShouJun;
            }
            return factionItem.strName;
        }
        List<CCBattleCreature> creatures = side != 0 ? m_battleData.tarCreatures : m_battleData.fromCreatures;
        if (creatures == null)
        {
            return string.Empty;
        }
        for (int i = 0; i < creatures.Count; i++)
        {
            if (creatures[i].playerId == playerId)
            {
                return creatures[i].playerName;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Rebuilds the adjacency map from every path row whose two ends differ, whatever the cities'
    /// factions are, and then rebuilds the route graph. estimateAdjacentCitys reads this map.
    /// </summary>
    private void _initPathFinder(int cityCount)
    {
        // Cleared first because the loop below only appends. This lets updateCity call the method
        // again after a faction change without piling up duplicate neighbours.
        m_pathHelper.Clear();
        List<stEdgeNode> edges = new List<stEdgeNode>();
        foreach (var item in CSVCupCountryPaths.Instance().m_kItems.Values)
        {
            if (item.nFromCity != item.nTarCity)
            {
                // Each pair is stored under its smaller id, so the rows 3→7 and 7→3 both add 7 to
                // the list for 3.
                int min = item.nFromCity;
                int max = item.nTarCity;
                if (min > max)
                {
                    min = item.nTarCity;
                    max = item.nFromCity;   
                }

                if (!m_pathHelper.m_pathDict.ContainsKey(min))
                {
                    List<int> list = new List<int>();
                    m_pathHelper.m_pathDict[min] = list;
                }
                m_pathHelper.m_pathDict[min].Add(max);
            }
        }
        _refreshPathFinder(cityCount);
    }

    /// <summary>
    /// Slots 0 to 2 use strBuff1Description with one qixie name and its arrQixieRate value. Slot 3
    /// uses strBuff4Description with all three names, each paired with the sum of arrQixieRate and
    /// arrQixieFinalRate. Both rate arrays need at least 3 entries.
    /// </summary>
    private void _initBuffDescription()
    {
        int[] res1Rate = m_cupcountryConf.arrQixieRate;
        int[] res2Rate = m_cupcountryConf.arrQixieFinalRate;

        string[] qixieName = new string[3];
        for (int i = 0; i < 3; ++i)
        {
            CSVCupCountryQixie.Instance().GetName(i,out qixieName[i]);
        }
        for (int i = 0; i < 3; ++i)
        {
            m_buffDescription[i] = StringHelper.SafeStringFormat(m_cupcountryConf.strBuff1Description, new string[]{qixieName[i], ""+res1Rate[i]});
        }
        // Each combined value is the two rates added before formatting; for example, rates 10 and
        // 5 print as 15.
        m_buffDescription[3] = StringHelper.SafeStringFormat(m_cupcountryConf.strBuff4Description, new string[] { qixieName[0], (res1Rate[0]+res2Rate[0]).ToString(), qixieName[1], (res1Rate[1]+res2Rate[1]).ToString(), qixieName[2], (res1Rate[2]+res2Rate[2]).ToString()  });
    }

    /// <summary>
    /// Adds an edge for each path row whose two cities are both known and share a faction, weighted
    /// by GetCityDistance. Paths across a faction border are left out, so SearchPath cannot cross
    /// them.
    /// </summary>
    private void _refreshPathFinder(int cityCount)
    {
        List<stEdgeNode> edges = new List<stEdgeNode>();
        foreach (var item in CSVCupCountryPaths.Instance().m_kItems.Values)
        {
            if (item.nFromCity != item.nTarCity)
            {
                CCCity fromCity = findCityByCityID(item.nFromCity);
                CCCity tarCity = findCityByCityID(item.nTarCity);

                if (fromCity != null && tarCity != null && fromCity.faction == tarCity.faction)
                {
                    // These lookups pass true, while SearchPath passes false and treats a negative
                    // index as an unknown city.
                    int fromIndex = m_pathHelper.GetNodeIndex(item.nFromCity, true);
                    int toIndex = m_pathHelper.GetNodeIndex(item.nTarCity, true);
                    stEdgeNode node = new stEdgeNode(fromIndex, toIndex, GetCityDistance(item.nFromCity, item.nTarCity));
                    edges.Add(node);
                }
            }
        }

        // The finder is reset before MakeGraph, which receives the vertex range 0 to cityCount - 1
        // and the edge list built above.
        m_pathHelper.m_pathFinder.Init();
        m_pathHelper.m_pathFinder.MakeGraph(0, cityCount - 1, edges);
    }

    /// <summary>
    /// Computes the bingli cap from the player's zhanli, scaled by the zhanli-level table, and adds
    /// the bingli bonus of the player's battle array level and rank. A null player gives 0.
    /// </summary>
    public int GetMaxBingliByZhanli(CCPlayer player)
    {
        if (player == null)
        {
            return 0;
        }

        int zhanli = player.zhanli;
        int battleIndex = player.ba_level;
        int battleRank = player.ba_rank;

        int zhanLiLevel = SYSInfoSystem.Instance().GetZhanliLevel(zhanli);
        CSVZhanliLevel.Item _itemZhanliID = CSVZhanliLevel.Instance().GetItem(zhanLiLevel);

        int maxBingli = 0;
        if (_itemZhanliID == null)
        {
            // Used when no level row exists: 1 bingli per 10000 zhanli with integer division, so
            // 35000 gives 3.
            maxBingli = zhanli / 10000;
        }
        else
        {
            // The 10000d divisor makes the division floating point before truncation; for example,
            // nZl2Bl 15 with zhanli 40000 gives 15 * 40000 / 10000 = 60.
            maxBingli = (int)(_itemZhanliID.nZl2Bl * zhanli / 10000d);
        }

        int attribute = 0;
        int bingli = 0;

        // The battle array bonus comes back through the out parameter and is added on top of the
        // zhanli-based value.
        Singleton<SYSBattleArraySystem>.Instance().GetBattleArrayAttrAndBingli(battleIndex, battleRank, out attribute, out bingli);

        maxBingli += bingli;
        return maxBingli;
    }

    #region 焦点事件群
    /// <summary>
    /// Returns the stored list from the last OnRecFoucusEvent itself, not a copy. It holds the flat
    /// focus-event records, not city names.
    /// </summary>
    public List<int> getFoucusEventAffectedCitysName()
	{
		List<int> forNowCities = m_focusEventInfo;

        return forNowCities;
	}

    List<int> m_focusEventInfo = new List<int>();

    List<uint> m_nowFocusEventCityList = new List<uint>();

    /// <summary>
    /// Converts each uint city id of the current focus event to its table name. Ids with no name
    /// are skipped, so the result can be shorter than the id list.
    /// </summary>
    public List<string> getNowFocusEventCityIDList()
    {
        if(m_nowFocusEventCityList == null)
        {
            return null;
        }
        int nCount = m_nowFocusEventCityList.Count;
        List<string> cityids = new List<string>();
        for(int i = 0; i < nCount; i++)
        {
            int cityid = (int)m_nowFocusEventCityList[i];
            string name;
            if(!CSVCupCountryCitys.Instance().GetName(cityid,out name))
            {
                continue;
            }
            cityids.Add(name);
        }
        return cityids;
    }

    public DateTime m_kFocusEventCloseTime = new DateTime();

    #endregion

	/// <summary>
	/// Sums the per-period resource rates of all own-faction cities and scales them to one hour, in
	/// three slots. Cities without a table row are logged and skipped.
	/// </summary>
	public int[] getGDP()
	{
		List<CCCity> citys = findMyFactionCitys();

		if(citys == null)
		{
			Debug.Log("没有己方势力城池");
			return null;
		}

		CSVCupCountryConf.Item _confItem = m_cupcountryConf;

		int countPeriod = _confItem.nResourcePeriod;
		// 3600 divided by the config period. With nResourcePeriod 60 the factor is 60, so a city
		// rate of 5 adds 300 to its slot.
		float countPeriodSeconds = 3600f / countPeriod;
		int[] gdps = new int[3];
		
		int len = citys.Count;
		for(int i = 0; i < len; ++i)
		{
			CCCity city = citys[i];
			CSVCupCountryCitys.Item csvCity = CSVCupCountryCitys.Instance().GetItem(city.csvID);
			if(csvCity == null)
			{
				Debug.Log("没有ID为" + city.csvID + "的城池");
				continue;
			}

			int[] res = csvCity.nResRate;
			// A city whose rate array is missing or does not have exactly 3 entries stops the
			// loop, and the sums gathered so far are returned.
			if (res == null || res.Length != 3)
			{
				return gdps;
			}
			gdps[0] += (int)(res[0] * countPeriodSeconds);
			gdps[1] += (int)(res[1] * countPeriodSeconds);
			gdps[2] += (int)(res[2] * countPeriodSeconds);
		}

        return gdps;
    }

	public Dictionary<int, sanguoprotocol.CCCity> getAllCitys()
	{
		return m_CitysDict;
	}

	/// <summary>
	/// Orders the pair smaller-first and looks it up in the adjacency map. For example, (7, 3)
	/// checks whether the list stored under 3 contains 7. Adjacency comes from the paths table,
	/// whatever the factions are.
	/// </summary>
	public bool estimateAdjacentCitys(int cityID, int tarCityID)
	{
        int min = cityID;
        int max = tarCityID;
        if (cityID > tarCityID)
        {
            min = tarCityID;
            max = cityID;
        }

        return m_pathHelper.m_pathDict.ContainsKey(min) && m_pathHelper.m_pathDict[min].Contains(max);
	}

	public List<int> findMyFactionCitysID()
	{
		List<CCCity> result = findMyFactionCitys();
		List<int> citys = new List<int>();
		if(result != null)
		{
			for(int i = 0; i < result.Count; i++)
			{
				citys.Add(result[i].csvID);
			}
		}

		return citys;
	}

    #region 己方势力所有相邻城邦

    /// <summary>
    /// Collects the cities of other factions that border any own-faction city. A player with no CC
    /// info gets an empty list.
    /// </summary>
    public List<int> findMyFactionAllAdjacentCitys()
    {
        HashSet<int> allAdjacentCitys = new HashSet<int>();//找到全部相邻的城池

        List<int> allMyFactionCitys = new List<int>();

         CCPlayer player = getMyselfInfo();

         if (player == null)
         {
             return new List<int>();
         }

         List<int> myFactionCitys = findMyFactionCitysID();

         for (int i = 0; i < myFactionCitys.Count; i++)
         {
             foreach (var iter in m_CitysDict)
             {
                 // Every own city is checked against every known city. A city that borders several
                 // own cities is still listed once because the HashSet removes repeats.
                 if (estimateAdjacentCitys(myFactionCitys[i], iter.Value.csvID) && player.faction != iter.Value.faction)
                 {
                     allAdjacentCitys.Add(iter.Value.csvID);//相邻的城池ID
                 }
             }
         }

        allMyFactionCitys.AddRange(allAdjacentCitys);

        return allMyFactionCitys;
    }
    #endregion  

    public CCCity findCityByCityID(int cityID)
	{
		if (m_CitysDict.ContainsKey (cityID)) {
			return m_CitysDict[cityID];
		}		
		return null;
	}	

	/// <summary>
	/// Unknown cities report faction 0.
	/// </summary>
	public int findCityFactionIDByCityID(int cityID)
	{
		CCCity city = findCityByCityID (cityID);
		if (city == null) {
			return 0;
		}
		return city.faction;
	}
		
	/// <summary>
	/// Scans all known cities, so the result is in the dictionary's enumeration order.
	/// </summary>
	public List<CCCity> findCityByFactionID(int factionID)
	{
		List<CCCity> cities = new List<CCCity> ();
		foreach (CCCity city in m_CitysDict.Values) {
			if(city.faction == factionID)
			{
				cities.Add(city);
			}
		}
		return cities;
	}

	/// <summary>
	/// Returns an empty list, not null, when no own player info has arrived yet.
	/// </summary>
	public List<CCCity> findMyFactionCitys()
	{
		CCPlayer player = getMyselfInfo ();
		if (player == null)
        {
            return new List<CCCity>();
        }
		return findCityByFactionID (player.faction);
	}

    /// <summary>
    /// Sets a flag per qixie type owned through own-faction cities. Types 0 to 2 set bits 0 to 2,
    /// type 3 means none, and owning all three also sets slot 3.
    /// </summary>
    public int[] findMyOwnQixieBuff() 
	{
        int[] ownQixieBuff = new int[4];
        int rst = 0;
		List<CCCity> cities = findMyFactionCitys ();
		int len = cities.Count;
		for (int i = 0; i < len; i++) {
			CCCity city = cities[i];
			int type = 3;
			CSVCupCountryCitys.Instance().GetQixieType(city.csvID, out type);
			if(type == 3)
			{
				continue;
			}
			// Each owned type sets its bit, so types 0 and 2 give 1 + 4 = 5.
			int bit = 1 << type;
			rst |= bit;
		}

		// All three types (binary 111 = 7) also turn on the combined bonus in slot 3, giving 15.
		if (rst == 7) {
			rst = 15;
		}

		// Walks from the top bit down: whenever rst >> i is 1, bit i is the highest bit left, so
		// slot i is set and that bit is subtracted. For rst 5, i = 2 sets slot 2 and leaves 1, and
		// i = 0 sets slot 0, giving [1, 0, 1, 0].
		for (int i=3; i>=0 ; i--) 
		{
            if (rst >> i == 1)
            {
                ownQixieBuff[i] = 1;
            }
			rst -= (rst >> i) << i;
		}

		return ownQixieBuff;
	}
	
	//一个玩家最多进入2个地区，也就是最多出现2个队伍，nPlayerID 是自己的时候才可以用到
	public CCPlayer findTeammateByPlayerID(int playerID)
	{
		if (findSelfTeam () == null) 
		{
			return null;
		}
		return findTeammateByPlayerID (findSelfTeam (), playerID);
	}

	/// <summary>
	/// Linear search of the team's player list; a null team or null list gives null.
	/// </summary>
	public CCPlayer findTeammateByPlayerID(CCMoveTeam team, int playerID)
	{
		if (team == null) {
			return null;
		}
		List<CCPlayer> ccPlayers = team.players;
		if(ccPlayers != null)
		{
			foreach (CCPlayer player in ccPlayers) 
			{
				if (player.playerID == playerID) {
					return player;
				}
			}
		}
		return null;
	}

	public CCMoveTeam findMoveTeamByTeamID(int teamID)
	{
		if (m_MoveTeamDict.ContainsKey (teamID)) {
			return m_MoveTeamDict[teamID];
		}		
		return null;
	}

	/// <summary>
	/// Unknown teams report faction 0.
	/// </summary>
	public int findTeamFactionByTeamID(int teamID)
	{
		CCMoveTeam team = findMoveTeamByTeamID (teamID);
		if (team != null) {
			return team.faction;
		}
		return 0;
	}

	public CCPlayer getMyselfInfo()
	{
		return m_MyInfo;
	}

    public int GetMySelfZhangong()
    {
        CCPlayer player = getMyselfInfo();
        if (player == null || player.zhangong < 0)
        {
            return 0;
        }
        return player.zhangong;
    }

	public int getMyselfPlayerID()
	{
		return (int)PlayerData.Instance().GetPlayerID();
	}
    /// <summary>
    /// Picks the city to centre on. An own team's fromCity comes first; otherwise it is
    /// joinShanzeiCity while the state is E_CC_MFS_JOINSZ, or player.city in other states. It
    /// returns 0 when nothing is known.
    /// </summary>
    public int getMyselfCityID()
    {
        CCMoveTeam team = findSelfTeam();
        if (team != null)
        {
            return team.fromCity;
        }
        CCPlayer player = getMyselfInfo();
        if (Singleton<SYSCupCountrySystem>.Instance().GetMyFactionState() == ECCMyFactionState.E_CC_MFS_JOINSZ)
        {
            if (player != null)
            {
                return player.joinShanzeiCity;
            }
        }
        else
        {
            if (player != null)
            {
                return player.city;
            }
        }

        return 0;
    }

	public int getMyselfFaction()
	{
        CCPlayer player = getMyselfInfo();
        if (player == null)
        {
            return 0;
        }
		return player.faction;
	}

	/// <summary>
	/// Returns the index of the first qixie slot with a non-zero count, or NONE when the player
	/// info or list is missing or all slots are zero.
	/// </summary>
	public int myselfOwnQixie()
	{
        if (getMyselfInfo() == null) { return (int)eCCQixieType.NONE; }
		List<int> _myQixies = getMyselfInfo().qixies;
        if (_myQixies != null)
        {
            int len = _myQixies.Count;
            for (int i = 0; i < len; i++)
            {
                if (_myQixies[i] != 0)
                {
                    return i;
                }
            }
        }
        return (int)eCCQixieType.NONE;
	}

	public int getBuyBlCostLC()
	{
		return m_BuyBlCostLc;
	}

	/// <summary>
	/// Looks up the resource cost for a purchase stall and scales it by the zhanli-level rate. For
	/// example, a base cost of 200 with rate 1.5 gives 300. When no level row exists the rate stays
	/// 1.
	/// </summary>
	public int getBuyResCost(int stall)
	{
		// Stalls past the end use the last entry; with 3 entries, stall 5 reads index 2.
		if (stall >= m_BuyResCost.Length)
		{
			stall = m_BuyResCost.Length - 1;
		}
		double resCostrate = 1.0f;
        int zhanliLv = SYSInfoSystem.Instance().GetZhanliLevel();
        CSVZhanliLevel.Item item =  CSVZhanliLevel.Instance().GetItem(zhanliLv);
        if (item != null)
        {
            resCostrate = item.nBuyResCostRate;
        }
        return (int)(m_BuyResCost[stall] * resCostrate);
	}

	public int[] getGiftRes()
	{
		return m_GiftRes;
	}

	public Dictionary<int, sanguoprotocol.CCMoveTeam> getAllMoveTeam()
	{
		if (m_MoveTeamDict == null) 
		{
			return new Dictionary<int, sanguoprotocol.CCMoveTeam>();
		}

        return m_MoveTeamDict;
	}

	/// <summary>
	/// Returns the first team whose player list contains the own player id. While no own CC info
	/// exists it returns null, even if teams are known.
	/// </summary>
	public CCMoveTeam findSelfTeam()
	{
		if (getMyselfInfo () == null) {
			return null;
		}

		int playerID = getMyselfPlayerID();

		foreach (CCMoveTeam team in m_MoveTeamDict.Values) {

			List<CCPlayer> ccPlayers = team.players;
			if(ccPlayers != null)
			{
				foreach (CCPlayer player in ccPlayers) 
				{
                    if (player.playerID == playerID)
					{
						return team;
					}
				}
			}
		}
		return null;
	}
    #region 季度
    private CupCountryData m_countryData = new CupCountryData();
    public int getSeasonID()
    {
        return m_countryData.m_kSeasonID;
    }
    #endregion

	public int getWinFaction() 
	{
		return m_winFaction;
	}

	/// <summary>
	/// Returns an empty string when the rank table is empty.
	/// </summary>
	public string getJunjie(int zhangong)
	{
        CSVCupCountryJunjieConf.Item item = getJunjieItem(zhangong);
        if (item != null)
        {
            return item.strJunjie;
        }
        return string.Empty;
	}

	/// <summary>
	/// Walks the rank rows in the order of m_kItems.Values and returns the first row whose
	/// nExpValue is above zhangong. With thresholds 100, 300 and 600, zhangong 250 picks the 300
	/// row. If none is above, as with 700, the last row is returned.
	/// </summary>
	public CSVCupCountryJunjieConf.Item getJunjieItem(int zhangong)
	{
        CSVCupCountryJunjieConf.Item item = null;
        foreach (CSVCupCountryJunjieConf.Item confItem in CSVCupCountryJunjieConf.Instance().m_kItems.Values)
        {
            if (confItem.nExpValue > zhangong)
            {
                item = confItem;
                break;
            }
            item = confItem;
        } 
        return item;
	}

	//经验条百分比
	public int getExpPercent(int zhangong, out int thisLevelExp, out int nextLevelExp)
	{
		// The result is a percentage within the current rank, where the previous row's threshold
		// is 0 progress. With previous 100, current 300 and zhangong 250: 150 * 100 / 200 = 75.
		// The top rank, with no row id + 1, and an empty table both report 100.
		bool flag = true;
		int factor = 0;
		thisLevelExp = zhangong;
		nextLevelExp = 10000000;
		CSVCupCountryJunjieConf.Item item = getJunjieItem(zhangong);
		if (item != null)
		{
			CSVCupCountryJunjieConf.Item lastItem = CSVCupCountryJunjieConf.Instance().GetItem(item.id - 1);
			int lastExp = (lastItem == null) ? 0 : lastItem.nExpValue;
			thisLevelExp = zhangong - lastExp;
			nextLevelExp = item.nExpValue - lastExp;
			flag = (CSVCupCountryJunjieConf.Instance().GetItem(item.id + 1) == null);
			factor = thisLevelExp * 100 / nextLevelExp;
		}
		
		if (flag)
		{
			factor = 100;
		}
		
		return factor;
	}

	public Dictionary<int, Vector3> getCityBuildingList()
	{
		return m_kCityBuildingList;
	}

    /// <summary>
    /// City id 0, a missing position map and an unknown id all give Vector3.zero instead of
    /// failing.
    /// </summary>
    public Vector3 findCityBuildingByCityID(int cityID)
    {
        if(cityID == 0)
        {
            return Vector3.zero;
        }
		if (m_kCityBuildingList == null) 
		{
			return Vector3.zero;
		}
		if (!m_kCityBuildingList.ContainsKey (cityID)) 
		{
			return Vector3.zero;
		}
		return m_kCityBuildingList[cityID];
	}

	/// <summary>
	/// offset：用于多单位运输时错开位置
	/// </summary>
    public List<Vector3>[] getPathList(int fromCityID, int tarCityID, Vector3[] offset)
    {
        // Returns one point list per offset for the leg between two adjacent cities. It looks up
        // the stored smaller-to-larger path and reverses a copy when travelling from the larger id
        // down. It returns null when no path is stored for the pair.
        List<Vector3> oneLine;
        bool reverse = false;
        // Swaps the two ids without a temporary: from 7 and target 3 become 10 and 7, then 3 and
        // 7. reverse records that the stored order must be flipped back.
        if (fromCityID > tarCityID)
        {
            reverse = true;
            fromCityID += tarCityID;
            tarCityID = fromCityID - tarCityID;
            fromCityID -= tarCityID;
        }
        int[] key = new int[2]{fromCityID, tarCityID};

        if (Singleton<SYSCupCountrySystem>.Instance().m_MoveTeamPathList == null)
        {
            return null;
        }

        CCMoveTeamPath moveTeamPath = Singleton<SYSCupCountrySystem>.Instance().getMoveTeamPathByKey(key);
        if (moveTeamPath == null)
        {
            return null;
        }
        // Copied so that reversing and offsetting never change the stored path shared by every
        // caller.
        oneLine = new List<Vector3>(moveTeamPath.pathList);
        if (reverse)
        {
            oneLine.Reverse();
        }

        // A null offset array is treated as a single zero offset, giving one unshifted path.
        if (offset == null)
        {
            offset = new Vector3[1];
            offset[0] = Vector3.zero;
        }

        List<Vector3>[] result = new List<Vector3>[offset.Length];

        // The first path is shifted by its offset exactly. Each later path gets its offset scaled
        // by a fresh random factor from 0.5 to 1.5, so several units on one leg do not overlap in
        // a regular pattern.
        float factor = 1;
        for (int i = 0; i < offset.Length; ++i)
        {
            result[i] = new List<Vector3>(oneLine);

            if (i > 0)
            {
                factor = UnityEngine.Random.Range(0.5f, 1.5f);
            }
            for (int j = 0; j < oneLine.Count; ++j)
            {
                result[i][j] = result[i][j] - offset[i]*factor;
            }
        }
        
        return result;
    }

    /// <summary>
    /// offset：用于多单位运输时错开位置
    /// </summary>
    public List<Vector3>[] getPathList(List<Vector3> pathList, Vector3[] offset)
    {
        // Same offsetting as the overload above, but for a path list passed in directly and
        // without the random scaling.
        if (offset == null)
        {
            offset = new Vector3[1];
            offset[0] = Vector3.zero;
        }

        List<Vector3>[] result = new List<Vector3>[offset.Length];
        for (int i = 0; i < offset.Length; ++i)
        {
            result[i] = new List<Vector3>(pathList);
            for (int j = 0; j < pathList.Count; ++j)
            {
                result[i][j] = result[i][j] - offset[i];
            }
        }

        return result;
    }

	/// <summary>
	/// Linear scan of the stored paths for an exact smaller-first key. Keys that are not two
	/// elements long give null.
	/// </summary>
	public CCMoveTeamPath getMoveTeamPathByKey(int[] key)
	{
        if (key == null || key.Length != 2)
        {
            return null;
        }

		foreach(var iter in Singleton<SYSCupCountrySystem>.Instance().m_MoveTeamPathList)
		{
			if(iter.key[0] == key[0] && iter.key[1] == key[1])
			{
				return iter;
			}
		}
		return null;
	}

    /// <summary>
    /// Sums the lengths of consecutive segments; fewer than two points give 0.
    /// </summary>
    private float getDistanceOfPathList(List<Vector3> _pathList)
    {
        int _iLength = _pathList.Count;
        float fDis = 0;
        if(_iLength < 2)
        {
            return 0;
        }
        for(int i = 0; i < _iLength-1; ++i)
        {
            fDis += Vector3.Distance(_pathList[i], _pathList[i + 1]);
        }
        return fDis;
    }

    /// <summary>
    /// Moves the camera to the own city's building. It does nothing while player info or the
    /// position map is missing, or while the city id is 0 or unknown.
    /// </summary>
    public void cameraMoveToMyCity()
    {
		if (getMyselfInfo () == null || m_kCityBuildingList == null) 
		{
			return;
		}
        if(getMyselfCityID() == 0)
        {
            return;
        }
        if (!m_kCityBuildingList.ContainsKey(getMyselfCityID()))
        {
            return;
        }
        Vector3 kNow = m_kCityBuildingList[getMyselfCityID()];
        // The same fixed offset is used by cameraLookAtPosition: x + 23, a fixed height, and z -
        // 180 from the target.
        kNow.x += 23;
        kNow.y = 184.791f;
        kNow.z -= 180;
        MessageHelper.Broadcast(MessageName.MN_CC_SetCameraPosition, kNow);

        MessageHelper.Broadcast(MessageName.MN_CC_HideAllCityPanel, m_cameraMoveTime + 0.3f);
    }

    /// <summary>
    /// direct selects the SetCameraPositionDirect message instead of SetCameraPosition.
    /// </summary>
    public void cameraLookAtPosition(Vector3 tarPosition, bool direct = false)
    {
        tarPosition.x += 23;
        tarPosition.y = 184.791f;
        tarPosition.z -= 180;

        if (direct)
        {
            MessageHelper.Broadcast(MessageName.MN_CC_SetCameraPositionDirect, tarPosition);
        }
        else
        {
            MessageHelper.Broadcast(MessageName.MN_CC_SetCameraPosition, tarPosition);
        }
    }

    /// <summary>
    /// Target city of the last goToMyFactionCity call, read by _reqGoSelfCity; 0 means there is no
    /// target.
    /// </summary>
    private int _goTarSelfCity = 0;
    /// <summary>
	/// rstPathList 是从相邻城市直接到自己城市的路径列表
	/// </summary>
    public bool goToMyFactionCity(int fromCityID, int tarCityID, out List<List<Vector3>> rstPathList)
    {
        // Splits the route into legs between consecutive cities and returns the first offset path
        // of each leg. It returns false, with the legs collected so far, as soon as the route is
        // missing or any leg has no stored path.
        rstPathList = new List<List<Vector3>>();
		_goTarSelfCity = tarCityID;

		List<int> path = SearchPath(fromCityID, tarCityID);
        if (path == null) 
		{
			return false;		
		}
		// The start city is put in front so that the loop below can pair each city with the next
		// one.
		path.Insert(0, fromCityID);

		int len = path.Count;
		if (len < 2) 
		{
			return false;		
		}

		for(int i=0; i < len-1; i++)
		{
            List<Vector3>[] pathList = getPathList(path[i], path[i + 1], null);
            if (pathList == null || pathList.Length == 0)
            {
                Debug.LogError("不存在 城市" + path[i] + " -> 城市" + path[i + 1] + "的路径信息。");
				return false;
            }

            List<Vector3> pathShow = pathList[0];
            if (pathShow == null || pathShow.Count == 0)
            {
                Debug.LogError("不存在 城市" + path[i] + " -> 城市" + path[i + 1] + "的路径信息。");
                return false;
            }
			rstPathList.Add(pathShow);
		}

		return true;
    }

	/// <summary>
	/// Sends a move request to the target recorded by the last goToMyFactionCity call; with no
	/// recorded target it does nothing.
	/// </summary>
	private void _reqGoSelfCity()
	{
		if (_goTarSelfCity == 0) {
			return;		
		}
		ReqGoSelfCity (_goTarSelfCity);
	}

    public int GetToplistDirtyFlag()
    {
        return m_topDirtyFlag;
    }

    public SCTopList GetToplist()
    {
        return m_toplist;
    }

    public CCBattleData GetBattleData()
    {
        return m_battleData;
    }

    /// <summary>
    /// Stops the scene background music before loading the cup country level.
    /// </summary>
    private void EnterCupcountryScene(bool needSave = false)
    {
        AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
        Game.Instance().LoadScene(ELevel.LVL_CupCountry,true,false,0);
    }
    #region 新数据

    /// <summary>
    /// Derives the season's times in server seconds. The season starts at initDate + seasonID *
    /// period days * 86400. The war starts (pre + vote) minutes later and lasts the battle duration
    /// in minutes, and the season ends one period after its start. For example, initDate 0, season
    /// 2 and a 7-day period give a start of 1209600.
    /// </summary>
    private void updateSeasonInfo(int seasonID, int stageID,int initDate, int curServerTime)
    {
        m_countryData.m_kSeasonID = seasonID;
        m_countryData.m_kStageID = stageID;
        int seasonInit = initDate + m_countryData.m_kSeasonID * m_cupcountryConf.nPeriodDuration * 24 * 60 * 60;
        m_countryData.m_kWarStart =  seasonInit + ((m_cupcountryConf.nPreDuration + m_cupcountryConf.nVoteDuration) * 60);
        m_countryData.m_kWarEnd = m_countryData.m_kWarStart + m_cupcountryConf.nBattleDuration * 60;
        m_countryData.m_kSeasonEnd = seasonInit + m_cupcountryConf.nPeriodDuration * 24 * 60 * 60;
        
        // Local clock time of this update, kept beside the server value below.
        m_initDateTime = DateTime.Now;
		m_countryData.m_masterServerTimeDelta = curServerTime;
    }
    

    public ulong GetCCServerTime()
    {
		return Singleton<UT_TimeSystem>.Instance().GetServerTime();
    }

    DateTime m_initDateTime = new DateTime();
    #endregion


    public CupCountryData GetCupCountryData()
    {
        return m_countryData;
    }

    /// <summary>
    /// Reads the resource cap from config row 1; a missing row or an index outside arrResMax gives
    /// 0.
    /// </summary>
    public int GetResLimit(int nIndex)
    {
        int nResLimit = 0;
        CSVCupCountryConf.Item _item = CSVCupCountryConf.Instance().GetItem(1);
        if (_item != null)
        {
            if (nIndex >= _item.arrResMax.Length || nIndex < 0)
            {
                return nResLimit;
            }
            nResLimit = _item.arrResMax[nIndex];
        }
        return nResLimit;
    }

    public string GetCityName(int nCityId)
    {
        string strCityName = string.Empty;
        CSVCupCountryCitys.Item _item = CSVCupCountryCitys.Instance().GetItem(nCityId);
        if (_item != null)
        {
            strCityName = _item.strName;
        }
        return strCityName;
    }

    public string GetTeamBuffTexName(int nId)
    {
        string strName = string.Empty;
        CSVCupCountryTeamBuff.Item _item = CSVCupCountryTeamBuff.Instance().GetItem(nId);
        if (_item != null)
        {
            strName = _item.strTex;
        }
        return strName;
    }

    public CCAutoBuyBingli GetAutoBingliData()
    {
        return m_kAutoBingliData;
    }

    /// <summary>
    /// Remaining automatic purchases: initial count minus finished, for example 10 - 4 = 6. It
    /// returns 0 while no data has arrived.
    /// </summary>
    public int GetAutoBingliCount()
    {
        if (m_kAutoBingliData == null)
            return 0;

        return m_kAutoBingliData.autoBuyBingliInitCount - m_kAutoBingliData.autoBuyBingliFinishCount;
    }

    public CCSelfBRecordList GetBattleRecord()
    {
        if (m_kBattleRecord.battleList != null)
        {
            m_kBattleRecord.battleList.Reverse();
        }       
        return m_kBattleRecord;
    }

    /// <summary>
    /// Looks the server up among the current season's servers only, so a server listed only for
    /// another season gives an empty name.
    /// </summary>
    public string GetServerName(int nServerId)
    {
        string strServerName = string.Empty;
        CSVCupCountryServers.Item _item = GetCSVCupCountryServersItemByServerID(nServerId);

		if(_item == null)
		{
			return strServerName;		
		}
		strServerName = _item.nServerName;

        return strServerName;
    }

    public int GetMaxBingli()
    {
        CCPlayer _info = getMyselfInfo();
		int maxBingli = GetMaxBingliByZhanli(_info);

        return maxBingli;
    }

    public int GetHarassingResources()
    {
        int nNeedResources = 0;
        CSVCupCountryConf.Item _item = CSVCupCountryConf.Instance().GetItem(1);
        if (_item != null)
        {
            nNeedResources = _item.nRaoxiCostBingli;
        }
        return nNeedResources;
    }

    /// <summary>
    /// Slots 0 to 2 of resource map to TIE, MU and SHI; every other group, known or not, reads
    /// bingli. m_MyInfo must be set.
    /// </summary>
    public int GetCurResources(ECCRewardGroup eType)
    {
        int nResources = 0;
        switch (eType)
        {
            case ECCRewardGroup.E_CC_RG_TIE:
                nResources = m_MyInfo.resource[0];
                break;
            case ECCRewardGroup.E_CC_RG_MU:
                nResources = m_MyInfo.resource[1];
                break;
            case ECCRewardGroup.E_CC_RG_SHI:
                nResources = m_MyInfo.resource[2];
                break;
            case ECCRewardGroup.E_CC_RG_BASE_BINGLI:
            case ECCRewardGroup.E_CC_RG_ATTACK_BINGLI:
            case ECCRewardGroup.E_CC_RG_DEFENCE_BINGLI:
                nResources = m_MyInfo.bingli;
                break;
            default:
                nResources = m_MyInfo.bingli;
                break;
        }
        return nResources;
    }

    List<CCRaoxiInfo> m_kListRaoxi = new List<CCRaoxiInfo>();
    public List<CCRaoxiInfo> GetAllHarassingList()
    {
        return m_kListRaoxi;
    }

    /// <summary>
    /// Copies the snapshot's raoxi entries into the kept list, which is emptied first so repeated
    /// snapshots do not pile up.
    /// </summary>
    private void _initHarassingTeamList(CCGroupInfo ccGroupInfo)
    {
        m_kListRaoxi.Clear();
        if (ccGroupInfo.raoxiList != null)
        {
            List<CCRaoxiInfo> list = ccGroupInfo.raoxiList;
            foreach (CCRaoxiInfo raoxiInfo in list)
            {
                m_kListRaoxi.Add(raoxiInfo);
            }
        }
    }

    /// <summary>
    /// Returns the int payload of the last raoxi talk message itself, or a new empty list when none
    /// has arrived.
    /// </summary>
    public List<int> GetHarassingEvent()
    {
        List<int> kList = new List<int>();
        if (kHarassingEvent == null || kHarassingEvent.intparam == null)
        {
            return kList;
        }

        kList = kHarassingEvent.intparam;
        return kList;
    }

    /// <summary>
    /// Returns an empty string when enough is held, or the formatted not-enough message. Ids below
    /// BINGLI_RANGE are checked by SYSInfoSystem; higher ones are compared with
    /// GetCupCountryResource.
    /// </summary>
    public string CheckCupCountryResource(int nNeedNum, int nType)
    {
        string strErrorMessage = string.Empty;
        if (nType < BINGLI_RANGE)
        {
            strErrorMessage = SYSInfoSystem.Instance().CheckResource(nNeedNum, (ERewardType)nType);
        }
        else
        {
            if (nNeedNum > GetCupCountryResource((ECCRewardGroup)nType))
            {
                strErrorMessage = System.String.Format(ConstString.UI_ResourceNotEnough, GetCupCountryResourceName((ECCRewardGroup)nType));
            }
        }
        return strErrorMessage;
    }

    /// <summary>
    /// Only TIE, MU, SHI and base bingli have a local amount; attack and defence bingli report 0.
    /// Own player info must be present.
    /// </summary>
    public int GetCupCountryResource(ECCRewardGroup eType)
    {
        CCPlayer _info = getMyselfInfo();
        int nRes = 0;

        switch (eType)
        {
            case ECCRewardGroup.E_CC_RG_TIE:
                nRes = _info.resource[0];
                break;
            case ECCRewardGroup.E_CC_RG_MU:
                nRes = _info.resource[1];
                break;
            case ECCRewardGroup.E_CC_RG_SHI:
                nRes = _info.resource[2];
                break;
            case ECCRewardGroup.E_CC_RG_ATTACK_BINGLI:
                break;
            case ECCRewardGroup.E_CC_RG_DEFENCE_BINGLI:
                break;
            case ECCRewardGroup.E_CC_RG_BASE_BINGLI:
                nRes = _info.bingli;
                break;
        }
        return nRes;
    }

    /// <summary>
    /// Ids below BINGLI_RANGE take their name from SYSInfoSystem; the rest map to fixed UI strings,
    /// and unknown groups give an empty string.
    /// </summary>
    public string GetCupCountryResourceName(ECCRewardGroup eType)
    {
        string strName = string.Empty;
        if ((int)eType < BINGLI_RANGE)
        {
            strName = SYSInfoSystem.Instance().GetResourceName((ERewardType)eType, 0);
        }
        else
        {
            switch (eType)
            {
                case ECCRewardGroup.E_CC_RG_TIE:
                    strName = ConstString.UI_CupCOuntry_Resource01;
                    break;
                case ECCRewardGroup.E_CC_RG_MU:
                    strName = ConstString.UI_CupCOuntry_Resource02;
                    break;    
                case ECCRewardGroup.E_CC_RG_SHI:
                    strName = ConstString.UI_CupCOuntry_Resource03;
                    break;
                case ECCRewardGroup.E_CC_RG_BASE_BINGLI:
                    strName = ConstString.UI_CupCOuntry_Resource04;
                    break;
                case ECCRewardGroup.E_CC_RG_ATTACK_BINGLI:
                    strName = ConstString.UI_CupCOuntry_Resource05;
                    break;
                case ECCRewardGroup.E_CC_RG_DEFENCE_BINGLI:
                    strName = ConstString.UI_CupCOuntry_Resource06;
                    break;
            }
        }
        return strName;
    }

    /// <summary>
    /// Icon asset paths per group; unknown groups give an empty string.
    /// </summary>
    public string GetCupCountryResourceTexName(ECCRewardGroup eType)
    {
        string strName = string.Empty;
        switch (eType)
        {
            case ECCRewardGroup.E_CC_RG_TIE:
                strName = "Common/ResouceIcon/Small/icon_stone_tex";
                break;
            case ECCRewardGroup.E_CC_RG_MU:
                strName = "Common/ResouceIcon/Small/icon_wood_tex";
                break;
            case ECCRewardGroup.E_CC_RG_SHI:
                strName = "Common/ResouceIcon/Small/icon_grain_tex";
                break;
            case ECCRewardGroup.E_CC_RG_ATTACK_BINGLI:
                strName = "UI/WorldWar/CityItem/icon_attack_tex";
                break;
            case ECCRewardGroup.E_CC_RG_DEFENCE_BINGLI:
                strName = "UI/WorldWar/CityItem/icon_defend_tex";
                break;
            case ECCRewardGroup.E_CC_RG_BASE_BINGLI:
                strName = "Common/ResouceIcon/Small/icon_troops_tex";
                break;
        }
        return strName;
    }

    public string GetMyJunJie()
    {
        int nZhangong = 0;
        CCPlayer _info = getMyselfInfo();
        if (_info != null)
        {
            nZhangong = _info.zhangong;
        }
        return getJunjie(nZhangong);
    }

    public CSVCupCountryFaction.Item GetFaction(int nFaction)
    {
        CSVCupCountryFaction.Item _item = CSVCupCountryFaction.Instance().GetItem(nFaction);
        if (_item != null)
        {
            return _item;
        }
        return null;
    }

    private bool m_bEnterPvP = false;
    private SCPvPInfo m_kCupCountryPVPInfo = null;
    public void SetPVPFlag(bool flag)
    {
        m_bEnterPvP = flag;
    }

    public bool GetPVPFlag()
    {
        return m_bEnterPvP;
    }

	public bool m_bEventZhangongDoubled = false;
	/// <summary>
	/// Sets the flag when any focus-event record is a ZHANRNEUTRAL event at CULMINATIONHIGH, and
	/// clears it otherwise. OnRecZhuCheng reads the flag to choose the doubled message.
	/// </summary>
	public void SetZhanGongDoubled()
	{
		// Records are FEIsPassed ints long. The event id is the record's first int, and the
		// Culmination value sits at that offset within the record.
		for (int index = 0; index < m_focusEventInfo.Count / (int)Define.FOCUSEVENTKNOW.FEIsPassed; ++index)
		{
			int eventType = 0;
			CSVCupCountryEvent.Instance().GetEventType(m_focusEventInfo[index * (int)Define.FOCUSEVENTKNOW.FEIsPassed], out eventType);
			if (eventType == (int)Define.EVENTTYPE.ZHANRNEUTRAL && m_focusEventInfo[index * (int)Define.FOCUSEVENTKNOW.FEIsPassed + (int)Define.FOCUSEVENTKNOW.Culmination] == (int)Define.CULMINATION.CULMINATIONHIGH)
			{
				m_bEventZhangongDoubled = true;
				return;
			}
		}
		m_bEventZhangongDoubled = false;
	}

    public SCPvPInfo GetPVPInfo()
    {
        return m_kCupCountryPVPInfo;
    }


    /// <summary>
    /// ECCCB_Attack reads the attack cap, and any other buff type reads the defence cap. Unknown
    /// cities give 0.
    /// </summary>
    public int GetZengBingLimit(ECupCountryCityBuff eType, int nCityId)
    {
        int nZengBing = 0;
        CSVCupCountryCitys.Item _item = CSVCupCountryCitys.Instance().GetItem(nCityId);
        if (_item == null)
        {
            return nZengBing;
        }

        if (eType == ECupCountryCityBuff.ECCCB_Attack)
        {
            nZengBing = _item.nAttackZengyiMax;
        }
        else
        {
            nZengBing = _item.nDefenceZengyiMax;
        }
        return nZengBing;
    }

    /// <summary>
    /// -1 means the value has not been set yet. The first read then fills it with the current
    /// GetMaxBingli value, and later reads keep that value until SetCreateTeamMinBingli changes it.
    /// </summary>
    private int m_nCreateTeamMinBingli = -1;
    public int GetCreateTeamMinBingli()
    {
        if (m_nCreateTeamMinBingli == -1)
        {
            m_nCreateTeamMinBingli = GetMaxBingli();
        }
        return m_nCreateTeamMinBingli;
    }

    public void SetCreateTeamMinBingli(int nZhanLi)
    {
        m_nCreateTeamMinBingli = nZhanLi;
    }

    /// <summary>
    /// Only the bingli buff id is answered from the team buff table; other ids and missing rows
    /// give 0.
    /// </summary>
    public int GetBingliBuffParam(int nBuffId)
    {
        if (nBuffId != E_TB_BINGLI)
        {
            return 0;
        }

        CSVCupCountryTeamBuff.Item _item = CSVCupCountryTeamBuff.Instance().GetItem(nBuffId);
        if (_item != null)
        {
            return _item.nBuffParam1;
        }
        return 0;
    }

    /// <summary>
    /// Validates a user-entered text. The first failing check decides the message: forbidden
    /// characters, then a length of 1 to nLimit, then sensitive words. An empty string means the
    /// text passed.
    /// </summary>
    public String OnCheckContent(string strName,int nLimit)
    {
        int nLimitLength = nLimit;
        //禁用格式
        Regex reg = new Regex(@"[\s\""'?|*/\[\]]+");
        // The pattern matches any whitespace, double or single quote, question mark, vertical bar,
        // asterisk, slash or square bracket anywhere in the text.
        Match match = reg.Match(strName);
        if (match.Success)
        {
            return ConstString.UI_Guild_Content_Err01;
        }

        if (strName.Length < 1 || strName.Length > nLimitLength)
        {
            return System.String.Format(ConstString.UI_Guild_Content_Err02, nLimitLength);
        }

        if (Singleton<SYSSensitiveWord>.Instance().CheckSensitiveWord(strName) == true)
        {
            return ConstString.UI_Guild_Content_Err03;
        }

        return string.Empty;
    }

    #region 威望系统处理

    /// <summary>
    /// Scans the table from the highest index down and returns the first row whose nFollowCount is
    /// at most nCount. With thresholds 5, 10 and 20, a count of 12 picks the 10 row. It reads
    /// m_kItems by index, so the rows must be keyed 0 to Count - 1 in ascending threshold order. A
    /// count of 0 gives null.
    /// </summary>
    public CSVCupCountryFollowKingWill.Item GetFollowKingWillItem(int nCount)
    {
        CSVCupCountryFollowKingWill.Item _WillItem = null;
        if (nCount == 0)
        {
            return null;
        }
        for (int i = CSVCupCountryFollowKingWill.Instance().m_kItems.Count - 1; i >= 0; --i)
        {
            _WillItem = CSVCupCountryFollowKingWill.Instance().m_kItems[i];
            if (nCount >= _WillItem.nFollowCount)
            {
                return _WillItem;
            }
        }
        return null;
    }

    public int m_nKingWillCount = 0; 
    
    /// <summary>
    /// Writes into the current player object, so a later reply that replaces m_MyInfo overwrites
    /// this value.
    /// </summary>
    public void SetFollowKingWillCount(int nCount)
    {
        m_MyInfo.followKingWillCount = nCount;
    }

	#endregion

	#region 官职系统

    /// <summary>
    /// Set by OnRecCountryInfo after SendCountryInfoQuery; it stays null until that reply arrives.
    /// </summary>
    private CCFactionInfo m_kCCFactionInfo;                     
    public CCFactionInfo GetCountryInfo()
    {
        return m_kCCFactionInfo;
    }

    /// <summary>
    /// Reloads row 1 if Init could not load it, so later callers may get the row once the table is
    /// available.
    /// </summary>
    public CSVCupCountryConf.Item GetCupCountryConf()
    {
        if (m_cupcountryConf == null)
        {
            m_cupcountryConf = CSVCupCountryConf.Instance().GetItem(1);
        }
        return m_cupcountryConf;
    }

    #endregion

    #region 山贼系统处理

    /// <summary>
    /// A player counts as dead when they are not a joined shanzei and their faction holds no
    /// cities.
    /// </summary>
    public bool IsDeadFaction()
    {
        if (IsShanZeiFaction() == false && findMyFactionCitys().Count == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Requires the normal state and the own player being the faction's king or minister. It reads
    /// m_kCCFactionInfo and getMyselfInfo without null checks.
    /// </summary>
    public bool IsCanAllyRobber()
    {
        if (GetMyFactionState() != ECCMyFactionState.E_CC_MFS_NORMAL)
        {
            return false;
        }
        if(m_kCCFactionInfo.king != null && m_kCCFactionInfo.king.playerID == getMyselfInfo().playerID)
        {
            return true;
        }

        if(m_kCCFactionInfo.minister != null && m_kCCFactionInfo.minister.playerID == getMyselfInfo().playerID)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// True only in the normal state when the city id is in the faction's allyCitys; missing
	/// faction data gives false.
	/// </summary>
	public bool IsAllyRobber(int nID)
    {
        if (GetMyFactionState() != ECCMyFactionState.E_CC_MFS_NORMAL)
        {
            return false;
        }
		if(m_kCCFactionInfo == null || m_kCCFactionInfo.allyCitys == null)
		{
			return false;
		}
        if (m_kCCFactionInfo.allyCitys.Contains(nID))
        {
            return true;
        }                        
        return false;
    }

    public int[] GetShanzeiPeriod()
    {
        return m_ShanzeiPeriod;
    }

    /// <summary>
    /// True when the city's nextAttckTime is positive. A negative value is logged and reported as
    /// false, and a missing city or table row also gives false.
    /// </summary>
    public bool IsRobberGatherd(int tarID)
    {     
        CCCity tarCity = findCityByCityID(tarID);
        if (tarCity == null)
        {
            return false;
        }

        CSVCupCountryCitys.Item csvCity = CSVCupCountryCitys.Instance().GetItem(tarID);
        if (csvCity == null)
        {
            Debug.LogError("CSVCupCountryCitys is null.");
            return false;
        }

        if (tarCity.nextAttckTime < 0)
        {
            Debug.LogError("city" + tarID + "nextAttckTime < 0");
            return false;
        }
  
        return (tarCity.nextAttckTime > 0);
    }

    /// <summary>
    /// Gathering lasts until gatherEndTime in server time.
    /// </summary>
    public bool IsRobberGathering(int tarID)
    {
        CCCity tarCity = findCityByCityID(tarID);
        if (tarCity == null)
        {
            return false;
        }
        return GetCCServerTime() < (uint)tarCity.gatherEndTime;
    }

    /// <summary>
    /// Attacking covers gatherEndTime through szAttackEndTime, with both ends included, so it
    /// starts exactly when gathering ends.
    /// </summary>
    public bool IsRobberAttacking(int tarID)
    {
        CCCity tarCity = findCityByCityID(tarID);
        if (tarCity == null)
        {
            return false;
        }

        return (GetCCServerTime() >= (uint)tarCity.gatherEndTime && GetCCServerTime() <= (uint)tarCity.szAttackEndTime) ;
    }
    #endregion

    #region 动态事件群

    private CCDailyEventMessage m_kCCDailyEventMessage; //每日事件数据
    public CCDailyEventMessage GetDailyEventsMessage()
    {
        return m_kCCDailyEventMessage;
    }
    #endregion

    #region 山贼组队系统处理
    //检查是否是山贼玩家
	public bool IsShanZeiFaction()
    {
        // A player counts only when in the shanzei faction (99) and flagged as joined; missing
        // player info gives false.
        if (m_MyInfo == null)
        {
            return false;
        }
        if (m_MyInfo.faction == CC_FACTION_SHANZEI && m_MyInfo.isJoinedShanzei)
        {
            return true;
        }
        return false;
    }
    //检查是否参加了山贼组队
	public bool IsJoinShanzeiTeam()
    {
        // True only while isJoinedShanzei is still false and joinShanzeiCity is positive, that is,
        // between choosing a city and becoming a joined shanzei.
        CCPlayer player = getMyselfInfo();
        if (player == null)
        {
            return false;
        }
        return (player.isJoinedShanzei == false && player.joinShanzeiCity > 0);
    }
    #endregion

    #region 公共函数
    //得到资源字符串
    public string GetNeedResourcesString(int[] res)
    {
        // Joins the positive amounts of the first three entries with the suffix of each resource,
        // separated by "、". For example, [10, 0, 5] gives the Tie text for 10, then "、", then the
        // LC text for 5. All zeros give an empty string.
        List<string> needRes = new List<string>();

        String rst = String.Empty;
        if (res[0] > 0)
        {
            needRes.Add(String.Empty + res[0] + ConstString.UI_CupCountry_Tie);
        }

        if (res[1] > 0)
        {
            needRes.Add(String.Empty + res[1] + ConstString.UI_CupCountry_Mu);
        }

        if (res[2] > 0)
        {
            needRes.Add(String.Empty + res[2] + ConstString.UI_CupCountry_LC);
        }

        int count = needRes.Count;
        if (count == 0)
        {
            return rst;
        }
        for (int i = 0; i < count - 1; ++i)
        {
            rst += needRes[i] + "、";
        }
        rst += needRes[count - 1];

        return rst;
    }
    #endregion

    #region 服务器列表处理
    public Dictionary<int, CSVCupCountryServers.Item> GetCurSeasonServersDict()
    {
        // Server ids must be unique within one season, because Add throws on a repeated key.
        Dictionary<int, CSVCupCountryServers.Item> temp = new Dictionary<int, CSVCupCountryServers.Item>();
        foreach (var item in CSVCupCountryServers.Instance().m_kItems)
        {
            if (item.Value.nSeasonID == m_countryData.m_kSeasonID)
            {
                temp.Add(item.Value.nServerID, item.Value);
            }
        }
        return temp;
    }
    //nServerID 是开服的 nID 不是配置表中的行数
    public CSVCupCountryServers.Item GetCSVCupCountryServersItemByServerID(int nServerID)
    {
        // A missing server is logged and returned as null, so callers such as GetServerName must
        // handle null.
        CSVCupCountryServers.Item _item = null;
        GetCurSeasonServersDict().TryGetValue(nServerID, out _item);
        if (_item == null)
        {
			UnityEngine.Debug.LogError("Server can not find ! SeasonID: " + m_countryData.m_kSeasonID + " ServerID" + nServerID);
        }
        return _item;
    }
    #endregion

    /// <summary>
    /// Four states. A living faction is BESZ for a joined shanzei and NORMAL otherwise. A dead one
    /// is JOINSZ while a shanzei team has been chosen but not joined, and DEAD otherwise. Several
    /// handlers drop their message in DEAD and JOINSZ.
    /// </summary>
    public ECCMyFactionState GetMyFactionState()
    {
        ECCMyFactionState status = ECCMyFactionState.E_CC_MFS_NORMAL;

        if (!IsDeadFaction())
        {
			status = IsShanZeiFaction() ? ECCMyFactionState.E_CC_MFS_BESZ : ECCMyFactionState.E_CC_MFS_NORMAL;
        }
		else
		{
			status = IsJoinShanzeiTeam() ? ECCMyFactionState.E_CC_MFS_JOINSZ : ECCMyFactionState.E_CC_MFS_DEAD;
		}

        return status;
    }

    /// <summary>
    /// Checks whether any team's fromCity and tarCity both equal the city; the loop does not stop
    /// early, so it visits every team.
    /// </summary>
    public bool IsAttackBySZ(int nTarCityID)
    {
        bool flag = false;
        foreach (CCMoveTeam team in m_MoveTeamDict.Values)
        {
            if (team.tarCity == nTarCityID && team.fromCity == nTarCityID)
            {
                flag = true;
            }
        }
        return flag;
    }

    /// <summary>
    /// Counts teams aimed at the city from another city whose goTime is already before the current
    /// server time, meaning they have set out.
    /// </summary>
    public int GetCityEnemyNum(int nCityID)
    {
        int nCount = 0;
        foreach (CCMoveTeam team in m_MoveTeamDict.Values)
        {
            if (team.tarCity == nCityID && team.fromCity != nCityID && team.goTime < GetCCServerTime())
            {
                ++nCount;
            }
        }
        return nCount;
    }

    public void ReqCloseUI()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_CLOSE_UI);
    }

    /// <summary>
    /// Waits for the reply on the shifted id, with 0.1 s and 5 s passed instead of the 0.5 s and 3
    /// s used by the robber requests.
    /// </summary>
    public void ReqQueryInfo()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_QUERY_INFO);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(getServerToClientProtocolType(ProtocolType.CC_QUERY_INFO), 0.1f, 5.0f);
    }

    public void ReqQueryFinalRewardInfo()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_QUERY_FINAL_REWARD);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(getServerToClientProtocolType(ProtocolType.CC_QUERY_FINAL_REWARD), 0.1f, 5.0f);
    }

    /// <summary>
    /// Stall 0 sends nothing.
    /// </summary>
    public void ReqZhuCheng(int stall, int resourceType)
    {
        if (stall == 0)
        {
            return;
        }
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        // 选择的 档位、 使用的资源类型 
        evt.intparam.Add(stall);
        evt.intparam.Add(resourceType);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_ZHU_CHENG);
    }

    public void ReqBuyBingli()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_BUY_BINGLI);
    }

    // nMinZhanLi： 加入最小战斗力
    public void ReqJoinTeam(int nQiXieID, int nTeamId, int nCityID, int nMinZhanLi = 0)
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        // 出战器械， 目标队伍ID， 加入的城市， 最小战斗力 

        evt.intparam.Add(nQiXieID);
        evt.intparam.Add(nTeamId);
        evt.intparam.Add(nCityID);
        evt.intparam.Add(nMinZhanLi);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_JOIN_TEAM);
    }

    public void ReqCreateQiXie(eCCQixieType qiXieType)
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        evt.intparam.Add((int)qiXieType);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_CREATE_QIXIE);
    }

    public void ReqBuyResource()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_BUY_RESOURCE);
    }

    public void OnReqAutoZhuJunCancel()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_CANCEL_AUTO_BUY_BINGLI);
    }

    public void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// A shanzei move sends only the target city. A normal move sends the route from the player's
    /// current city, and an empty or missing route shows the cannot-go message instead of sending.
    /// </summary>
    public void ReqGoSelfCity(int cityID, bool isShanZeiMove = false)
    {
        CCPlayer _player = getMyselfInfo();
        if (_player == null)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_CannotGo);
            return;
        }

        List<int> vectorPath = new List<int>();
        if (isShanZeiMove)
        {
            //瞬移功能
            vectorPath.Add(cityID);
        }
        else
        {
            // The route comes from the same-faction graph, so a target across a faction border has
            // no route and is refused here.
            vectorPath = this.SearchPath(_player.city, cityID);

            if (vectorPath == null || vectorPath.Count == 0)
            {
                Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_CannotGo);
                return;
            }
		}

		GameEvent evt = new GameEvent();
        evt.eventtype = 0;
		evt.intparam = vectorPath;
		Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_GO_SELF_CITY);
    }

    //领取战功奖励
    public void ReqRewardZhanGong()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_REWARD_ZHANGONG);
    }

    //领取战功奖励返回
    private void RecRewardZhanGong(int iMsgType, MemoryStream kStream)
    {
        // Needs at least 6 ints but reads only indices 2 to 4, and only into an existing
        // m_rewardInfo. The uint list is still stored when m_rewardInfo is null.
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;

        if (evt == null || evt.intparam == null || evt.intparam.Count < 6)
        {
            return;
        }

        // 出发城市， 目标城市， 己方战功， 己方排名 ，己方军阶
        if (m_rewardInfo != null)
        {
            m_rewardInfo.selfZhangong = evt.intparam[2]; 
            m_rewardInfo.selfTopRank = evt.intparam[3];
            m_rewardInfo.selfJunjie = evt.intparam[4];
        }
        // Replaces the reference with the reply's list rather than copying into the old one.
        m_lCityIds = evt.uintparam;
        MessageHelper.Broadcast(MessageName.MN_CC_CupCountryRewardZhanGong);
    }

    public void ReqModifyQixie(int qixieID)
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        evt.intparam.Add(qixieID);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_MODIFY_QIXIE);
    }

    //攻打山贼者
    public void ReqAttackRobber(int detachTroops)
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        evt.intparam.Add(detachTroops);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_ATTACK_SZ);
        // Waits for the shifted ATTACK_SZ reply with the same 0.5 s and 3 s as the other robber
        // requests.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(getServerToClientProtocolType(ProtocolType.CC_ATTACK_SZ), 0.5f, 3.0f);
    }

    //攻打山贼者加盟
    public void ReqAllyRobber(int nTarCityId)
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        evt.intparam.Add(nTarCityId);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_SHANZEI_ALLY);
        // 若消息在0.5S内没有回应由界面层进入转圈等待状态，发完消息后3秒自动解除
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(getServerToClientProtocolType(ProtocolType.CC_SHANZEI_ALLY), 0.5f, 3.0f);
    }

    //援助山贼者
    public void ReqAssistRobber(int tarId, int detachBingli)
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        evt.intparam.Add(tarId);
        evt.intparam.Add(detachBingli);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_SHANZEI_ASSIST);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(getServerToClientProtocolType(ProtocolType.CC_SHANZEI_ASSIST), 0.5f, 3.0f);
    }

    #region 焦点事件群
    /// <summary>
    /// The focus-event requests form a chain. A reward reply calls ReqOpenFocusEvent, its sync
    /// reply calls ReqFocusEventInfo, and that reply refreshes the event list and the doubled flag.
    /// </summary>
    public void ReqFocusEventInfo()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_QUERY_EVENT);
    }
    
    public void ReqReceiveEventReward(int eventID)
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        evt.intparam.Add(eventID);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_EVENT_REWARD);
    }

    public void ReqOpenFocusEvent()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_SYNC_OPEN_EVENT);
    }
    #endregion

    public void ReqToplist(ECupCountryTopType eType)
    {
        // Dropped before the first snapshot, just like the handlers gated on m_initOver.
        if (!m_initOver) { return; }
        GameEvent evt = new GameEvent();
        evt.intparam = new List<int>();
        evt.intparam.Add((int)eType);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_TOP_INFO);
    }

    public void OnReqKickMember(int nPlayerID)
    {
        GameEvent evt = new GameEvent();
        evt.intparam = new List<int>();
        evt.intparam.Add(nPlayerID);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_KICK_TEAM_MEMBER);
    }

    public void QuerySelfFactionTeamsFromCity(int fromCityID,int nTargetId)
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        evt.intparam.Add(fromCityID);
        evt.intparam.Add(nTargetId);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_QUERY_CITY_TEAMS);
    }

    public void OnReqSetZhujunCount(int nCount)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nCount);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_AUTO_BUY_BINGLI);
    }

    public void OnReqSelectBuff(int nId)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nId);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_BUY_BUFF);
    }

    public void OnReqBattleRecord()
    {
        GameEvent kGameEvent = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_QUERY_SELF_BATTLE_RECORDS);
    }

    /// <summary>
    /// Stores the city before sending, because the query reply carries only a count and
    /// OnRecHarassingQuery takes the city from this field.
    /// </summary>
    public void OnReqHarassing(int nCityID)
    {
        GameEvent kGameEvent = new GameEvent();
        m_nHarassingCity = nCityID;
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_RAO_XI_QUERY);
    }

    public void OnReqHarassingAttackConfirm(int nCityID, int nType)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nCityID);
        kGameEvent.intparam.Add(nType);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_RAO_XI_GO);
    }

    public void OnReqFinishEvent(int nParam)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nParam);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_RAO_XI_TALK);
    }

    public void OnReqCityBuff(int nCityId)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nCityId);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_INFO_CITY_QUERY);
    }

    /// <summary>
    /// Uses the raw CS_PVP_A_BUZHEN id; its answer arrives as SC_PVP_READY in
    /// OnRecCupCountryEnterBuzhen.
    /// </summary>
    public void OnReqCupCountryPVPStart(int nType)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nType);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CS_PVP_A_BUZHEN);
    }

    /// <summary>
    /// The reply is the shifted TEAM_GO_NOW handled by OnRecGoNow, which updates the team's go and
    /// reach times.
    /// </summary>
    public void ReqImmediatelyAttack()
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_TEAM_GO_NOW);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(getServerToClientProtocolType(ProtocolType.CC_TEAM_GO_NOW), 0.5f, 3.0f);
    }

    //加入山贼
    public void ReqJoinRobber(int tarId)
    {
        GameEvent evt = new GameEvent();
        evt.eventtype = 0;
        evt.intparam = new List<int>();
        evt.intparam.Add(tarId);
        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CC_SHANZEI_JOIN);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(getServerToClientProtocolType(ProtocolType.CC_SHANZEI_JOIN), 0.5f, 3.0f);
    }

    /// <summary>
    /// The declaration travels in strparam and the deposit in intparam, each as the only entry.
    /// </summary>
    public void SendApplyElect(string strDeclare, int nDeposit)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.strparam = new List<string>();
        kGameEvent.strparam.Add(strDeclare);
        kGameEvent.intparam.Add(nDeposit);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_OFFICER_ELECT_KING);
    }

    private void OnRecElectKing(int iMsgType, MemoryStream kStream)
    {
        // The payload is deserialized but not read; any reply shows the same notice.
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice119);
    }

    public void SendCountryInfoQuery()
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_SYNC_FACTION_INFO);
    }

    public void SendVoteCandidate(int nPlayerID)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nPlayerID);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_OFFICER_VOTE_CANDIDATE);
    }

    private void OnRecVoteCandidate(int iMsgType, MemoryStream kStream)
    {
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice73 + ConstString.UI_Success);
    }

    public void SendImpeachKing()
    {
        GameEvent kGameEvent = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_OFFICER_IMPEACH_KING);
    }

    private void OnRecImpeachKing(int iMsgType, MemoryStream kStream)
    {
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        // 0 in the first int selects notice 86 and any other value selects notice 85, both with
        // the success suffix.
        if (evt.intparam[0] == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice86 + ConstString.UI_Success);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice85 + ConstString.UI_Success);
        }
    }

    public void SendAppointOfficer(int nType, int nPlayerID)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nType);
        kGameEvent.intparam.Add(nPlayerID);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_OFFICER_APPOINT);
    }

    private void OnRecAppointOfficer(int iMsgType, MemoryStream kStream)
    {
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        // 0 in the first int selects notice 83 and any other value selects notice 84.
        if (evt.intparam[0] == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice83 + ConstString.UI_Success);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice84 + ConstString.UI_Success);
        }
    }

    public void SendEditCCDeclare(string strDeclare)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.strparam = new List<string>();
        kGameEvent.strparam.Add(strDeclare);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_OFFICER_SET_DECLARE);
    }

    private void OnRecEditCCDeclare(int iMsgType, MemoryStream kStream)
    {
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice118);
    }

    public void SendSetOfficerTag(int nActionType, int nTagType, int nCityID)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nActionType);
        kGameEvent.intparam.Add(nTagType);
        kGameEvent.intparam.Add(nCityID);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_OFFICER_TAG_CITY);
    }

    public void SendQueryDailyEvents()
    {
        GameEvent kGameEvent = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_QUERY_DAILY_EVENTS);
    }

    /// <summary>
    /// The vertex count is the number of cities known now, so this gives a full graph only after a
    /// query reply has filled m_CitysDict and building positions exist for the distances.
    /// </summary>
    public void InitPathFinder()
    {
        _initPathFinder(m_CitysDict.Count);
    }

    /// <summary>
    /// Rebuilds the state from the full snapshot. Cities and own info keep their old values when
    /// the snapshot lacks them, teams are always rebuilt, and then the scene loads.
    /// </summary>
    private void OnRecQueryInfo(int iMsgType, MemoryStream kStream)
    {
        CCGroupInfo ccGroupInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCGroupInfo)) as CCGroupInfo;
        _initCitysDict(ccGroupInfo);
        _initMyInfo(ccGroupInfo);
        _initMoveTeamList(ccGroupInfo);
        _initHarassingTeamList(ccGroupInfo);
        m_winFaction = ccGroupInfo.winFaction;
        m_rewardInfo = ccGroupInfo.rewardInfo;
        m_kAutoBingliData = ccGroupInfo.autoBuyBingli;

        EnterCupcountryScene(true);
        // Set last, so gated handlers only start applying pushes once cities, player and teams are
        // all in place.
        m_initOver = true;
    }

    private void OnRecGoSelfCity(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        // Players whose faction is gone or who are waiting to join the shanzei ignore move
        // broadcasts.
        if (GetMyFactionState() == ECCMyFactionState.E_CC_MFS_DEAD || GetMyFactionState() == ECCMyFactionState.E_CC_MFS_JOINSZ) { return; }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;

        List<int> ints = evt.intparam;
        List<string> strs = evt.strparam;

        if (ints == null || ints.Count < 8)
        {
            return;
        }

        if (strs == null || strs.Count < 1)
        {
            return;
        }

        // Payload: from city, target city, faction, player id, then totalZhanli and playerCnt of
        // the from city (4, 5) and of the target city (6, 7). strparam[0] is the mover's name.
        int fromCityID = ints[0];
        int tarCityId = ints[1];
        int faction = ints[2];
        int playerID = ints[3];

        string playerName = strs[0];

        // The own move only updates the stored city; other players' moves are animated along the
        // legs built by goToMyFactionCity.
        if (playerID == getMyselfPlayerID())
        {
            m_MyInfo.city = tarCityId;
        }
        else
        {
            CCGoSelfCityModel goMyselfModel = new CCGoSelfCityModel();
            goMyselfModel.m_kPlayerID = playerID;
            goMyselfModel.m_kPlayerName = playerName;
            if (!goToMyFactionCity(fromCityID, tarCityId, out goMyselfModel.m_kMovePointList))
            {
                goMyselfModel = null;
                Debug.LogError("无法取到cityID" + fromCityID + "至cityID" + tarCityId + "的路径点");
                return;
            }
            // Time.time marks when the animation starts, so listeners can place the mover along
            // the path.
            goMyselfModel.m_kGoSelfCityGoTime = Time.time;
            MessageHelper.Broadcast(MessageName.MN_CC_OtherPlayerMove, goMyselfModel);
        }

        // Both cities are read by direct indexing, so the ids must exist in m_CitysDict.
        m_CitysDict[fromCityID].playerCnt = ints[5];
        m_CitysDict[fromCityID].totalZhanli = ints[4];

        m_CitysDict[tarCityId].playerCnt = ints[7];
        m_CitysDict[tarCityId].totalZhanli = ints[6];

        MessageHelper.Broadcast(MessageName.MN_CC_UpdateCity, m_CitysDict[fromCityID]);
        MessageHelper.Broadcast(MessageName.MN_CC_UpdateCity, m_CitysDict[tarCityId]);
    }

    private void OnRecCreateTeam(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        CCMoveTeam moveTeam = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCMoveTeam)) as CCMoveTeam;
        if (moveTeam == null)
        {
            return;
        }
        // A team already known is left as it is; unlike join replies, create replies never
        // overwrite.
        if (m_MoveTeamDict.ContainsKey(moveTeam.teamId))
        {
            return;
        }

        m_MoveTeamDict[moveTeam.teamId] = moveTeam;

        MessageHelper.Broadcast(MessageName.MN_CC_FightTeamNew, moveTeam);
    }

    private void OnRecJoinTeam(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        CCMoveTeam moveTeam = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCMoveTeam)) as CCMoveTeam;
        if (moveTeam == null)
        {
            return;
        }

        // Overwrites any stored team, so the newest roster replaces the old one even when the
        // player list turns out empty.
        m_MoveTeamDict[moveTeam.teamId] = moveTeam;

        List<CCPlayer> ccPlayers = moveTeam.players;
        if (ccPlayers == null || ccPlayers.Count == 0)
        {
            return;
        }

        // A team that does not move (from equals target), and is not the shanzei faction, only
        // gets its init broadcast. Every other team also gets prebattle data for its target city,
        // the defender's faction and the own qixie buffs.
        if (moveTeam.fromCity == moveTeam.tarCity && moveTeam.faction != CC_FACTION_SHANZEI)
        {
            MessageHelper.Broadcast(MessageName.MN_CC_FightTeamInit, moveTeam);
            return;
        }

        int tarCityID = moveTeam.tarCity;
        int defenderFaction = findCityFactionIDByCityID(moveTeam.tarCity);
        int[] qixieBuff = findMyOwnQixieBuff();
        m_kPrebattleData = new CCPrebattleData(tarCityID, defenderFaction, qixieBuff);

        MessageHelper.Broadcast(MessageName.MN_CC_FightTeamInit, moveTeam);
    }

    private void OnRecModifyQixie(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> ints = evt.intparam;

        int playerID = ints[0];
        int qixieID = ints[1];

        // Only players in the own team are updated; changes for players elsewhere are ignored.
        CCPlayer playerInfo = findTeammateByPlayerID(playerID);
        if (playerInfo != null)
        {
            playerInfo.equipQixie = qixieID;
            MessageHelper.Broadcast(MessageName.MN_CC_FightTeamUpdate, playerInfo);
        }
    }

    private void OnRecCreateQiXie(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        CCPlayer ccPlayers = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCPlayer)) as CCPlayer;

        // The old qixie list is captured before m_MyInfo is replaced; the comparison below needs
        // both lists.
        List<int> origal = m_MyInfo.qixies;
        List<int> now = ccPlayers.qixies;

        m_MyInfo = ccPlayers;
        MessageHelper.Broadcast(MessageName.MN_CC_UpdateSelfInfo);

        int len = origal.Count;
        string qixieName = string.Empty;
        int index = -1;
        // Finds the first slot whose count rose. For example, old [1, 0, 2] and new [1, 1, 2] give
        // index 1, which is broadcast because it is within 0 to 2.
        for (int i = 0; i < len; i++)
        {
            if (origal[i] < now[i])
            {
                index = i;
                CSVCupCountryQixie.Instance().GetName(i, out qixieName);
                break;
            }
        }
        if (index >= 0 && index < 3)
        {
            MessageHelper.Broadcast(MessageName.MN_CC_CREATEQIXIE, index);
        }
    }

    private void OnRecBuyResource(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        CCPlayer _info = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCPlayer)) as CCPlayer;
        m_MyInfo = _info;

        // The tip shows the fixed gift amounts from config rather than values from the reply.
        ShowCCCommonGetRewardTip(m_GiftRes[0], m_GiftRes[1], m_GiftRes[2]);
        MessageHelper.Broadcast(MessageName.MN_CC_UpdateSelfInfo);
    }

    private void OnRecZhuCheng(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        if (GetMyFactionState() == ECCMyFactionState.E_CC_MFS_DEAD || GetMyFactionState() == ECCMyFactionState.E_CC_MFS_JOINSZ) { return; }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> ints = evt.intparam;

        // Payload: city id, new chengfang, acting player, and two values that are formatted into
        // the guide message.
        if (ints == null || ints.Count < 5)
        {
            return;
        }
        int cityId = ints[0];
        CCCity pCityTostrengthen = findCityByCityID(cityId);
        if (pCityTostrengthen == null)
        {
            return;
        }
        pCityTostrengthen.chengfang = ints[1];
        MessageHelper.Broadcast(MessageName.MN_CC_UpdateCity, pCityTostrengthen);

        #region 引导
		// Every player sees the city update, but only the player who strengthened the city gets
		// the guide notice.
		if (m_MyInfo == null || m_MyInfo.playerID != ints[2])
        {
            return;
        }

		string _cityname;
		CSVCupCountryCitys.Instance().GetName(pCityTostrengthen.csvID, out _cityname);

		string img1 = "npc/icon/npc1";
		string img2 = ConstString.UI_CupCountry_Adviser;
		bool doubled = m_bEventZhangongDoubled;
		// The doubled message is used while focus events have set m_bEventZhangongDoubled.
		string strcontent = (doubled ? StringHelper.SafeStringFormat(ConstString.UI_CupCountry_ZhuChengAccomplishDoubled, new object[] { _cityname, ints[3], ints[4] }) : StringHelper.SafeStringFormat(ConstString.UI_CupCountry_ZhuChengAccomplish, new object[] { _cityname, ints[3], ints[4] }));
		SYSInfoSystem.Instance().AddGuideNotice(img1, img2, strcontent);

        #endregion

    }

    private void OnRecBuyBingli(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        if (GetMyFactionState() == ECCMyFactionState.E_CC_MFS_DEAD || GetMyFactionState() == ECCMyFactionState.E_CC_MFS_JOINSZ) { return; }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> ints = evt.intparam;
        // Exactly 4 ints: player id, city id, the city's new total zhanli and player count.
        if (ints == null || ints.Count != 4)
        {
            return;
        }

        int playerId = ints[0];
        int cityID = ints[1];
        int totalZhanli = ints[2];
        int playerCnt = ints[3];

        if (!m_CitysDict.ContainsKey(cityID))
        {
            return;
        }

        m_CitysDict[cityID].playerCnt = playerCnt;
        m_CitysDict[cityID].totalZhanli = totalZhanli;

        MessageHelper.Broadcast(MessageName.MN_CC_UpdateCity, m_CitysDict[cityID]);

        if (playerId == getMyselfPlayerID())
        {
			string img1 = "npc/icon/npc_1";
			string img2 = ConstString.UI_CupCountry_Adviser;
			string strcontent = ConstString.UI_CupCountry_BuyBingAccomplish;
			SYSInfoSystem.Instance().AddGuideNotice(img1, img2, strcontent);
        }
    }

    private void OnFight(int iMsgType, MemoryStream kStream)
    {
        // Battles are only started from inside the cup country scene; replies elsewhere are
        // dropped before deserializing.
        if (Game.Instance().GetCurScene() != ELevel.LVL_CupCountry)
        {
            return;
        }
		m_battleData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCBattleData)) as CCBattleData;
		if(m_battleData == null)
		{
			return;
		}
        // Saves the follow-king count before the battle scene loads, so it can later be compared
        // with the updated value.
        m_nKingWillCount = m_MyInfo.followKingWillCount;
        Game.Instance().LoadCupCountryBattleScene(m_battleData);
    }

	private void OnFightRobber(int iMsgType, MemoryStream kStream)
	{
		if (!m_initOver) { return; }

        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;

		List<int> rstInt = evt.intparam;
		// Any reply without exactly 7 ints broadcasts null so listeners can close their waiting
		// state.
		if(rstInt == null || rstInt.Count != 7)
		{
            MessageHelper.Broadcast<int[]>(MessageName.MN_CC_RobberRewards, null);
			return;
		}
		int[] rewardInfo = new int[4];
		rewardInfo[0] = (int)ECCComMsgCode.ECS_Shanzei;
		// Reward array: the shanzei code, then value 2 minus value 1, then values 3 and 4. For
		// example, values 1 and 2 of 300 and 500 give 200.
		rewardInfo[1] = rstInt[2] - rstInt[1];
        rewardInfo[2] = rstInt[3];
        rewardInfo[3] = rstInt[4];
        MessageHelper.Broadcast(MessageName.MN_CC_RobberRewards, rewardInfo);
	}

    private void OnRecAssistRobber(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }

        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;

        List<int> rstInt = evt.intparam;
        if (rstInt == null || rstInt.Count != 7)
        {
            MessageHelper.Broadcast<int[]>(MessageName.MN_CC_RobberRewards, null);
            return;
        }
        int[] rewardInfo = new int[4];
        rewardInfo[0] = (int)ECCComMsgCode.ECS_Assist;
        // Assist replies subtract the other way round (value 1 minus value 2) and report value 0
        // in place of value 3.
        rewardInfo[1] = rstInt[1] - rstInt[2]; 
        rewardInfo[2] = rstInt[0];
        rewardInfo[3] = rstInt[4];
        MessageHelper.Broadcast(MessageName.MN_CC_RobberRewards, rewardInfo);
    }

    private void OnRecAllyReward(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }

        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;

        List<int> rstInt = evt.intparam;
        if (rstInt == null || rstInt.Count < 3)
        {
            return;
        }

        // The city refresh is broadcast to everyone; the zhangong gain and notice below apply only
        // when the first int is the own player id.
        if (findCityByCityID(rstInt[1]) != null)
        {
            MessageHelper.Broadcast(MessageName.MN_CC_UpdateCity, findCityByCityID(rstInt[1]));
        }

        CCPlayer player = getMyselfInfo();
        if (player == null || player.playerID != rstInt[0])
        {
            return;
        }

        // Adds the third int to the local total instead of waiting for a player sync.
        player.zhangong += rstInt[2];
        MessageHelper.Broadcast(MessageName.MN_CC_UpdateSelfInfo);

        string cityName;

        CSVCupCountryCitys.Instance().GetName(rstInt[1], out cityName);
        string img1 = "npc/icon/npc1";
        string img2 = ConstString.UI_CupCountry_Adviser;
        string strcontent = StringHelper.SafeStringFormat(ConstString.UI_CupCountry_Notice59, new object[] { cityName, rstInt[2] });

        SYSInfoSystem.Instance().AddGuideNotice(img1, img2, strcontent);
    }

	/// <summary>
	/// Replaces a known city with the pushed object and broadcasts the update. Unknown cities are
	/// ignored, so pushes cannot add cities.
	/// </summary>
	private void updateCity(CCCity city)
	{
        if (city == null)
        {
            return;
        }

        if (findCityByCityID(city.csvID) == null)
        {
            return;
        }
        // The old faction is read before replacing the entry, because afterwards the lookup would
        // return the new city.
        int origalFaction = findCityByCityID(city.csvID).faction;
        m_CitysDict[city.csvID] = city;
		MessageHelper.Broadcast(MessageName.MN_CC_UpdateCity, findCityByCityID(city.csvID));
        MessageHelper.Broadcast(MessageName.MN_CC_RefreshRobberDetail);

        if (city.faction == origalFaction)
        {
            return;
        }

        List<int> list = new List<int>();
        list.Add(city.csvID);
        list.Add(city.faction);
        list.Add(origalFaction);

        MessageHelper.Broadcast(MessageName.MN_CC_CityFactionChangeWarning, list);

        // A faction change alters which links join same-faction cities, so the adjacency map and
        // route graph are rebuilt from scratch.
        _initPathFinder(m_CitysDict.Count);
	}

    private void OnRecDisbandTeam(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        CCDisbandTeam ccDisbandTeam = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCDisbandTeam)) as CCDisbandTeam;
        // The team is removed and announced only when it is known locally. The city update below
        // runs in every case, and a null city there is ignored.
        if (ccDisbandTeam.teamId > 0)
        {
            CCMoveTeam moveTeam = findMoveTeamByTeamID(ccDisbandTeam.teamId);
            if (moveTeam != null)
            {
                if (m_MoveTeamDict.ContainsKey(moveTeam.teamId))
                {
                    m_MoveTeamDict.Remove(moveTeam.teamId);
                }
                MessageHelper.Broadcast(MessageName.MN_CC_DisbandTeam, ccDisbandTeam);
            }
        }
		updateCity (ccDisbandTeam.city);
        
    }

    private void OnRecSyncCity(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        
        CCCity city = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCCity)) as CCCity;

		updateCity (city);
    }



    //加入CupCountry
    private void OnRecJoinGroup(int iMsgType, MemoryStream kStream)
    {
        // Skips the own join because the own player's entry is applied elsewhere. Only a positive
        // zhanli adds one player and that zhanli to the city's totals.
        if (!m_initOver) { return; }

		if (m_MyInfo == null)
        {
            return;
        }

        if (GetMyFactionState() == ECCMyFactionState.E_CC_MFS_DEAD || GetMyFactionState() == ECCMyFactionState.E_CC_MFS_JOINSZ) { return; }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> ints = evt.intparam;
        if (ints == null || ints.Count != 3)
        {
            return;
        }

        int playerID = ints[0];
        int cityID = ints[1];
        int _zhanli = ints[2];

        if (getMyselfInfo() == null)
        {
            return;
        }

        if (playerID == getMyselfPlayerID())
        {
            return;
        }

        if (_zhanli > 0)
        {
            if (!m_CitysDict.ContainsKey(cityID) || m_CitysDict[cityID] == null)
            {
                return;
            }
            m_CitysDict[cityID].playerCnt += 1;
            m_CitysDict[cityID].totalZhanli += _zhanli;
            MessageHelper.Broadcast(MessageName.MN_CC_UpdateCity, m_CitysDict[cityID]);
        }
    }

    private void OnRecSyncPlayer(int iMsgType, MemoryStream kStream)
    {
        CCPlayer _info = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCPlayer)) as CCPlayer;
        m_MyInfo = _info;
        // Sources 1 and 2 both show the join-book reward and 3 shows the initial shanzei
        // resources. The tip is shown and m_MyInfo replaced even before m_initOver; only the
        // broadcast waits for it.
        switch (_info.resourceSource)
        {
            case 1:
                {
                    int[] res = m_cupcountryConf.arrBookJoinShanzeiReward;
                    ShowCCCommonGetRewardTip(res[0], res[1], res[2]);
                }
                break;
            case 2:
                {
                    int[] res = m_cupcountryConf.arrBookJoinShanzeiReward;
                    ShowCCCommonGetRewardTip(res[0], res[1], res[2]);
                }
                break;
            case 3:
                {
                    int[] res = m_cupcountryConf.arrJoinShanzeiInitRes;
                    ShowCCCommonGetRewardTip(res[0], res[1], res[2]);
                }
                break;
        }
        
        if (!m_initOver) { return; }
        MessageHelper.Broadcast(MessageName.MN_CC_UpdateSelfInfo);
    }



    private void OnRecPeriodAddRes(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        if (m_MyInfo == null)
        {
            return;
        }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> ints = evt.intparam;
        // Records are 4 ints: faction, tie, mu, shi. uintparam holds the three caps.
        int iCount = ints.Count / 4;

		if(evt.uintparam == null || evt.uintparam.Count < 3)
		{
			return;
		}

        int playerID = getMyselfPlayerID();
        int myFaction = getMyselfFaction();
        for (int i = 0; i < iCount; ++i)
        {
            int faction = ints[i * 4 + 0];
            if (myFaction == faction)
            {
                int pTie = ints[i * 4 + 1];
                int pMu = ints[i * 4 + 2];
                int pShi = ints[i * 4 + 3];

                int newTie = m_MyInfo.resource[0] + pTie;
                int newMu = m_MyInfo.resource[1] + pMu;
                int newShi = m_MyInfo.resource[2] + pShi;

                // Each total is clamped to its cap. For example, 90 + 20 against a cap of 100
                // becomes 100.
                if (newTie > evt.uintparam[0])
                {
                    newTie = (int)evt.uintparam[0];
                }

                if (newMu > evt.uintparam[1])
                {
                    newMu = (int)evt.uintparam[1];
                }

                if (newShi > evt.uintparam[2])
                {
                    newShi = (int)evt.uintparam[2];
                }

                // A value is written only if it rises, so an amount already above its cap (120
                // against 100) is kept, not cut down.
                if (m_MyInfo.resource[0] < newTie)
                {
                    m_MyInfo.resource[0] = newTie;
                }
                if (m_MyInfo.resource[1] < newMu)
                {
                    m_MyInfo.resource[1] = newMu;
                }
                if (m_MyInfo.resource[2] < newShi)
                {
                    m_MyInfo.resource[2] = newShi;
                }
                
                MessageHelper.Broadcast(MessageName.MN_CC_UpdateSelfInfo);
                break;
            }
        }
    }

    private void OnRecPeriodAddSZ(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        if (m_MyInfo == null)
        {
            return;
        }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> ints = evt.intparam;
        // ints[0] is the city id and ints[1] the new shanzei value; unknown cities are ignored.
        if (m_CitysDict.ContainsKey(ints[0]))
        {
            m_CitysDict[ints[0]].shanzei = ints[1];
            MessageHelper.Broadcast(MessageName.MN_CC_UpdateCity, m_CitysDict[ints[0]]);
        }
    }

    private void OnRecBattleFinish(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        // The finish push carries no data; it triggers a final-reward query whose reply switches
        // the stage.
        ReqQueryFinalRewardInfo();
    }

    private void OnRecUpdateSeasonState(int iMsgType, MemoryStream kStream)
    {
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> ints = evt.intparam;
        // Exactly 4 ints: season id, stage id, initial date and current server time.
        if (ints == null || ints.Count != 4)
        {
            return;
        }
        updateSeasonInfo(ints[0],ints[1],ints[2],ints[3]);
        MessageHelper.Broadcast(MessageName.MN_CC_SeasonSwitch);
    }

    private void OnRecZhanbao(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }

        CCPlayback playback = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCPlayback)) as CCPlayback;
        if (playback == null || playback.playback == null || playback.playback.Count == 0)
        {
            return;
        }
        m_lSituationChanges = playback.playback;
    }


    #region 焦点事件群
    /// <summary>
    /// Replaces the record list and city list, recomputes the doubled flag, and broadcasts the
    /// can-receive signal once if any record's Know field is KNOW_YES.
    /// </summary>
    private void OnRecFoucusEvent(int iMsgType, MemoryStream kStream)
    {
        GameEvent result = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> iCount = result.intparam;
        List<uint> ccCityID = result.uintparam;
        m_focusEventInfo = iCount;
        m_nowFocusEventCityList = ccCityID;
        MessageHelper.Broadcast(MessageName.MN_CC_INITFOUCUSEVENT);
		SetZhanGongDoubled();
        for (int i = 0; i < m_focusEventInfo.Count / (int)Define.FOCUSEVENTKNOW.FEIsPassed; ++i)
        {
            if (m_focusEventInfo[i * (int)Define.FOCUSEVENTKNOW.FEIsPassed + (int)Define.FOCUSEVENTKNOW.Know] == (int)Define.KNOW.KNOW_YES)
            {
                MessageHelper.Broadcast(MessageName.MN_CC_FOCUSEVENTCANRECEIVE, true);
                break;
            }
        }
    }

    private void OnRecReceiveEventReward(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> ints = evt.intparam;
        int nReceiveID = ints[0];

        MessageHelper.Broadcast(MessageName.MN_CC_FOCUSEVENTRECEIVED, nReceiveID);

        MessageHelper.Broadcast(MessageName.MN_CC_FOCUSEVENTCANRECEIVE, false);

        // Requests a sync of the open event, which then asks for fresh event info.
        ReqOpenFocusEvent();
    }

    private void OnRecSyncFocusEvent(int iMsgType, MemoryStream kStream)
    {
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        // Only a non-zero eventtype carries data; ints[1] is the close time in server seconds. The
        // info request runs in every case.
        if(evt.eventtype != 0)
        {
            List<int> ints = evt.intparam;
            if(ints != null)
            {
                //焦点事件结束的时间
                m_kFocusEventCloseTime = UT_TimeSystem.CTimeToDate((ulong)ints[1]);
                MessageHelper.Broadcast(MessageName.MN_CC_SYNCFOCUSEVENT, ints);
            }
        }
        ReqFocusEventInfo();
    }

    #endregion

    private void OnRecFinalRewardInfo(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        m_rewardInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCFinalRewardInfo)) as CCFinalRewardInfo;

        if (m_rewardInfo != null)
        {
            // A non-null reward reply forces the stage to final reward locally, without waiting
            // for a season push.
            m_countryData.m_kStageID = (int)CCState.CC_STATE_FINAL_REWARD;
            MessageHelper.Broadcast(MessageName.MN_CC_SeasonSwitch);
        }
    }

    private void OnRecFactionOut(int iMsgType, MemoryStream kStream)
    {
        if (!m_initOver) { return; }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        List<int> rstInt = evt.intparam;
        // Exactly 3 ints; the first is the fallen faction and the second the faction that defeated
        // it. Both faction rows must exist, or nothing is shown.
        if (rstInt == null || rstInt.Count != 3)
        {
            return;
        }
        int deadFaction = rstInt[0];
        int killerFaction = rstInt[1];

        string defFactionName = string.Empty;
        string atkFactionName = string.Empty;
        CSVCupCountryFaction.Item csvFaction1 = CSVCupCountryFaction.Instance().GetItem(deadFaction);
        CSVCupCountryFaction.Item csvFaction2 = CSVCupCountryFaction.Instance().GetItem(killerFaction);
        if (csvFaction1 == null || csvFaction2 == null)
        {
            return;
        }
        defFactionName = StringHelper.GetRgbaTextStr(csvFaction1.strName, csvFaction1.nTextColor, true);
        atkFactionName = StringHelper.GetRgbaTextStr(csvFaction2.strName, csvFaction2.nTextColor, true); 

        string strText = string.Empty;
        // When the own faction fell, its coloured killer name is kept in KillerName and the dead
        // message is broadcast; other falls get the general notice.
        if (deadFaction == getMyselfFaction())
        {
            strText = StringHelper.SafeStringFormat(ConstString.UI_CupCountry_YourNationDead, atkFactionName);
            KillerName = atkFactionName;
            MessageHelper.Broadcast(MessageName.MN_CC_YOURFACTIONDEAD, strText);
        }
        else
        {
            string[] strInfo = { defFactionName, atkFactionName };
            strText = StringHelper.SafeStringFormat(ConstString.UI_CupCountry_DeadNation, strInfo);
            MessageHelper.Broadcast(MessageName.MN_CC_OTHERFACTIONDEAD, strText);
        }
    }

    public string KillerName;

    private void OnRecTop(int iMsgType, MemoryStream kStream)
    {
		if(!m_initOver) 
		{
			return;
		}

		m_toplist = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCTopList)) as SCTopList;
        MessageHelper.Broadcast(MessageName.MN_CC_TopDataUpdate);
    }

    private void OnRecKickMember(int iMsgType, MemoryStream kStream)
    {
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;

        if (evt == null || evt.intparam == null || evt.intparam.Count < 2)
        {
            return;
        }

        int teamId = evt.intparam[0];
        int lastTskPlayerID = evt.intparam[1];

        CCMoveTeam pTeam = findMoveTeamByTeamID(teamId);
        
        if (pTeam == null || pTeam.players == null)
        {
            return;
        }
        CCPlayer player = findTeammateByPlayerID(pTeam, lastTskPlayerID);

        if (player == null)
        {
            return;
        }

        // Removes the player object itself from the team's list, so views receive team and player
        // ids and refresh from the changed list.
        pTeam.players.Remove(player);

        MessageHelper.Broadcast(MessageName.MN_CC_KICKMEMBER, teamId, lastTskPlayerID);        
    }

	/// <summary>
	/// Merges teams into the dictionary without clearing it, so teams from earlier queries remain.
	/// </summary>
	private void OnRecCityTeams(int iMsgType, MemoryStream kStream)
	{
		UnityEngine.Debug.LogWarning ("Get---------Fight---------Team");
        CCGroupInfo ccGroupInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCGroupInfo)) as CCGroupInfo;
        List<CCMoveTeam> ccMoveTeams = ccGroupInfo.teams;
		if(ccMoveTeams != null)
		{
			foreach(CCMoveTeam team in ccMoveTeams)
			{
				m_MoveTeamDict[team.teamId] = team;
			}
		}
        MessageHelper.Broadcast(MessageName.MN_CC_RefreshTeamlist);
	}


    private void OnRecSelectBuff(int iMsgType, MemoryStream kStream)
    {
        CCMoveTeam ccMoveTeam= NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCMoveTeam)) as CCMoveTeam;
        if (ccMoveTeam == null)
        {
            return;
        }
        // Only the buff id and reach time are taken from the reply; a team unknown locally is
        // ignored.
        CCMoveTeam localTeam = findMoveTeamByTeamID(ccMoveTeam.teamId);
        if (localTeam == null)
        {
            return;
        }
        localTeam.buffID = ccMoveTeam.buffID;
        localTeam.reachTime = ccMoveTeam.reachTime;

        int nPlayerID = (int)PlayerData.Instance().GetPlayerID();
        CCPlayer kPlayerInfo = findTeammateByPlayerID(nPlayerID);
        if (kPlayerInfo != null)
        {
            MessageHelper.Broadcast(MessageName.MN_CC_FightTeamUpdate, kPlayerInfo);
        }
    }

    private CCAutoBuyBingli m_kAutoBingliData = null;
    private CCSelfBRecordList m_kBattleRecord = null;

    private void OnRecAutoBingliData(int iMsgType, MemoryStream kStream)
    {
        m_kAutoBingliData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCAutoBuyBingli)) as CCAutoBuyBingli;
        // An initial count of 0 shows the cancel notice before listeners refresh.
        if (m_kAutoBingliData.autoBuyBingliInitCount == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildFlag_Text14);
        }
        MessageHelper.Broadcast(MessageName.MN_CC_AutoBingli_Change);
    }

    private void OnRecBuyAutoBingli(int iMsgType, MemoryStream kStream)
    {
         // Resets the local counts to the requested total with none finished, so
         // GetAutoBingliCount reports the full amount.
         GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
         int _WaitCount = evt.intparam[0];

         m_kAutoBingliData.autoBuyBingliInitCount = _WaitCount;
         m_kAutoBingliData.autoBuyBingliFinishCount = 0;

         SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_GuildFlag_Text15, _WaitCount));
         MessageHelper.Broadcast(MessageName.MN_CC_AutoBingli_Change);
    }

    private void OnRecBattleRecord(int iMsgType, MemoryStream kStream)
    {
        m_kBattleRecord = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCSelfBRecordList)) as CCSelfBRecordList;
        MessageHelper.Broadcast(MessageName.MN_CC_GetFightReport);
    }

    GameEvent kHarassingEvent = null;
    private int m_nHarassingCity = 0;
    /// <summary>
    /// Opens the harassing UI with the city stored by OnReqHarassing and the count in the first
    /// int; if the UI is already open it is not opened again.
    /// </summary>
    private void OnRecHarassingQuery(int iMsgType, MemoryStream kStream)
    {
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        if (evt != null && evt.intparam != null && evt.intparam.Count > 0)
        {
            int nCount = evt.intparam[0];
            if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_CupCountry_Harassing))
            {
                return;
            }

			GameObject kClone = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CupCountry_Harassing);
            UICupCountryHarassing script = kClone.GetComponent<UICupCountryHarassing>();
            script.SetData(m_nHarassingCity, nCount);
        }
    }

    private void OnRecNewHarassingList(int iMsgType, MemoryStream kStream)
    {
        // Pushed raoxi entries are added unless Contains already finds the same entry, and the new
        // entry is broadcast in every case.
        if (GetMyFactionState() == ECCMyFactionState.E_CC_MFS_DEAD || GetMyFactionState() == ECCMyFactionState.E_CC_MFS_JOINSZ) { return; }
        CCRaoxiInfo raoxiInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCRaoxiInfo)) as CCRaoxiInfo;
        if (m_kListRaoxi == null)
        {
            m_kListRaoxi = new List<CCRaoxiInfo>();
        }
        if (!m_kListRaoxi.Contains(raoxiInfo))
        {
            m_kListRaoxi.Add(raoxiInfo);
        }

        MessageHelper.Broadcast(MessageName.MN_CC_GetNewHarassingTeam, raoxiInfo);
    }

    private void OnRecHarassingEvent(int iMsgType, MemoryStream kStream)
    {
        // The message is kept for GetHarassingEvent. A first int of 0 closes the event UI if it is
        // open and is ignored otherwise; other values update the open UI or ask for it to be
        // shown.
        kHarassingEvent = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        if (kHarassingEvent != null && kHarassingEvent.intparam != null && kHarassingEvent.intparam.Count > 0)
        {
            List<int> kList = new List<int>();
            for (int i = 0; i < kHarassingEvent.intparam.Count; i++)
            {
                kList.Add(kHarassingEvent.intparam[i]);
            }
            if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_CupCountry_Event))
            {
                if (kList[0] == 0)
                {
                    Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CupCountry_Event);
                }
                else
                {
                    MessageHelper.Broadcast(MessageName.MN_CC_UpdateHarassingEvent, kList);
                }
            }
            else
            {
                if (kList[0] == 0)
                {
                    return;
                }
                MessageHelper.Broadcast(MessageName.MN_CC_ShowHarassingEvent, kList);
            }
        }
    }

    private void OnRecCupCountryReward(int iMsgType, MemoryStream kStream)
    { 
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        if (evt != null && evt.intparam != null && evt.intparam.Count > 2)
        {
            // Codes 1003 and 1004 are handled the same way; other codes are ignored.
            if (evt.intparam[0] == 1003)
            {
                int nParam = evt.intparam[2];
                SYSInfoSystem.Instance().AddNotice(evt.intparam[0], evt.intparam[1], 27, nParam);
            }
            else if(evt.intparam[0] == 1004)
            {
                int nParam = evt.intparam[2];
                SYSInfoSystem.Instance().AddNotice(evt.intparam[0], evt.intparam[1], 27, nParam);
            }
        }
    }

    private void OnRecCityInfo(int iMsgType, MemoryStream kStream)
    {
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        // City details are broadcast when the first int is a non-zero city id.
        if (evt != null && evt.intparam != null && evt.intparam.Count > 1 && evt.intparam[0] != 0)
        {
            MessageHelper.Broadcast(MessageName.MN_CC_CityBuff, evt);
        }

        // With at least three uints, the city's chengfang, pending chengfang and next attack time
        // are written into the stored city, and updateCity re-broadcasts it. Its faction is the
        // same, so the graph is not rebuilt.
        if (evt != null && evt.intparam != null && evt.intparam.Count > 1 && evt.intparam[0] != 0 && evt.uintparam != null && evt.uintparam.Count >= 3)
        {
            CCCity city = Singleton<SYSCupCountrySystem>.Instance().findCityByCityID(evt.intparam[0]);
            city.chengfang = (int)evt.uintparam[0];
            city.chengfangPend = (int)evt.uintparam[1];
            city.nextAttckTime = (int)evt.uintparam[2];

			updateCity(city);
        }
    }

    private void OnRecCupCountryEnterBuzhen(int iMsgType, MemoryStream kStream)
    {
        m_kCupCountryPVPInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCPvPInfo)) as SCPvPInfo;
        // The formation scene is entered only when it is not already open, with the card ids of
        // the listed warriors as the blue side.
        if (!Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Buzhen_New))
        {
            List<int> kList = new List<int>();
            for (int i = 0; i < m_kCupCountryPVPInfo.kWarriorInfo.Count; i++)
            {
                kList.Add(m_kCupCountryPVPInfo.kWarriorInfo[i].csvcardid);
            }
            Singleton<SYSBuzhen>.Instance().EnterBuzhenScene((EBattleType)m_kCupCountryPVPInfo.battleType, 0, true, true, false);
            Singleton<SYSBuzhen>.Instance().SetBuzhenDataHead(ESide.SIDE_Blue, m_kCupCountryPVPInfo.strName, kList);
            MessageHelper.Broadcast(MessageName.MN_CC_CupCountryHideUI, false);
        }
    }
    
    private void OnRecCupCountryNotice(int iMsgType, MemoryStream kStream)
    {
        if (GetMyFactionState() == ECCMyFactionState.E_CC_MFS_DEAD || GetMyFactionState() == ECCMyFactionState.E_CC_MFS_JOINSZ) { return; }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        if (evt != null && evt.intparam != null && evt.intparam.Count > 0)
        {
            int nCityId = evt.intparam[0];
            CSVCupCountryCitys.Item _cityItem = CSVCupCountryCitys.Instance().GetItem(nCityId);
            if (_cityItem == null)
            {
                return;
            }
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountry_Harassing20, _cityItem.strName));
        }
    }

    private void OnRecGoNow(int iMsgType, MemoryStream kStream)
    {
		if (!m_initOver) { return; }
        GameEvent evt = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        // Needs the team id and the new go and reach times; unknown teams are ignored.
        if (evt != null && evt.intparam != null && evt.intparam.Count >= 3)
        {
            int nTeamId = evt.intparam[0];
            CCMoveTeam _team = findMoveTeamByTeamID(nTeamId);
            if (_team != null)
            {
                _team.goTime = (uint)evt.intparam[1];
                _team.reachTime = (uint)evt.intparam[2];
                MessageHelper.Broadcast(MessageName.MN_CC_TEAMGONOW, nTeamId);
            }
        }
    }

    private void OnRecCountryInfo(int iMsgType, MemoryStream kStream)
    {
        m_kCCFactionInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCFactionInfo)) as CCFactionInfo;
        MessageHelper.Broadcast(MessageName.MN_CC_SYNC_FACTION_INFO);
    }

    //每日事件
    private void OnRecDailyEventsMessage(int iMsgType, MemoryStream kStream)
    {
        m_kCCDailyEventMessage = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCDailyEventMessage)) as CCDailyEventMessage;
        MessageHelper.Broadcast(MessageName.MN_CC_DailyEventMessage);
    }

    private void _initCitysDict(CCGroupInfo ccGroupInfo)
    {
        // An empty or missing city list keeps the current dictionary instead of clearing it.
        if (ccGroupInfo.citys == null || ccGroupInfo.citys.Count == 0)
        {
            return;
        }
        List<CCCity> _Citys = ccGroupInfo.citys;
        int len = _Citys.Count;
        m_CitysDict.Clear();
        for (int i = 0; i < len; ++i)
        {
            CCCity _city = _Citys[i];
            // City ids in a snapshot must be unique because Add throws on a repeated key.
            m_CitysDict.Add(_city.csvID, _city);
        }
    }

    private void _initMyInfo(CCGroupInfo ccGroupInfo)
    {
        if (ccGroupInfo.selfInfo == null)
        {
            return;
        }
        m_MyInfo = ccGroupInfo.selfInfo;
    }

    private void _initMoveTeamList(CCGroupInfo ccGroupInfo)
    {
        // Always cleared, so teams missing from the snapshot are dropped even when it has no team
        // list.
        m_MoveTeamDict.Clear();
        if (ccGroupInfo.teams != null)
        {
            List<CCMoveTeam> ccMoveTeams = ccGroupInfo.teams;
            foreach (CCMoveTeam team in ccMoveTeams)
            {
                // Team ids in a snapshot must be unique because Add throws on a repeated key.
                m_MoveTeamDict.Add(team.teamId, team);
            }
        }
    }

    /// <summary>
    /// A stored route between two cities. key holds the two city ids smaller-first, and pathList
    /// holds the points from the smaller city to the larger one.
    /// </summary>
    public class CCMoveTeamPath
    {
        public int[] key = null;

        public List<UnityEngine.Vector3> pathList = null;

        public CCMoveTeamPath(int[] keyIn, List<Vector3> pathListIn)
        {
            key = keyIn;
            pathList = pathListIn;
        }

    }

    #region MoveTeamPath 服务器配置与前段的地图点的坐标初始化

	/// <summary>
	/// Builds one smaller-to-larger point list per city pair from the paths table. A row written
	/// larger-to-smaller has its points reversed so that all stored paths share one direction.
	/// </summary>
	private void _initPathDot()
	{
		m_MoveTeamPathList.Clear();

        foreach (var item in CSVCupCountryPaths.Instance().m_kItems.Values)
        {
            bool reverse = false;
            int fromCity = item.nFromCity;
            int tarCity = item.nTarCity;
            if (fromCity > tarCity)
            {
                reverse = true;
                fromCity = item.nTarCity;
                tarCity = item.nFromCity;
            }
            int[] tempKey = new int[2] { fromCity, tarCity };
            List<Vector3> tempPathDot = new List<Vector3>();

            tempPathDot = getPathDotList(item);

            if (reverse)
            {
                tempPathDot.Reverse();
            }

            // A second row for the same pair is logged and skipped, so the first row read wins.
            if (!containsInPathDotDict(tempKey))
            {
                CCMoveTeamPath cellPath = new CCMoveTeamPath(tempKey, tempPathDot);
                m_MoveTeamPathList.Add(cellPath);
            }
            else
            {
                Debug.LogError("CSVCupCountryPaths中有" + tempKey[0] + tempKey[1] + "相同路径，请检查.");
            }
        }
	}

    //路是对称的，如果第一个人是从大ID的城市走向小ID的城市(和（小-大）比较)
    //那么路径点就应该反过来，之后如果第二个人是从小ID走向大ID(和正常的计算方向相同)
    public bool containsInPathDotDict(int[] cityIDs)
    {
        // Linear scan for an exact smaller-first key, also used while building the list to detect
        // repeated pairs.
        foreach (var item in m_MoveTeamPathList)
        {
            if (item.key[0] == cityIDs[0] && item.key[1] == cityIDs[1])
            {
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// Reads the strPath1 to strPath25 columns in order and stops at the first "NULL", so a route
	/// has between 0 and 25 points and columns after a "NULL" are never read.
	/// </summary>
	private List<Vector3> getPathDotList(CSVCupCountryPaths.Item _item)
	{
		List<Vector3> cellPathDotList = new List<Vector3>();

		if (!_item.strPath1.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath1));
		}
		else
		{
			return cellPathDotList;
		}

		if (!_item.strPath2.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath2));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath3.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath3));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath4.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath4));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath5.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath5));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath6.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath6));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath7.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath7));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath8.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath8));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath9.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath9));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath10.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath10));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath11.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath11));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath12.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath12));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath13.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath13));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath14.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath14));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath15.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath15));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath16.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath16));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath17.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath17));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath18.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath18));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath19.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath19));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath20.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath20));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath21.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath21));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath22.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath22));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath23.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath23));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath24.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath24));
		}
		else
		{
			return cellPathDotList;
		}
		if (!_item.strPath25.Equals("NULL"))
		{
			cellPathDotList.Add(getVector3(_item.strPath25));
		}
		else
		{
			return cellPathDotList;
		}

		return cellPathDotList;
	}
	#endregion

    /// <summary>
    /// Parses "x|y|z" into a vector, for example "1.5|0|-2" becomes (1.5, 0, -2). A wrong part
    /// count or a part that does not parse is logged and gives Vector3.zero.
    /// </summary>
    public Vector3 getVector3(string strPath)
    {
        Vector3 target = Vector3.zero;
        string[] xyz = strPath.Split('|');
        if (xyz.Length == 3)
        {
            float a;
            float b;
            float c;
            // Parsed with the invariant culture, so the decimal separator is always '.' whatever
            // the device locale.
            if (float.TryParse(xyz[0], NumberStyles.Float, CultureInfo.InvariantCulture, out a) && float.TryParse(xyz[1], NumberStyles.Float, CultureInfo.InvariantCulture, out b) && float.TryParse(xyz[2], NumberStyles.Float, CultureInfo.InvariantCulture, out c))
            {
                target = new Vector3(a, b, c);
                return target;
            }
            else
            {
                Debug.LogError("请检查[" + strPath + "]坐标。");
                return target;
            }
        }
        else
        {
            Debug.LogError("请检查[" + strPath + "]坐标。");
            return target;
        }
    }

    private CCGuildFlags m_kGuildFlags = null;
    public sanguoprotocol.CCGuildFlags GetGuildFlags()
    {
        return m_kGuildFlags;
    }

    #region 山贼派系简略信息列表
    public void SendShanZeiFactionInfoQuery()
    {
        GameEvent kGameEvent = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_SHANZEI_FACTION_INFO);
    }

    private CCFactionSamepleInfoList kCCFactionSamepleInfoList = null;
    /// <summary>
    /// Stores the shanzei faction summary list for GetCCFactionSamepleInfoList and tells listeners
    /// it changed.
    /// </summary>
    private void OnRecShanZeiFactionInfo(int iMsgType, MemoryStream kStream)
    {
        kCCFactionSamepleInfoList = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(CCFactionSamepleInfoList)) as CCFactionSamepleInfoList;
        MessageHelper.Broadcast(MessageName.MN_CC_ShanZeiFactionInfo);
    }

    public CCFactionSamepleInfoList GetCCFactionSamepleInfoList()
    {
        return kCCFactionSamepleInfoList;
    }

    public void SendShanZeiJoinBook(int nFaction)
    {
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(nFaction);
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CC_SHANZEI_JOIN_BOOK);
    }

    #endregion

    #region CommonTips
    /// <summary>
    /// Loads the reward tip prefab and shows it with the three amounts. If the prefab has no tip
    /// component, the object is destroyed instead of being left hidden.
    /// </summary>
    private void ShowCCCommonGetRewardTip(int res1, int res2, int res3)
    {
        GameObject _go = ResourceMgr.LoadUIResources("UI/UI_CupCountry_Tip");
        // Kept inactive until SetData has run, so the tip never appears with empty amounts.
        _go.SetActive(false);
        UICupCountryPayTip _script = _go.GetComponent<UICupCountryPayTip>();
        if (_script != null)
        {
			_script.SetData(res1,res2,res3);
            _go.SetActive(true);
        }
        else
        {
            UnityEngine.Object.Destroy(_go);
        }
    }
    #endregion
}
