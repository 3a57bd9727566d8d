/*
 * Holds a channel's SDK session state and the server and resource URLs the client uses. The
 * constructor and subclass constructors set the defaults. ResetAll then lays INI values on top,
 * first from the shared SDK section and then from the channel's own section. ResetUrlInfo installs
 * a list of candidate resource roots, and SwitchResourceURL builds the version, asset bundle,
 * client version, announcement and OBB locations from the current root. When a download fails,
 * RollResourceURL moves to the next root until each candidate has been tried once, and
 * ResetRollTimes starts a new round.
 */
using System.Collections.Generic;
using UnityEngine;

public class SdkDataBase
{
    /// <summary>
    /// Base announcement file name. The first FillAnnFileName or GetAnnFileName call captures it as
    /// the unprefixed default; after a resource switch this field holds the prefixed name instead.
    /// </summary>
    public string AnnouncementFilename = "ann.txt";
    public string UpgFilename;
    /// <summary>
    /// Stays -1 unless the INI supplies a StatusCode key.
    /// </summary>
    public int StatusCode = -1;
    /// <summary>
    /// Candidate resource roots. ResetUrlInfo replaces this with the caller's list, and the current
    /// root is the entry at m_nResourceRootURLIndex.
    /// </summary>
    private List<string> m_lAlternativeResourceRootURL = new List<string>();
    int m_nResourceRootURLIndex;
    /// <summary>
    /// Unprefixed announcement name, captured only while this is empty. Keeping it apart stops
    /// repeated switches from stacking prefixes such as ol_7_ol_7_ann.txt.
    /// </summary>
    string strDefaultAnnName = string.Empty;
    /// <summary>
    /// Number of rolls since the last ResetRollTimes; ResetUrlInfo does not clear it.
    /// </summary>
    int m_nRollTimes;

    /// <summary>
    /// Channels not listed in the switch get Simplified Chinese. Session strings start empty rather
    /// than null. Derived constructors run after this and may overwrite Version and any URL.
    /// </summary>
    public SdkDataBase(SdkSource channelType, SdkSource sdkType, string resRootUrl = null)
    {
        Version = "5.0.0";
        PushDataCollectionUrl = "http://d1.qualanor.com/php_push/push_input.php";
        switch (channelType)
        {
            case SdkSource.SelteNor_HMT:
            case SdkSource.SelteNor_HMT_ThirdParty:
            case SdkSource.SelteNor_HMT_Gash:
            case SdkSource.SelteNor_HMT_NoLogin:
            case SdkSource.SelteNor_Dsm_GooglePlay:
            case SdkSource.SelteNor_DsmNew_GooglePlay:
            case SdkSource.SelteNor_Dsm3_GooglePlay:
            case SdkSource.SelteNor_HMT_Valsanex:
            case SdkSource.SelteNor_LINE_GooglePlay:
                Language = RegionLanguage.TraditionalChinese;
                break;
            case SdkSource.SelteNor_Korea:
            case SdkSource.SelteNor_Korea_GooglePlay:
            case SdkSource.SelteNor_Korea_TSTORE:
            case SdkSource.SelteNor_Korea_KT:
            case SdkSource.SelteNor_Korea_Naver:
            case SdkSource.SelteNor_Korea_ValsanexIOs:
            case SdkSource.SelteNor_Kakao_GooglePlay:
            case SdkSource.SelteNor_Kakao_TSTORE:
            case SdkSource.SelteNor_Kakao_KT:
            case SdkSource.SelteNor_Kakao_Naver:
            case SdkSource.SelteNor_Kakao_Kakao:
            case SdkSource.SelteNor_Korea_ValsanexAndroid:
                Language = RegionLanguage.Korean;
                break;
            case SdkSource.SelteNor_Japan_GooglePlay:
            case SdkSource.SelteNor_Japan_Amazon:
            case SdkSource.SelteNor_Japan_NoGooglePlus:
            case SdkSource.SelteNor_Japan:
                Language = RegionLanguage.Japanese;
                break;
            case SdkSource.SelteNor_Thailand_GooglePlay:
            case SdkSource.SelteNor_Thailand_ThirdParty:
            case SdkSource.SelteNor_Thailand:
                Language = RegionLanguage.Thailand;
                break;
            case SdkSource.SelteNor_English_GooglePlay:
            case SdkSource.SelteNor_English_ThirdParty:
            case SdkSource.SelteNor_English:
            case SdkSource.CAH_America_AppStore:
            case SdkSource.CAH_America_GooglePlay:
                Language = RegionLanguage.English;
                break;
            default:
                Language = RegionLanguage.SimpleChinese;
                break;
        }

        ChannelType = channelType;
        SdkType = sdkType;

        IsSdkInited = false;
        IsSdkLogined = false;
        SdkSessionId = string.Empty;
        SdkUId = string.Empty;
        ZoneId = 0;
        SdkUname = string.Empty;
        SdkIpv4 = string.Empty;
        SdkIsNewUser = string.Empty;

        WanGameServerDefaultId = 0;
        WanGameServerDefaultPort = 0;

        IsCommandLineVisible = false;
    }

