/*
 * Holds the client's view of game servers, fills it from server-list payloads and picks the
 * endpoint to connect to. UpdateServerInfo reads a payload in one of two formats, fills the LAN or
 * WAN group lists and the id-keyed name and state maps, and pushes the URLs it finds into
 * SdkInterface data. UpdateSelectConnectInfo and GetNewConnectList then read those group lists to
 * choose a CMM endpoint (IP, port) by lowest state, so server info should be loaded before either
 * is called. ConnectServer re-resolves the selection before it connects. A separate coroutine
 * downloads per-server character details into a map whose changes are signalled by an incrementing
 * counter.
 */
using System.Collections.Generic;
using System.Collections;
using System.Text;
using LitJson;
using UnityEngine;
using System;

using Pixysoft.Json;
public class SYSServerSystem
{
	/// <summary>
	/// Lazily created shared instance; Instance() builds it and runs Init exactly once, on the
	/// first call.
	/// </summary>
	static SYSServerSystem ms_kInstance = null;
    /// <summary>
    /// Starts at 0 because Init does not load it; only SetRealServerID changes it.
    /// </summary>
    int m_iRealServerID;
    /// <summary>
    /// Turned on by either parser once a LAN payload yields a nonzero game server ID; nothing in
    /// this class turns it back off, ClearServerList included.
    /// </summary>
    public bool BeConnectLan = false;

    /// <summary>
    /// Constructing directly skips Init, leaving DefaultServerId null and both default connects and
    /// the selection with unset fields; use Instance() to get a ready object.
    /// </summary>
    public SYSServerSystem()
    {
    }