    // 语言
    public RegionLanguage Language { get; protected set; }

    // 版本
    public string Version { get; protected set; }

    // 渠道类型 —— 区分是哪家渠道
    public SdkSource ChannelType { get; protected set; }

    // SDK类型：
    // 1. development版本：直接启动DevelopSdk
    // 2. 需要移植的版本：启动SdkSource对应的类型。如果此时查无此SdkSource对应的类型，则需要启动DefaultSdk
    public SdkSource SdkType { get; protected set; }

    // SDK是否已经执行了初始化
    public bool IsSdkInited { get; set; }

    // SDK是否已经执行了登录
    public bool IsSdkLogined { get; set; }

    // sessionId: UUID用于验证一次会话
    public string SdkSessionId { get; set; }

    // userId
    public string SdkUId { get; set; }

    // username
    public string SdkUname { get; set; }

    // IPV4，主要用于AppsFlyer据此推断所在国家
    public string SdkIpv4 { get; set; }

    // 用于AppsFlyer，是否是新用户（第一次打开App则为1，其余为0）
    public string SdkIsNewUser { get; set; }

    // 用于活动，从工具角度划分的服号，从1..n
    public int ZoneId { get; set; }

    // 机器上面的资源路径
    public string ResourceRootUrl { get; protected set; }
    // obb路径
    public string ObbUrl { get; protected set; }

    // 版本号的路径
    public string MajorVersionUrl { get; protected set; }

    // asset bundles降级URL
    public string AssetBundlesUrl { get; protected set; }

    // 大版本号降级URL
    public string ClientVersionUrl { get; protected set; }

    // 公告降级URL（应该动态获取）
    public string AnnouncementUrl { get; set; }

    // 全球公告URL（应该动态获取）
    public string GlobalAnnouncementUrl { get; set; }

    // 下载包的URL（应该动态获取）
    public string InstallationDownloadUrl { get; set; }

    // 计分Web版本
    public string ScoreWebUrl { get; set; }

    // 服务器列表URL
    public string ServerListUrl { get; set; }

    // 默认游服的信息
    public int WanGameServerDefaultId { get; set; }
    /// <summary>
    /// Not set in the constructor, so it stays null until the INI or a caller supplies it.
    /// </summary>
    public string WanGameServerDefaultIp { get; set; }
    public int WanGameServerDefaultPort { get; set; }

    // IOS平台用于显示/隐藏commandline
    public bool IsCommandLineVisible { get; set; }

    // URL 活动资料查询
    public string CharInfo { get; protected set; }

    // Script端的日志
    public string ClientLogUrl { get; protected set; }

    // 线上化继续使用的CRASH上传
    public string CrashReportLogUrl { get; protected set; }

    // URL 赛事
    public string CupTeamUrl { get; set; }

    // 角斗场赛事
    public string TopTeamUrl { get; set; }

    // 检测IP
    public string CheckIPForPayUrl { get; set; }

    // 某某的战报
    public string GBattleRecordUrl { get; set; }

    // 亲家
    public string QinjiaUrl { get; protected set; }

    // 战报中心
    public string BattleRecordCenterUrl { get; set; }

    // 战报分享
    public string BattleRecordUrl { get; set; }

    // 频道信息
    public string ChannelInfoUrl { get; protected set; }

    /// <summary>
    /// Assigned only by ResetAll from an INI DispatchUrl key.
    /// </summary>
    public string DispatchUrl { get; protected set; }

    // 推荐小伙伴—卡找你—KK频道urlAnnouncementUrl
    public string FriendUrl_KK { get; set; }
    //推送数据统计url
    public string PushDataCollectionUrl { get; set; }
    //暴雪服服务器列表url
    public string GetCharList { get; set; }

    //全民造势url
    public string WebActivityUrl
    {
        get;
        set;
    }

    //卡牌评论
    public string CardCommentUrl
    {
        get;
        set;
    }
    #region Base

    /// <summary>
    /// The shared SDK section is applied first and the channel section second, so channel keys win.
    /// For ChannelType SelteNor_Japan the second section is SDK_SelteNor_Japan. ServerListUrl and
    /// Version come from the INI only when their flag is true.
    /// </summary>
    public void ResetAll(bool isResetServerListUrl = false, bool isResetVersion = false)
    {
        ResetAllBySectionName("SDK", isResetServerListUrl, isResetVersion);

        string channelSectionName = "SDK_" + ChannelType;
        ResetAllBySectionName(channelSectionName, isResetServerListUrl, isResetVersion);
    }