    public static SYSServerSystem Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new SYSServerSystem();
            ms_kInstance.Init();
        }

        return ms_kInstance;
    }

    /// <summary>
    /// This is the selected connect's game server ID, which can differ from the real server ID kept
    /// in m_iRealServerID.
    /// </summary>
    public int GetEntryServerID()
    {
        return GetSelectConnectInfo().m_iGameServerID;
    }

    public int GetRealServerID()
    {
        return this.m_iRealServerID; 
    }
    /// <summary>
    /// Writes to config and logs only when the value changes, so repeating the same ID has no
    /// effect.
    /// </summary>
    public void SetRealServerID(int iServerID)
    {
        if (this.m_iRealServerID != iServerID)
        {
            Debug.Log("Set real server ID:" + iServerID);
            Singleton<ConfigSystem>.Instance().SetInt(ConfigSystem.ConfigType.Account_RealServerID, iServerID);
            m_iRealServerID = iServerID;
        }
    }

    /// <summary>
    /// Empty after Init; either parser overwrites it when its payload carries a default ID, even
    /// with an empty string.
    /// </summary>
    public string DefaultServerId
    { get; private set; }

    /// <summary>
    /// Filled by the parsers: index 0 of GetGroupInfo maps here, index 1 to the WAN list below;
    /// each parse clears the list first.
    /// </summary>
    public List<ServerGroupInfo>    m_LANServerGroupInfo = new List<ServerGroupInfo>();
    public List<ServerGroupInfo>    m_WANServerGroupInfo = new List<ServerGroupInfo>();
    /// <summary>
    /// Rebuilt by GetNewConnectList; SetSelectConnectInfo indexes into it.
    /// </summary>
    public List<ConnectInfo>        m_ConnectList = new List<ConnectInfo>();
    ConnectInfo      m_kDefaultLANConnect = new ConnectInfo();
    ConnectInfo      m_kDefaultWANConnect = new ConnectInfo();
    /// <summary>
    /// Current connection target; restored from config in Init, repointed by
    /// UpdateSelectConnectInfo and the SetSelectConnectInfo overloads.
    /// </summary>
    ConnectInfo      m_kSelectConnect = new ConnectInfo();
    /// <summary>
    /// Both maps are keyed by the server ID as a string and keep the first value seen for a key
    /// until ClearServerList empties them.
    /// </summary>
    Dictionary<string, string>  m_dServerName = new Dictionary<string, string>();
    Dictionary<string, int>     m_dServerState = new Dictionary<string, int>();
    /// <summary>
    /// Implicit numbering gives BAD 2 and MANTAINANCE 3; lower values rank better, matching the
    /// minimum-state picks in UpdateSelectConnectInfo and GetNewConnectList.
    /// </summary>
    enum EServerState
    {
        SERVER_STATE_GOOD = 0,
        SERVER_STATE_NORMAL = 1,
        SERVER_STATE_BAD,
        SERVER_STATE_MANTAINANCE,
    }

    /// <summary>
    /// The LAN default is fixed here while the WAN default comes from SDK data; the selection is
    /// restored from saved config when a saved game server ID exists, otherwise it becomes the WAN
    /// default.
    /// </summary>
    public void Init()
    {
        DefaultServerId = string.Empty;

        m_kDefaultLANConnect.m_iGameServerID = 10000321;
        m_kDefaultLANConnect.m_strIP = "192.168.0.47";
        m_kDefaultLANConnect.m_iPort = 9016;
        m_kDefaultLANConnect.m_strConnectName = "LAN321";
        m_kDefaultLANConnect.m_iType = 0;

        m_kDefaultWANConnect.m_iGameServerID = Singleton<SdkInterface>.Instance().Data.WanGameServerDefaultId;
        m_kDefaultWANConnect.m_strIP = Singleton<SdkInterface>.Instance().Data.WanGameServerDefaultIp;
        m_kDefaultWANConnect.m_iPort = Singleton<SdkInterface>.Instance().Data.WanGameServerDefaultPort;
        m_kDefaultWANConnect.m_strConnectName = "WAN";
        m_kDefaultWANConnect.m_iType = 1;

        int connectid = Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Account_GameServerID);
        // Zero or a negative value counts as no saved selection.
        if (connectid > 0)
        {
            m_kSelectConnect.m_iGameServerID = connectid;
            m_kSelectConnect.m_strIP = Singleton<ConfigSystem>.Instance().GetString(ConfigSystem.ConfigType.Account_IP);
            m_kSelectConnect.m_iPort = Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Account_port);
            m_kSelectConnect.m_strConnectName = Singleton<ConfigSystem>.Instance().GetString(ConfigSystem.ConfigType.Account_ConnectName);
            m_kSelectConnect.m_iType = Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Account_ConnectType);
        }
        else
            m_kSelectConnect = m_kDefaultWANConnect;
        
    }

    /// <summary>
    /// Type 0 maps to LAN and 1 to WAN; any other value gives null, which callers must check before
    /// use.
    /// </summary>
    List<ServerGroupInfo> GetGroupInfo(int iType)
    {
        if (iType == 0)
        {
            return m_LANServerGroupInfo;
        }
        else if (iType == 1)
        {
            return m_WANServerGroupInfo;
        }

        return null;
    }

    /// <summary>
    /// A payload counts as the new JSON format only when both marker substrings appear; for
    /// example, text containing "ServerGroupList" but not "ServerNames" goes to the old
    /// "||"-delimited parser.
    /// </summary>
    public void UpdateServerInfo(string strInfo, ServerGroupType Type)
    {
        bool match = strInfo.IndexOf("ServerGroupList") != -1 && strInfo.IndexOf("ServerNames") != -1;
        if (match)
        {
            UpdateServerInfoByNewWay(strInfo, Type);
        }
        else
        {
            UpdateServerInfoByOldWay(strInfo, Type);
        }
    }

    /// <summary>
    /// Parses the new format: an object with a ServerGroupList.Array of groups plus optional keyed
    /// sections for names, CDN URLs, default ID, states and several URLs.
    /// </summary>
    public void UpdateServerInfoByNewWay(string strInfo, ServerGroupType Type)
    {
        // Only this format is run through hex-to-Unicode conversion before parsing; the old-format
        // parser reads its text as is.
        strInfo = Utility.HexNumber2Unicode(strInfo);
        int iType = (int)Type;
        Debug.Log(string.Format("{0}, Server List Get Start XXX! ! {1}", Type, strInfo));
        List<ServerGroupInfo> Info = GetGroupInfo(iType);
        if (Info == null)
        {
            return;
        }
        // The list is cleared before parsing, so any early return below leaves it empty rather
        // than holding the previous list.
        Info.Clear();

        CommonJsonModel model = new CommonJsonModel(strInfo);
        
        CommonJsonModel groupModel = model.GetModel("ServerGroupList");
        CommonJsonModel arrayModel = groupModel.GetCollection("Array");
        if (arrayModel == null)
        {
            return;
        }

        List<CommonJsonModel> serverGroups = arrayModel.GetCollection();
        int iServerNum = serverGroups.Count;
        // An empty group array returns here, before names, URLs, default ID and states are read,
        // so those sections are skipped too.
        if (iServerNum <= 0)
        {
            return;
        }

        for (int i = 0; i < iServerNum; i++)
        {
            ServerGroupInfo kInfo = new ServerGroupInfo();
            CommonJsonModel kMode = serverGroups[i];
            string iGroupID = kMode.GetValue("GroupID");
            // Convert.ToInt32 turns a missing (null) value into 0 and throws FormatException on
            // non-numeric text, which aborts the whole parse.
            kInfo.m_iGroupID = Convert.ToInt32(iGroupID);

            CommonJsonModel gameServerModel = kMode.GetCollection("GameServer");
            if (gameServerModel != null)
            {
                List<CommonJsonModel> serverModels = gameServerModel.GetCollection();
                for (int j = 0; j < serverModels.Count; ++j)
                {
                    string idValue = serverModels[j].GetValue("ID");
                    CGameServerInfo kGameInfo = new CGameServerInfo();
                    kGameInfo.m_iServerID = Convert.ToInt32(idValue);
                    // An ID of 0, including a missing ID, is dropped so it can never match a
                    // selection.
                    if (kGameInfo.m_iServerID == 0)
                    {
                        continue;
                    }

                    kInfo.m_kGameServerInfo.Add(kGameInfo);
                    // A LAN payload with at least one usable game server marks the client as
                    // LAN-connected.
                    if (!BeConnectLan && Type == ServerGroupType.SGT_LAN)
                    {
                        BeConnectLan = true;
                    }
                }
            }

            // Each CMM entry is an endpoint shared by the group's game servers; a missing Port or
            // State becomes 0, and state 0 ranks best when an endpoint is picked later.
            CommonJsonModel CMMServerModel = kMode.GetCollection("CMMServer");
            if (CMMServerModel != null)
            {
                List<CommonJsonModel> serverModels = CMMServerModel.GetCollection();
                for (int j = 0; j < serverModels.Count; ++j)
                {
                    string ip = serverModels[j].GetValue("IP");
                    string port = serverModels[j].GetValue("Port");
                    string state = serverModels[j].GetValue("State");
                    CCMMServerInfo kInfo2 = new CCMMServerInfo();
                    kInfo2.m_strIP = ip;
                    kInfo2.m_iPort = Convert.ToInt32(port);
                    kInfo2.m_iState = Convert.ToInt32(state);
                    kInfo.m_kCMMServerInfo.Add(kInfo2);
                }
            }
            // The group is added even when it ended up with no game servers or no endpoints.
            Info.Add(kInfo);
        }

        // serveName
        groupModel = model.GetModel("ServerNames");
        // isNewWay true tells the helper that this object is itself the id-to-name map.
        if (groupModel != null)
        {
            Debug.Log(string.Format("{0}, {1}", Type, groupModel.Rawjson));
            _updateServerName(groupModel.Rawjson, true);
        }

        // CDN url
        groupModel = model.GetModel("ResourceUrlList");
        // CDN URLs are taken only from WAN payloads; every value under the section is collected,
        // in the order GetKeys returns, and replaces the SDK URL list.
        if (groupModel != null && Type == ServerGroupType.SGT_WAN)
        {
            Debug.Log(string.Format("{0}, {1}", Type, groupModel.Rawjson));
            List<string> urlStrList = new List<string>();
            foreach (string key in groupModel.GetKeys())
            {
                urlStrList.Add(groupModel.GetValue(key));
            }

            Singleton<SdkInterface>.Instance().Data.ResetUrlInfo(urlStrList, string.Empty);
        }

        // default Server Id
        string str = model.GetValue("DefaultServerId");
        // A null value means the key is absent; an empty string is still assigned.
        if (str != null)
        {
            Debug.Log(string.Format("{0}, {1}", Type, str));
            DefaultServerId = str;
        }

        // serveState
        groupModel = model.GetModel("ServerStates");
        if (groupModel != null)
        {
            Debug.Log(string.Format("{0}, {1}", Type, groupModel.Rawjson));
            _upDateServerState(groupModel.Rawjson, true);
        }

        // battle url
        str = model.GetValue("BattleRecordUrl");
        if (str != null)
        {
            Debug.Log(string.Format("{0}, {1}", Type, str));
            // An empty value is logged but keeps the previously stored URL; the same rule applies
            // to the URLs below.
            if (str != string.Empty)
            {
                Singleton<SdkInterface>.Instance().Data.BattleRecordUrl = str;
            }
        }

        // cup url
        str = model.GetValue("CupTeamUrl");
        if (str != null)
        {
            Debug.Log(string.Format("{0}, {1}", Type, str));
            if (str != string.Empty)
            {
                Singleton<SdkInterface>.Instance().Data.CupTeamUrl = str;
            }
        }

        // announcement
        str = model.GetValue("AnnouncementUrl");
        if (str != null)
        {
            Debug.Log("Json AnnouncementUrl = " + string.Format("{0}, {1}", Type, str));
            if (str != string.Empty)
            {
                // The last '/' segment is swapped for the announcement file name: with
                // "a/b/c.txt", segment "c.txt" becomes GetAnnFileName(false) for the local URL and
                // GetAnnFileName(true) for the global one. string.Replace swaps every occurrence
                // of that text, not only the trailing one.
                string[] strs = str.Split('/');
                string tocalUrl = str;
                if (strs.Length - 1 >= 0)
                {
                    tocalUrl = str.Replace(strs[strs.Length - 1], Singleton<SdkInterface>.Instance().Data.GetAnnFileName(false));
                }
                 
                Singleton<SdkInterface>.Instance().Data.AnnouncementUrl = tocalUrl;
                Singleton<SdkInterface>.Instance().Data.GlobalAnnouncementUrl = str.Replace(strs[strs.Length - 1], Singleton<SdkInterface>.Instance().Data.GetAnnFileName(true));
            }

            // When LAN-connected and no global announcement URL has been set, a fixed fallback URL
            // is used.
            if (Instance().BeConnectLan && string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.GlobalAnnouncementUrl))
            {
                Singleton<SdkInterface>.Instance().Data.GlobalAnnouncementUrl = "http://adr.announce.example/GameAnn/a8_cn/pre_-1_ann.txt";
            }

            // installation download url
            str = model.GetValue("InstallationDownloadUrl");
            // Sitting inside the AnnouncementUrl block, this value is read only when the payload
            // also has an AnnouncementUrl key.
            if (str != null)
            {
                Debug.Log(string.Format("{0}, {1}", Type, str));
                if (str != string.Empty)
                {
                    Singleton<SdkInterface>.Instance().Data.InstallationDownloadUrl = str;
                }
            }
        }
    }

    /// <summary>
    /// Parses the old format: segments split on "||" in fixed positions, namely 0 group JSON, 1
    /// names, 2 CDN URL, 3 default ID, 4 states, 5 battle record URL, 6 cup URL, 7 announcement URL
    /// and 8 installation URL. Missing trailing segments are skipped; "A||B" gives only groups and
    /// names.
    /// </summary>
    public void UpdateServerInfoByOldWay(string strInfo, ServerGroupType Type)
    {
        int iType = (int)Type;
        Debug.Log(string.Format("{0}, Server List Get Start XXX! ! {1}", Type, strInfo));
        List<ServerGroupInfo> Info = GetGroupInfo(iType);
        if (Info == null)
        {
            return;
        }
        Info.Clear();

        // StringSplitOptions.None keeps empty segments so positions stay fixed: "A||||X" yields
        // ["A", "", "X"], putting X in the CDN slot.
        string[] strArray = strInfo.Split(new[] { "||" }, StringSplitOptions.None);      
        
        // Here the group array sits directly under the root's "Array" key, with no ServerGroupList
        // wrapper.
        CommonJsonModel model = new CommonJsonModel(strArray[0]);
        CommonJsonModel arrayModel = model.GetCollection("Array");
        if (arrayModel == null)
        {
            return;
        }

        List<CommonJsonModel> serverGroups = arrayModel.GetCollection();
        int iServerNum = serverGroups.Count;
        if (iServerNum <= 0)
        {
            return;
        }
    
        for (int i = 0; i < iServerNum; i++)
        {
            ServerGroupInfo kInfo = new ServerGroupInfo();
            CommonJsonModel kMode = serverGroups[i];
            string iGroupID = kMode.GetValue("GroupID");
            kInfo.m_iGroupID = Convert.ToInt32(iGroupID);

            CommonJsonModel gameServerModel = kMode.GetCollection("GameServer");
            if (gameServerModel != null)
            {
                List<CommonJsonModel> serverModels = gameServerModel.GetCollection();
                for (int j = 0; j < serverModels.Count; ++j)
                {
                    string idValue = serverModels[j].GetValue("ID");
                    CGameServerInfo kGameInfo = new CGameServerInfo();
                    kGameInfo.m_iServerID = Convert.ToInt32(idValue);
                    if (kGameInfo.m_iServerID == 0)
                    {
                        continue;
                    }

                    kInfo.m_kGameServerInfo.Add(kGameInfo);
                    if (!BeConnectLan && Type == ServerGroupType.SGT_LAN)
                    {
                        BeConnectLan = true;
                    }
                }
            }

            CommonJsonModel CMMServerModel = kMode.GetCollection("CMMServer");
            if (CMMServerModel != null)
            {
                List<CommonJsonModel> serverModels = CMMServerModel.GetCollection();
                for (int j =0; j < serverModels.Count; ++j)
                {
                    string ip = serverModels[j].GetValue("IP");
                    string port = serverModels[j].GetValue("Port");
                    string state = serverModels[j].GetValue("State");
                    CCMMServerInfo kInfo2 = new CCMMServerInfo();
                    kInfo2.m_strIP =  ip;
                    kInfo2.m_iPort = Convert.ToInt32(port);
                    kInfo2.m_iState = Convert.ToInt32(state);
                    kInfo.m_kCMMServerInfo.Add(kInfo2);
                }
            }
            Info.Add(kInfo);
        }

        // serveName
        if (strArray.Length > 1)
        {
            Debug.Log(string.Format("{0}, {1}", Type, strArray[1]));
            // Old-format names are nested under a "server" key, which the helper unwraps when
            // isNewWay is false.
            _updateServerName(strArray[1]);
        }

        // CDN url
        if (strArray.Length > 2 && Type == ServerGroupType.SGT_WAN)
        {
            // A single CDN URL from segment 2 replaces the SDK URL list, again only for WAN.
            Debug.Log(string.Format("{0}, {1}", Type, strArray[2]));
            List<string> urlStrList = new List<string>();
            urlStrList.Add(strArray[2]);
            Singleton<SdkInterface>.Instance().Data.ResetUrlInfo(urlStrList, string.Empty);
        }

        // default Server Id
        if (strArray.Length > 3)
        {
            Debug.Log(string.Format("{0}, {1}", Type, strArray[3]));
            // Assigned even when the segment is empty, unlike the URL segments, which skip empty
            // text.
            DefaultServerId = strArray[3];
        }

        // serveState
        if (strArray.Length > 4)
        {
            Debug.Log(string.Format("{0}, {1}", Type, strArray[4]));
            // Old-format states are nested under a "serverstate" key.
            _upDateServerState(strArray[4]);
        }

        if (strArray.Length > 5)
        {
            Debug.Log(string.Format("{0}, {1}", Type, strArray[5]));
            if (strArray[5] != string.Empty)
            {
                Singleton<SdkInterface>.Instance().Data.BattleRecordUrl = strArray[5];
            }
        }

        if (strArray.Length > 6)
        {
            Debug.Log(string.Format("{0}, {1}", Type, strArray[6]));
            if (strArray[6] != string.Empty)
            {
                Singleton<SdkInterface>.Instance().Data.CupTeamUrl = strArray[6];
            }
        }

        if (strArray.Length > 7)
        {
            Debug.Log(string.Format("{0}, {1}", Type, strArray[7]));
            if (strArray[7] != string.Empty)
            {
                // Stored verbatim: unlike the new format, no file-name swap happens and no global
                // announcement URL is set.
                Singleton<SdkInterface>.Instance().Data.AnnouncementUrl = strArray[7];
            }
        }

        if (strArray.Length > 8)
        {
            Debug.Log(string.Format("{0}, {1}", Type, strArray[8]));
            if (strArray[8] != string.Empty)
            {
                Singleton<SdkInterface>.Instance().Data.InstallationDownloadUrl = strArray[8];
            }
        }
    }

    /// <summary>
    /// Adds states to m_dServerState; keys already present keep their first value. A value that
    /// fails int.TryParse is stored as 0, because TryParse overwrites the -1 on failure. For
    /// example, {"101":"2","102":"x"} gives 101 → 2 and 102 → 0.
    /// </summary>
    void _upDateServerState(string strServerState, bool isNewWay = false)
    {
        if (strServerState == null)
        {
            return;
        }

        CommonJsonModel serverList;
        if (isNewWay)
        {
            serverList = new CommonJsonModel(strServerState);            
        }
        else
        {
            CommonJsonModel stateList = new CommonJsonModel(strServerState);
            serverList = stateList.GetModel("serverstate");            
        }
        if (serverList == null)
        {
            return;
        }

        foreach (string key in serverList.GetKeys())
        {
            if (!m_dServerState.ContainsKey(key))
            {
                int iState = -1;
                int.TryParse(serverList.GetValue(key), out iState);
                m_dServerState.Add(key, iState);
            }
        }
    }

    /// <summary>
    /// Adds id-to-name pairs to m_dServerName; a name already stored for a key is kept, so a later
    /// payload cannot rename a server until ClearServerList runs.
    /// </summary>
    void _updateServerName(string strName, bool isNewWay = false)
    {
        if (strName == null)
        {
            return;
        }
        CommonJsonModel serverList;
        if (isNewWay)
        {
            serverList = new CommonJsonModel(strName);
        }
        else
        {
            CommonJsonModel stateList = new CommonJsonModel(strName);
            serverList = stateList.GetModel("server");            
        }
        if (serverList == null)
        {
            return;
        }

        foreach (string key in serverList.GetKeys())
        {
            if (!m_dServerName.ContainsKey(key))
            {
                m_dServerName.Add(key, serverList.GetValue(key));
            }
        }
    }

    /// <summary>
    /// The ID is looked up by its decimal text; an unknown ID returns an empty string, never null.
    /// </summary>
    public string GetServerNameByID(int sid)
    {
        if (!m_dServerName.ContainsKey(sid.ToString()))
        {
            return string.Empty;
        }

        return m_dServerName[sid.ToString()];
    }

    /// <summary>
    /// Matches the key text exactly, so "0101" does not find "101"; a null sid throws from
    /// Dictionary.ContainsKey.
    /// </summary>
    public string GetServerNameByID(string sid)
    {
        if (!m_dServerName.ContainsKey(sid))
        {
            return string.Empty;
        }

        return m_dServerName[sid.ToString()];
    }

    /// <summary>
    /// Returns the live dictionary, so callers see later additions and clears.
    /// </summary>
    public Dictionary<string, string> GetServerName()
    {
        return m_dServerName;
    }

    /// <summary>
    /// Resets parsed server data only; the selection, the default connects, DefaultServerId,
    /// BeConnectLan and the character details are left as they are.
    /// </summary>
    public void ClearServerList()
    {
        m_dServerName.Clear();
        m_dServerState.Clear();
        m_LANServerGroupInfo.Clear();
        m_WANServerGroupInfo.Clear();
        m_ConnectList.Clear();
    }

    /// <summary>
    /// Returns null rather than an empty map, so callers can tell that no states were loaded yet.
    /// </summary>
    public Dictionary<string, int> GetServerState()
    {
        if (m_dServerState.Count == 0)
        {
            return null;
        }

        return m_dServerState;
    }

    /// <summary>
    /// Finds every group of the selection's type that lists the selected game server ID and takes
    /// that group's CMM endpoint with the lowest state below 10; ties keep the first. Each matching
    /// group restarts at 10, so a later matching group with any qualifying endpoint overrides an
    /// earlier pick. With states [3, 1, 1], the second endpoint wins. If nothing qualifies, the
    /// selection falls back to the default connect of its type.
    /// </summary>
    public ConnectInfo UpdateSelectConnectInfo()
    {
        bool bSelectState = false;
        if (m_kSelectConnect.m_iGameServerID > 0)
        {
            List<ServerGroupInfo> Info = GetGroupInfo(m_kSelectConnect.m_iType);
            for (int i = 0; i < Info.Count; ++i)
            {
                ServerGroupInfo kMode = Info[i];
                bool    bServerState = false;
                for (int j = 0; j < kMode.m_kGameServerInfo.Count; ++j)
                {
                    CGameServerInfo Info2 = kMode.m_kGameServerInfo[j];
                    if (Info2.m_iServerID == m_kSelectConnect.m_iGameServerID)
                    {
                        bServerState = true;
                        break;
                    }
                }

                if (bServerState == false)
                {
                    continue;
                }

                // 10 acts as a ceiling: endpoints with a state of 10 or more are never chosen.
                int iCurState = 10;
                for (int j = 0; j < kMode.m_kCMMServerInfo.Count; ++j)
                {
                    CCMMServerInfo kInfo = kMode.m_kCMMServerInfo[j];
                    if (kInfo.m_iState < iCurState)
                    {
                        iCurState = kInfo.m_iState;
                        m_kSelectConnect.m_strIP = kInfo.m_strIP;
                        m_kSelectConnect.m_iPort = kInfo.m_iPort;
                        bSelectState = true;
                    }
                }
            }
        }


        // Also reached when the group lists are empty, for example before any payload is parsed or
        // after ClearServerList.
        if (bSelectState == false)
        {
            if (m_kSelectConnect.m_iType == 0)
            {
                m_kSelectConnect = m_kDefaultLANConnect;
            }
            else if (m_kSelectConnect.m_iType == 1)
            {
                m_kSelectConnect = m_kDefaultWANConnect;
            }
        }

        return m_kSelectConnect;
    }
    /// <summary>
    /// Returns the stored selection without re-resolving it; ConnectServer calls
    /// UpdateSelectConnectInfo first.
    /// </summary>
    public ConnectInfo GetSelectConnectInfo()
    {
        return m_kSelectConnect;
    }

    /// <summary>
    /// Rebuilds the choice list on each call: index 0 is the WAN default, index 1 the LAN default,
    /// then WAN servers, then LAN servers. Each game server gets its group's lowest-state endpoint
    /// below 10, and a group without such an endpoint contributes nothing. Entries with the default
    /// IDs are skipped so the defaults are not listed twice.
    /// </summary>
    public List<ConnectInfo> GetNewConnectList()
    {
        m_ConnectList.Clear();

        m_ConnectList.Add(m_kDefaultWANConnect);
        m_ConnectList.Add(m_kDefaultLANConnect);
        // wan
        List<ServerGroupInfo> Info = GetGroupInfo(1);
        for (int i = 0; i < Info.Count; ++i)
        {
            ServerGroupInfo kMode = Info[i];
            for (int j = 0; j < kMode.m_kGameServerInfo.Count; ++j)
            {
                CGameServerInfo kGameInfo = kMode.m_kGameServerInfo[j];
                if (kGameInfo.m_iServerID == m_kDefaultWANConnect.m_iGameServerID)
                {
                    continue;
                }

                ConnectInfo kConnectInfo = new ConnectInfo();
                bool bHaveAdd = false;
                int iCurState = 10;
                for (int k = 0; k < kMode.m_kCMMServerInfo.Count; ++k)
                {
                    CCMMServerInfo kInfo = kMode.m_kCMMServerInfo[k];
                    if (kInfo.m_iState < iCurState)
                    {
                        iCurState = kInfo.m_iState;
                        kConnectInfo.m_strIP = kInfo.m_strIP;
                        kConnectInfo.m_iPort = kInfo.m_iPort;
                        kConnectInfo.m_iState = kInfo.m_iState;
                        kConnectInfo.m_iType = 1;
                        // The display name uses the last three digits of the ID: 2001005 % 1000 =
                        // 5 gives "WAN5".
                        kConnectInfo.m_strConnectName = "WAN" + (kGameInfo.m_iServerID % 1000).ToString();
                        kConnectInfo.m_iGameServerID = kGameInfo.m_iServerID;
                        bHaveAdd = true;
                    }
                }
                if (bHaveAdd == true)
                {
                    m_ConnectList.Add(kConnectInfo);
                }
            }
        }

        // lan
            Info = GetGroupInfo(0);
            for (int i = 0; i < Info.Count; ++i)
            {
                ServerGroupInfo kMode = Info[i];
                for (int j = 0; j < kMode.m_kGameServerInfo.Count; ++j)
                {
                    CGameServerInfo kGameInfo = kMode.m_kGameServerInfo[j];
                    // 10000321 % 1000 = 321 would give "LAN321", matching the default's name, but
                    // that ID is skipped here because the default entry already covers it.
                    if (kGameInfo.m_iServerID == m_kDefaultLANConnect.m_iGameServerID)
                    {
                        continue;
                    }

                    ConnectInfo kConnectInfo = new ConnectInfo();
                    bool bHaveAdd = false;
                    int iCurState = 10;
                    for (int k = 0; k < kMode.m_kCMMServerInfo.Count; ++k)
                    {
                        CCMMServerInfo kInfo = kMode.m_kCMMServerInfo[k];
                        if (kInfo.m_iState < iCurState)
                        {
                            iCurState = kInfo.m_iState;
                            kConnectInfo.m_strIP = kInfo.m_strIP;
                            kConnectInfo.m_iPort = kInfo.m_iPort;
                            kConnectInfo.m_iState = kInfo.m_iState;
                            kConnectInfo.m_iType = 0;
                            kConnectInfo.m_strConnectName = "LAN" + (kGameInfo.m_iServerID % 1000).ToString();
                            kConnectInfo.m_iGameServerID = kGameInfo.m_iServerID;
                            bHaveAdd = true;
                        }
                    }
                    if (bHaveAdd == true)
                    {
                        m_ConnectList.Add(kConnectInfo);
                    }
                }
            }

        return m_ConnectList;
    }

    /// <summary>
    /// Index refers to GetNewConnectList's order, built here if empty; an out-of-range index leaves
    /// the selection unchanged.
    /// </summary>
    public void SetSelectConnectInfo(int index)
    {
        if (m_ConnectList.Count == 0)
        {
            GetNewConnectList();
        }

        for (int i = 0; i < m_ConnectList.Count; ++i )
        {
            if (i == index)
            {
                m_kSelectConnect = m_ConnectList[i];
                break;
            }
        }
    }

	/// <summary>
	/// The list is built before the ID is parsed; non-numeric text returns with the selection
	/// unchanged. With no break, the last entry with a matching ID wins.
	/// </summary>
	public void SetSelectConnectInfo(string serverID)
	{
		if (m_ConnectList.Count == 0)
		{
			GetNewConnectList();
		}
        int iId = 0;
        bool success = int.TryParse(serverID, out iId);
        if (success == false)
            return;
        foreach (ConnectInfo connect in m_ConnectList)
        {
            if (connect.m_iGameServerID == iId)
                m_kSelectConnect = connect;
        }
	}
	
	/// <summary>
	/// Re-resolving first means a listed choice may be repointed to a better endpoint, or reset to
	/// the default if its server is no longer in the group lists; the result is whatever
	/// ConnectHost returns.
	/// </summary>
	public bool ConnectServer()
    {
        UpdateSelectConnectInfo();
        ConnectInfo kInfo = GetSelectConnectInfo();
        NetConnector kNetWork = Game.Instance().GetConnector();
        return kNetWork.ConnectHost(kInfo.m_strIP, kInfo.m_iPort);
    }

    /// <summary>
    /// Fire-and-forget: the logout message is sent through the game's sender and nothing here waits
    /// for a reply or changes local state.
    /// </summary>
    public void LoginOutServer()
    {
        sanguoprotocol.CSLogout kInfo = new sanguoprotocol.CSLogout();
        kInfo.prototype = (int)ProtocolType.CS_LOGOUT;
        kInfo.sizetooshort = 123456789;
        Game.Instance().GetNetMsgSender().Send(kInfo, ProtocolType.CS_LOGOUT);
    }
    
	////////////////////////////////////char detail info

    public class ServerCharDetail
    {
        /// <summary>
        /// Server ID text from column 1 of a response row; it is also the map key.
        /// </summary>
        public string ServerId;
        public string CharName;
        /// <summary>
        /// After a download this is always a positive integer; rows with other values are dropped.
        /// </summary>
        public int    ZhanLi;
    }

    /// <summary>
    /// Replaced wholesale by each rebuild rather than merged.
    /// </summary>
    Dictionary<string, ServerCharDetail> m_dServerCharDetail = new Dictionary<string, ServerCharDetail>();
    /// <summary>
    /// Incremented after each completed rebuild; consumers compare it with a value they saved to
    /// notice new data.
    /// </summary>
    int m_nSerCharDetListFlag = 0;
    /// <summary>
    /// Runs on Game's coroutine runner; the map updates only later, once the request finishes, so
    /// callers should watch the dirty flag.
    /// </summary>
    public void GenServerCharDetailInfo()
    {
        Game.Instance().StartCoroutine(DownLoadCharDetailInfo());
    }
    /// <summary>
    /// Posts the user ID, channel ID and a signature as JSON, waits for the reply, and builds the
    /// map from an array of rows: column 1 server ID, column 2 character name, column 3 ZhanLi. An
    /// empty reply exits without touching the existing map or the flag.
    /// </summary>
    private IEnumerator DownLoadCharDetailInfo()
    {
        int iChannelId = (int)Singleton<SdkInterface>.Instance().Data.ChannelType;
        string strSDKUid = Singleton<SdkInterface>.Instance().Data.SdkUId;
        string strSDKCharInfoUrl = Singleton<SdkInterface>.Instance().Data.GetCharList;
        string key = "YOUR_SIGN_KEY";
        LitJson.JsonData data = new LitJson.JsonData();

        data["userid"] = strSDKUid;
        data["channelid"] = iChannelId.ToString();
        // The signature is the MD5 of the user ID, channel number and key concatenated as text;
        // user "u1" on channel 3 hashes "u13" followed by the key.
        data["sign"] = Md5Sum.Calc(string.Concat(strSDKUid, iChannelId , key));
        
        Debug.Log(string.Format("pull the detail data:\nplatfromID:{0}, channelid:{1}, sign:{2}", strSDKUid, data["channelid"], data["sign"]));
        byte[] postData = System.Text.Encoding.UTF8.GetBytes(data.ToJson());

        WWW www = new WWW(strSDKCharInfoUrl, postData);
        yield return www;
        string content = www.text;
        Debug.Log("get the detail data:\n" + content);


        if (content == string.Empty)
        { 
            yield break;
        }


        // The old map is cleared before parsing; if parsing throws after this point, readers of
        // the old reference see an empty map and the flag stays unchanged.
        m_dServerCharDetail.Clear();
        
        Dictionary<string, ServerCharDetail> dicCharDetail = new Dictionary<string,ServerCharDetail>();
        ServerCharDetail charDetail = new ServerCharDetail();

        LitJson.JsonData tmpCharInfo = LitJson.JsonMapper.ToObject(content);
        for (int i = 0; i < tmpCharInfo.Count; i++)
        {
            Debug.Log(string.Format("SysServerSystem.cs, char detail: serverid {0}, char name:{1}, zhanli:{2}", tmpCharInfo[i][1], tmpCharInfo[i][2], tmpCharInfo[i][3]));
            charDetail = new ServerCharDetail();
            charDetail.ServerId = tmpCharInfo[i][1].ToString();
            // Non-numeric, zero or negative ZhanLi drops the row, so that row's server gets no
            // entry.
            bool success = int.TryParse(tmpCharInfo[i][3].ToString(), out charDetail.ZhanLi);
            if (!success || charDetail.ZhanLi <= 0)
            {
                continue;
            }
            charDetail.CharName = tmpCharInfo[i][2].ToString();
            // Duplicate server IDs are kept as the later row; an error is logged only when the
            // character names differ.
            if (dicCharDetail.ContainsKey(charDetail.ServerId))
            {
                string oldCharName = dicCharDetail[charDetail.ServerId].CharName;
                if (!oldCharName.Equals(charDetail.CharName))
                {
                    Debug.LogError("the same serverid with not equals char, please check. server id:" + charDetail.ServerId + " oldCharName:" + oldCharName + " newCharName:" + charDetail.CharName);
                }
            }
            dicCharDetail[charDetail.ServerId] = charDetail;

        }
        // The field now points to a new dictionary, so references taken earlier from
        // GetServerCharDetail no longer track updates.
        m_dServerCharDetail = dicCharDetail;
        m_nSerCharDetListFlag++;
    }

    /// <summary>
    /// Builds the map from fixed inline rows instead of a download. Its filtering differs: it skips
    /// rows whose column 3 equals false, logs unparseable ZhanLi but keeps the row with ZhanLi 0,
    /// and keeps zero or negative values.
    /// </summary>
    private void InitServerCharDetailInfo()
    {
        string content = "[[\"304040036\",\"80000388\",\"测试角色一\",10000000], [\"104040067\",\"80000501\",\"测试角色二\",1000]]";

        Debug.Log("get the detail data:\n" + content);
        if (content == string.Empty)
        {
            return;
        }

        m_dServerCharDetail.Clear();

        Dictionary<string, ServerCharDetail> dicCharDetail = new Dictionary<string, ServerCharDetail>();
        ServerCharDetail charDetail = new ServerCharDetail();

        LitJson.JsonData tmpCharInfo = LitJson.JsonMapper.ToObject(content);
        for (int i = 0; i < tmpCharInfo.Count; i++)
        {
            Debug.Log(string.Format("SysServerSystem.cs, char detail: serverid {0}, char name:{1}, zhanli:{2}", tmpCharInfo[i][1], tmpCharInfo[i][2], tmpCharInfo[i][3]));
            charDetail = new ServerCharDetail();
            if (tmpCharInfo[i][3].Equals(false))
            {
                continue;
            }
            charDetail.ServerId = tmpCharInfo[i][1].ToString();
            bool success = int.TryParse(tmpCharInfo[i][3].ToString(), out charDetail.ZhanLi);
            if (!success)
            {
                Debug.LogError(string.Format("Error zhanli num. Serverid:{0}, Charname:{1}, Zhanli Num:{2}, PlatformID:{3}",
                    tmpCharInfo[i][1], tmpCharInfo[i][2], tmpCharInfo[i][3], tmpCharInfo[i][0]));
            }
            charDetail.CharName = tmpCharInfo[i][2].ToString();
            if (dicCharDetail.ContainsKey(charDetail.ServerId))
            {
                string oldCharName = dicCharDetail[charDetail.ServerId].CharName;
                if (!oldCharName.Equals(charDetail.CharName))
                {
                    Debug.LogError("the same serverid with not equals char, please check. server id:" + charDetail.ServerId + " oldCharName:" + oldCharName + " newCharName:" + charDetail.CharName);
                }
            }
            dicCharDetail[charDetail.ServerId] = charDetail;

        }
        m_dServerCharDetail = dicCharDetail;
        m_nSerCharDetListFlag++;
    }

    /// <summary>
    /// Returns the current map instance; re-fetch it after the dirty flag changes, because each
    /// rebuild swaps in a new dictionary.
    /// </summary>
    public Dictionary<string, ServerCharDetail> GetServerCharDetail()
    {
        return m_dServerCharDetail;
    }

    public int GetServerCharDetailDirtyFlag()
    {
        return this.m_nSerCharDetListFlag;
    }

	/// <summary>
	/// Returns null for a server with no recorded character, including before any download
	/// finishes.
	/// </summary>
	public ServerCharDetail GetServerCharDetailById(string serverId)
	{
        if (!m_dServerCharDetail.ContainsKey(serverId))
        {
            return null;
        }

		return m_dServerCharDetail[serverId];
	}
}