    /// <summary>
    /// Each key is read on its own: a missing key leaves the current value untouched, which is what
    /// lets two calls layer one section over another.
    /// </summary>
    void ResetAllBySectionName(string sectionName, bool isResetServerListUrl, bool isResetVersion)
    {
        string value = string.Empty;

        if (isResetServerListUrl == true)
        {
            if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "ServerListUrl", out value))
            {
                ServerListUrl = value;
            }
        }

        if (isResetVersion == true)
        {
            if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "Version", out value))
            {
                Version = value;
            }
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "AnnouncementFilename", out value))
        {
            AnnouncementFilename = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "UpgFilename", out value))
        {
            UpgFilename = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "IsSdkInited", out value))
        {
            // Only the integer 1 gives true; any other integer gives false. Int32.Parse throws
            // FormatException on a non-integer value, which ends this method before the later keys
            // are read.
            IsSdkInited = System.Int32.Parse(value) == 1 ? true : false;
        }
        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "IsSdkLogined", out value))
        {
            IsSdkLogined = System.Int32.Parse(value) == 1 ? true : false;
        }
        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "SdkSessionId", out value))
        {
            SdkSessionId = value;
        }
        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "SdkUId", out value))
        {
            SdkUId = value;
        }
        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "SdkUname", out value))
        {
            SdkUname = value;
        }
        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "SdkIpv4", out value))
        {
            SdkIpv4 = value;
        }
        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "SdkIsNewUser", out value))
        {
            SdkIsNewUser = value;
        }
        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "ZoneId", out value))
        {
            // ZoneId, StatusCode and the default server id and port are parsed the same way and
            // fail the same way.
            ZoneId = System.Int32.Parse(value);
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "StatusCode", out value))
        {
            StatusCode = System.Int32.Parse(value);
        }

        // A root read here is replaced by the next SwitchResourceURL, and the URLs built from a
        // root are not recomputed from this value.
        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "ResourceRootUrl", out value))
        {
            ResourceRootUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "ObbUrl", out value))
        {
            ObbUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "MajorVersionUrl", out value))
        {
            MajorVersionUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "AssetBundlesUrl", out value))
        {
            AssetBundlesUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "AnnouncementUrl", out value))
        {
            AnnouncementUrl = value;
        }

       
        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "InstallationDownloadUrl", out value))
        {
            InstallationDownloadUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "ScoreWebUrl", out value))
        {
            ScoreWebUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "WanGameServerDefaultId", out value))
        {
            WanGameServerDefaultId = System.Int32.Parse(value);
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "WanGameServerDefaultIp", out value))
        {
            WanGameServerDefaultIp = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "WanGameServerDefaultPort", out value))
        {
            WanGameServerDefaultPort = System.Int32.Parse(value);
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "IsCommandLineVisible", out value))
        {
            IsCommandLineVisible = System.Int32.Parse(value) == 1 ? true : false;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "CharInfo", out value))
        {
            CharInfo = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "ClientLogUrl", out value))
        {
            ClientLogUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "CrashReportLogUrl", out value))
        {
            CrashReportLogUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "CupTeamUrl", out value))
        {
            CupTeamUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "TopTeamUrl", out value))
        {
            TopTeamUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "CheckIPForPayUrl", out value))
        {
            CheckIPForPayUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "GBattleRecordUrl", out value))
        {
            GBattleRecordUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "QinjiaUrl", out value))
        {
            QinjiaUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "BattleRecordCenterUrl", out value))
        {
            BattleRecordCenterUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "BattleRecordUrl", out value))
        {
            BattleRecordUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "ChannelInfoUrl", out value))
        {
            ChannelInfoUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "DispatchUrl", out value))
        {
            DispatchUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "FriendUrl_KK", out value))
        {
            FriendUrl_KK = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "PushDataCollectionUrl", out value))
        {
            PushDataCollectionUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "GetCharList", out value))
        {
            GetCharList = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "WebActivityUrl", out value))
        {
            WebActivityUrl = value;
        }

        if (Singleton<UT_IniConfigSystem>.Instance().Get(sectionName, "CardCommentUrl", out value))
        {
            CardCommentUrl = value;
        }

        
    }
    #endregion
    /// <summary>
    /// Keeps the caller's list object, restarts at index 0, optionally replaces the base
    /// announcement name, and builds every URL from the first root. An empty list makes
    /// SwitchResourceURL log an error and leave the URLs as they were. A null list throws on Count.
    /// </summary>
    public void ResetUrlInfo(List<string> resourceURLList, string announcementFilename = "")
    {
        m_lAlternativeResourceRootURL = resourceURLList;

        m_nResourceRootURLIndex = 0;

        // An empty or omitted name keeps the current AnnouncementFilename.
        if (!string.IsNullOrEmpty(announcementFilename))
        {
            AnnouncementFilename = announcementFilename;
        }
        
        SwitchResourceURL(0);
    }

    /// <summary>
    /// Hook that runs last in SwitchResourceURL, once ResourceRootUrl is current. When the SDK
    /// reports an OBB, it builds root + "_OBB/Obb" + channel enum name + version + ".txt".
    /// </summary>
    protected virtual void _OnResetUrlInfo()
    {
        if (Singleton<SdkInterface>.Instance().HasObb())
        {
            ObbUrl = ResourceRootUrl + string.Format("_OBB/Obb{0}{1}.txt", ChannelType, Singleton<SdkInterface>.Instance().Version);
        }
    }

    /// <summary>
    /// An out-of-range index logs an error and returns with every URL unchanged.
    /// </summary>
    void SwitchResourceURL(int targetIndex)
    {
        if (targetIndex < 0 || targetIndex >= m_lAlternativeResourceRootURL.Count)
        {
            UnityEngine.Debug.LogError("Should not go here!");
            return;
        }
        m_nResourceRootURLIndex = targetIndex;

        ResourceRootUrl = m_lAlternativeResourceRootURL[m_nResourceRootURLIndex];

        // The root is joined without adding a separator, so each entry must end with one: root R/
        // gives R/V.txt.
        MajorVersionUrl = ResourceRootUrl + "V.txt";
     
        // The announcement name is rebuilt on every switch, using the LAN flag as it is at that
        // moment.
        FillAnnFileName();

        // For root R/ this gives R/_UABs/<platform>/, and the next line gives
        // R/_UABs/<platform>/ClientVersion.txt.
        AssetBundlesUrl = string.Format("{0}{1}/{2}/", ResourceRootUrl, "_UABs", Platform.PLATFORM_NAME);

        ClientVersionUrl = string.Format("{0}{1}/{2}/{3}", ResourceRootUrl, "_UABs", Platform.PLATFORM_NAME, "ClientVersion.txt");

        _OnResetUrlInfo();
    }

    /// <summary>
    /// Builds the name as pre_ when SYSServerSystem reports BeConnectLan (ol_ otherwise), then the
    /// numeric channel value and an underscore, then the cached default. Online with a channel
    /// value of 7 this gives ol_7_ann.txt. The channel is read from the SdkInterface singleton's
    /// Data, not from this instance.
    /// </summary>
    private void FillAnnFileName()
    {
        if (strDefaultAnnName == string.Empty)
        {
            strDefaultAnnName = AnnouncementFilename;
        }

        string strFormalOrPrivate = SYSServerSystem.Instance().BeConnectLan ? "pre_" : "ol_";
        string strChannelId = ((int)Singleton<SdkInterface>.Instance().Data.ChannelType).ToString() + "_";
        AnnouncementFilename = strFormalOrPrivate + strChannelId + strDefaultAnnName;
    }

    /// <summary>
    /// Uses the same naming rule as FillAnnFileName but returns the name without storing it.
    /// bGlobal puts -1 in place of the channel id, so online it returns ol_-1_ann.txt.
    /// </summary>
    public string GetAnnFileName(bool bGlobal)
    {
        if (strDefaultAnnName == string.Empty)
        {
            strDefaultAnnName = AnnouncementFilename;
        }

        if (bGlobal)
        {
            string strFormalOrPrivateGlobal = SYSServerSystem.Instance().BeConnectLan ? "pre_" : "ol_";
            string strChannelIdGlobal = "-1_";
            return strFormalOrPrivateGlobal + strChannelIdGlobal + strDefaultAnnName;
        }
        else
        {
            string strFormalOrPrivate = SYSServerSystem.Instance().BeConnectLan ? "pre_" : "ol_";
            string strChannelId = ((int)Singleton<SdkInterface>.Instance().Data.ChannelType).ToString() + "_";
            return strFormalOrPrivate + strChannelId + strDefaultAnnName;
        }
    }
    
    
    /// <summary>
    /// Each root is tried at most once per round. With three roots starting at 0, the first two
    /// rolls move to 1 and then 2, and the third returns false. An empty list returns false before
    /// the modulo, so there is no division by zero. The count goes up even on calls that return
    /// false.
    /// </summary>
    public bool RollResourceURL()
    {
        int len = m_lAlternativeResourceRootURL.Count;
        if ((++m_nRollTimes) >= len)
        {
            return false;
        }

        SwitchResourceURL((m_nResourceRootURLIndex + 1) % len);
        return true;
    }

    /// <summary>
    /// Call this before retrying the list, since ResetUrlInfo leaves the count as it is.
    /// </summary>
    public void ResetRollTimes()
    {
        m_nRollTimes = 0;
    }

    /// <summary>
    /// Announcement returns the announcement URL, not a file name. GlobalAnnouncementUrl is set
    /// only from outside this class. An unmatched type returns the literal text shown, not null.
    /// </summary>
    public string GetResourceURLByType(ResourceURLType urlType)
    {
        switch (urlType)
        {
            case ResourceURLType.MajorVersion:
                return MajorVersionUrl;
            case ResourceURLType.Announcement:
                return AnnouncementUrl;
            case ResourceURLType.AssetBundles:
                return AssetBundlesUrl;
            case ResourceURLType.Obb:
                return ObbUrl;
            case ResourceURLType.ClientVersion:
                return ClientVersionUrl;
            case ResourceURLType.GlobalAnnouncement:
                return GlobalAnnouncementUrl;
            default:
                return "should not go here!";
        }
    }
}
