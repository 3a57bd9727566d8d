using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// The program's root object, created by the engine from the first scene and kept across scene
/// loads. Start brings the program up: the data check, the asset bundles and tables, the UI, the
/// player data and every system. Each frame Update reads the server's messages, then lets the
/// systems poll. Scene loads run as coroutines here, and so do the coroutines of objects that are
/// not behaviours.
/// </summary>
public class Game : MonoBehaviour
{
    /// <summary>
    /// Share of a scene load at which the engine holds the new scene until the loading screen
    /// activates it.
    /// </summary>
    public const float LOAD_SCENE_RATIO = 0.9f;

    /// <summary>
    /// Set once the game data is found at start; the splash screen waits for it.
    /// </summary>
    public static bool _bOBBCheck = false;

    private static Game ms_kInstance = null;

    public GameObject UiCamera;

    public bool IsInitialized = false;
    public bool IsPlayerEnter = false;
    public bool PrintLogInBegining = false;
    public int m_iUID = 0;
    public string m_strClientVersion = string.Empty;

    public bool m_bHasNewAnn = false;
    public string AnnouncementContent = string.Empty;
    public string GlobalAnnouncementContent = string.Empty;

    private NetConnector m_kConnector;
    private NetMsgSender m_kNetMsgSender;
    private NetReciever m_kNetReciever;

    private Battlefield m_kBattlefield = null;
    private BattleBuzhen m_kBattleBuzhen = null;
    private ShadowPool m_kShadowPool = null;
    private UIGuideManager m_kGuide = null;

    private ELevel m_eCurScene = ELevel.LVL_Start;
    private bool m_bLoadingScene = false;
    private AsyncOperation m_kSceneLoad = null;
    private GameObject m_kLoadingObject = null;
    private bool m_bLoginSuccessed = false;
    private System.Action[] m_kSystemUpdates;

    public static Game Instance()
    {
        return ms_kInstance;
    }

    void Awake()
    {
        ms_kInstance = this;
        DontDestroyOnLoad(gameObject);
        m_kConnector = new NetConnector();
        m_kNetMsgSender = new NetMsgSender(m_kConnector);
        m_kNetReciever = new NetReciever(m_kConnector);
    }

    IEnumerator Start()
    {
        // The game data ships beside the program (on Android in the expansion file); without it
        // nothing can load, so the start stops here and the splash keeps waiting.
        _bOBBCheck = Directory.Exists(Application.dataPath);
        if (!_bOBBCheck)
        {
            Debug.LogError("Game data not found at " + Application.dataPath);
            yield break;
        }
        m_strClientVersion = Singleton<SdkInterface>.Instance().Version;
        ConstString.InitialiseLocalText();

        // The server list (of the SDK configuration) names the game servers and their states, for
        // the choice at login.
        WWW kServerList = new WWW(Singleton<SdkInterface>.Instance().Data.ServerListUrl);
        yield return kServerList;
        if (kServerList.error != null)
            Debug.LogError("Failed to download server list " + kServerList.url + ": " + kServerList.error);
        else
            SYSServerSystem.Instance().UpdateServerInfo(kServerList.text, ServerGroupType.SGT_WAN);

        // The critical bundles (the language text) come first, since the others' download reports
        // through it; then the essential ones, the tables among them, are brought up to the bundle
        // server's list, and the table bundle is loaded so the tables can be read at once.
        UabManager kUab = Singleton<UabManager>.Instance();
        yield return StartCoroutine(kUab.DownloadUabInfoLists(new UabInfoListType[] { UabInfoListType.Critical, UabInfoListType.Essential }));
        UpdateUabsInListAsyncOperation kUpdate = kUab.DownloadUabsInList(UabInfoListType.Critical);
        while (kUpdate.IsUpdating && !kUpdate.IsDone)
        {
            yield return null;
        }
        yield return StartCoroutine(ConstString.Initialise());
        kUpdate = kUab.DownloadUabsInList(UabInfoListType.Essential);
        while (kUpdate.IsUpdating && !kUpdate.IsDone)
        {
            yield return null;
        }
        AssetBundleResource kTables = kUab.TryLoadCachedUab("CSV", true);
        while (kTables != null && kTables.IsLoading)
        {
            yield return null;
        }
        CsvManager.PreloadAssets();
        CsvManager.Init();
        Debug.Log("Tables loaded: " + CsvManager.PreloadedCSVs + "/" + CsvManager.CSV_COUNT);
        Singleton<UIManager>.Instance().Init();
        Singleton<GameGlobalData>.Instance().Init();
        Singleton<UT_TimeSystem>.Instance().Init();
        PlayerData.Instance().Init();
        TechSystem.Init();
        InitSystems();

        m_kSystemUpdates = new System.Action[] {
            Singleton<SYSActivitySystem>.Instance().Update,
            Singleton<SYSAdventureSystem>.Instance().Update,
            Singleton<SYSArenaSystem>.Instance().Update,
            Singleton<SYSBattleSystem>.Instance().Update,
            Singleton<SYSBroadcastSystem>.Instance().Update,
            Singleton<SYSBuduiSystem>.Instance().Update,
            Singleton<SYSCardSystem>.Instance().Update,
            Singleton<SYSChat>.Instance().Update,
            Singleton<SYSFriendSystem>.Instance().Update,
            Singleton<SYSGiftPackageSystem>.Instance().Update,
            Singleton<SYSGuildBattleSystem>.Instance().Update,
            Singleton<SYSLevelSystem>.Instance().Update,
            Singleton<SYSLotteryCard>.Instance().Update,
            Singleton<SYSLuckyBag>.Instance().Update,
            Singleton<SYSOther>.Instance().Update,
            Singleton<SYSRankingSystem>.Instance().Update,
            Singleton<SYSRemotePlayerSystem>.Instance().Update,
            Singleton<SYSTaskSystem>.Instance().Update
        };
        IsInitialized = true;
        Debug.Log("Game initialized");
    }

    /// <summary>
    /// Starts every system. A system whose Init fails, for example on a screen missing from the
    /// game data, is logged and the others still start.
    /// </summary>
    private void InitSystems()
    {
        System.Action[] kInits = {
            Singleton<SYSActivitySystem>.Instance().Init,
            SYSAreaPathSystem.Instance().Init,
            Singleton<SYSArenaSystem>.Instance().Init,
            Singleton<SYSBagSystem>.Instance().Init,
            Singleton<SYSBanditSystem>.Instance().Init,
            Singleton<SYSBattleArraySystem>.Instance().Init,
            Singleton<SYSBattleSystem>.Instance().Init,
            Singleton<SYSBroadcastSystem>.Instance().Init,
            Singleton<SYSBuduiSystem>.Instance().Init,
            Singleton<SYSCardSystem>.Instance().Init,
            Singleton<SYSChallengeSystem>.Instance().Init,
            Singleton<SYSChat>.Instance().Init,
            Singleton<SYSCompetitor>.Instance().Init,
            Singleton<SYSCupCountrySystem>.Instance().Init,
            Singleton<SYSDate>.Instance().Init,
            Singleton<SYSEquipmentSystem>.Instance().Init,
            Singleton<SYSFriendSystem>.Instance().Init,
            Singleton<SYSFriendSystem_Line>.Instance().Init,
            Singleton<SYSGiftPackageSystem>.Instance().Init,
            Singleton<SYSGlobalBattleSystem>.Instance().Init,
            Singleton<SYSGuild>.Instance().Init,
            Singleton<SYSGuildBattleSystem>.Instance().Init,
            Singleton<SYSGuildTeamBattleSystem>.Instance().Init,
            Singleton<SYSHoliday>.Instance().Init,
            Singleton<SYSInfoSystem>.Instance().Init,
            Singleton<SYSJigsawSystem>.Instance().Init,
            Singleton<SYSJueXing>.Instance().Init,
            Singleton<SYSKungfuSystem>.Instance().Init,
            Singleton<SYSLevelSystem>.Instance().Init,
            Singleton<SYSLotteryCard>.Instance().Init,
            Singleton<SYSLuckyBag>.Instance().Init,
            Singleton<SYSMagicWeapon>.Instance().Init,
            Singleton<SYSMailSystem>.Instance().Init,
            Singleton<SYSNewPlayer>.Instance().Init,
            Singleton<SYSNoticeSystem>.Instance().Init,
            Singleton<SYSOther>.Instance().Init,
            Singleton<SYSPlayerAvatarIconSystem>.Instance().Init,
            Singleton<SYSPlayerReturn>.Instance().Init,
            Singleton<SYSRankingSystem>.Instance().Init,
            Singleton<SYSRemoteEventSystem>.Instance().Init,
            Singleton<SYSRemotePlayerSystem>.Instance().Init,
            Singleton<SYSRepeat>.Instance().Init,
            Singleton<SYSRuneLevel>.Instance().Init,
            Singleton<SYSRuneSystem>.Instance().Init,
            Singleton<SYSSchool>.Instance().Init,
            Singleton<SYSShopSystem>.Instance().Init,
            Singleton<SYSSMarket>.Instance().Init,
            Singleton<SYSTaskSystem>.Instance().Init,
            Singleton<SYSTopArenaSystem>.Instance().Init,
            Singleton<SysAdventureEvent>.Instance().Init,
            Singleton<SysDispatch>.Instance().Init,
            Singleton<SysTrainingWarrior>.Instance().Init
        };
        foreach (System.Action pInit in kInits)
        {
            try
            {
                pInit();
            }
            catch (System.Exception e)
            {
                Debug.LogError("Init of " + pInit.Target.GetType().Name + " failed: " + e);
            }
        }
        // SYSServerSystem and SYSNameSystem run their Init when first used.
        SYSServerSystem.Instance();
        SYSNameSystem.Instance();
    }

    void Update()
    {
        m_kNetReciever.Update();
        if (!IsInitialized)
            return;
        // As at start, a system that fails is logged and the others still run.
        foreach (System.Action pUpdate in m_kSystemUpdates)
        {
            try
            {
                pUpdate();
            }
            catch (System.Exception e)
            {
                Debug.LogError("Update of " + pUpdate.Target.GetType().Name + " failed: " + e);
            }
        }
    }

    void OnDestroy()
    {
        m_kConnector.Disconnect();
    }

    // ---------------------------------------------------------------- network

    public NetMsgSender GetNetMsgSender()
    {
        return m_kNetMsgSender;
    }

    public NetConnector GetConnector()
    {
        return m_kConnector;
    }

    public void Disconnect()
    {
        m_kConnector.Disconnect();
    }

    /// <summary>
    /// Called on every user data message from the server; the first one after a login completes it.
    /// </summary>
    public void OnLoginSuccessed()
    {
        if (m_bLoginSuccessed)
            return;
        m_bLoginSuccessed = true;
        Debug.Log("Login succeeded, uid " + m_iUID);
    }

    /// <summary>
    /// Forgets the session after a logout, so the next login starts over.
    /// </summary>
    public void ClearData()
    {
        m_bLoginSuccessed = false;
        IsPlayerEnter = false;
        m_iUID = 0;
        m_kBattlefield = null;
        m_kBattleBuzhen = null;
    }

    public void OnRequestQuitGame()
    {
        Disconnect();
        Application.Quit();
    }

    // ---------------------------------------------------------------- scenes

    public ELevel GetCurScene()
    {
        return m_eCurScene;
    }

    public bool IsLoadingScene()
    {
        return m_bLoadingScene;
    }

    /// <summary>
    /// Loads a scene by its ELevel, which is its build index. With bShowLoading the loading screen
    /// is shown and the new scene waits at LOAD_SCENE_RATIO until the screen activates it; with
    /// bClearUI every screen is closed first. A load requested while one runs is ignored.
    /// </summary>
    public void LoadScene(ELevel eLevel, bool bShowLoading = true, bool bClearUI = false, int nLoadingType = 0)
    {
        if (m_bLoadingScene)
        {
            Debug.LogWarning("LoadScene " + eLevel + " ignored, " + m_eCurScene + " is loading");
            return;
        }
        StartCoroutine(_LoadScene(eLevel, bShowLoading, bClearUI, nLoadingType));
    }

    private IEnumerator _LoadScene(ELevel eLevel, bool bShowLoading, bool bClearUI, int nLoadingType)
    {
        m_bLoadingScene = true;
        m_eCurScene = eLevel;
        if (bClearUI)
        {
            Singleton<UIManager>.Instance().ClearUI();
        }
        if (bShowLoading)
        {
            m_kLoadingObject = ResourceMgr.LoadUIResources("UI/UI_Loading_Prefab");
            if (m_kLoadingObject != null)
            {
                DontDestroyOnLoad(m_kLoadingObject);
                m_kLoadingObject.GetComponent<UILoading>().SetType(nLoadingType);
            }
        }
        m_kSceneLoad = Application.LoadLevelAsync((int)eLevel);
        m_kSceneLoad.allowSceneActivation = m_kLoadingObject == null;
        while (!m_kSceneLoad.isDone)
        {
            MessageHelper.Broadcast<float>(MessageName.MN_LevelLoadedPercent, m_kSceneLoad.progress);
            yield return null;
        }
        MessageHelper.Broadcast<float>(MessageName.MN_LevelLoadedPercent, 1.0f);
        m_kSceneLoad = null;
        m_bLoadingScene = false;
        MessageHelper.Broadcast<ELevel>(MessageName.MN_SceneChanged, eLevel);
    }

    /// <summary>
    /// Lets a scene held at LOAD_SCENE_RATIO finish loading.
    /// </summary>
    public void ActivateSceneInitObject()
    {
        if (m_kSceneLoad != null)
        {
            m_kSceneLoad.allowSceneActivation = true;
        }
    }

    public void ClearLoadingObject()
    {
        if (m_kLoadingObject != null)
        {
            Destroy(m_kLoadingObject);
            m_kLoadingObject = null;
        }
    }

    public void LoadLastCityScene()
    {
        LoadScene(SYSInfoSystem.Instance().GetLastScene());
    }

    public void LoadBattleScene()
    {
        LoadScene(ELevel.LVL_BattleField_0);
    }

    public void LoadCupCountryBattleScene(sanguoprotocol.CCBattleData kBattleData)
    {
        LoadScene(ELevel.LVL_CupCountryBattleField);
    }

    // ---------------------------------------------------------------- scene objects

    public Battlefield GetBattlefield()
    {
        return m_kBattlefield;
    }

    public void SetBattlefield(Battlefield kBattlefield)
    {
        m_kBattlefield = kBattlefield;
    }

    public BattleBuzhen GetBattleBuzhen()
    {
        return m_kBattleBuzhen;
    }

    public void SetBattleBuzhen(BattleBuzhen kBattleBuzhen)
    {
        m_kBattleBuzhen = kBattleBuzhen;
    }

    public ShadowPool GetShadowPool()
    {
        if (m_kShadowPool == null)
        {
            m_kShadowPool = gameObject.AddComponent<ShadowPool>();
        }
        return m_kShadowPool;
    }

    public UIGuideManager GetGuide()
    {
        if (m_kGuide == null)
        {
            m_kGuide = gameObject.AddComponent<UIGuideManager>();
        }
        return m_kGuide;
    }

    // ---------------------------------------------------------------- misc

    public int LoadFileCount
    {
        get { return CsvManager.PreloadedCSVs; }
    }

    public bool IsCAHsdktype()
    {
        return SYSInfoSystem.Instance().IsCAHsdktype();
    }

    public void OpenHelperLog()
    {
        PrintLogInBegining = true;
    }

    public void ReportLog(EClientLogType eType)
    {
        StartCoroutine(_ReportLog(eType));
    }

    private IEnumerator _ReportLog(EClientLogType eType)
    {
        string strURL = SYSInfoSystem.Instance().GetClientLogURL(eType);
        if (!string.IsNullOrEmpty(strURL))
        {
            WWW www = new WWW(strURL.Replace(" ", "*"));
            yield return www;
        }
    }

    /// <summary>
    /// Fetches the announcements from the SDK's two addresses, then tells the announcement screen.
    /// An address left empty keeps its text empty.
    /// </summary>
    public void OnReqAnn()
    {
        StartCoroutine(_ReqAnn());
    }

    private IEnumerator _ReqAnn()
    {
        string strOld = AnnouncementContent + GlobalAnnouncementContent;
        string strUrl = Singleton<SdkInterface>.Instance().Data.AnnouncementUrl;
        if (!string.IsNullOrEmpty(strUrl))
        {
            WWW www = new WWW(strUrl);
            yield return www;
            AnnouncementContent = string.IsNullOrEmpty(www.error) ? www.text : string.Empty;
        }
        strUrl = Singleton<SdkInterface>.Instance().Data.GlobalAnnouncementUrl;
        if (!string.IsNullOrEmpty(strUrl))
        {
            WWW www = new WWW(strUrl);
            yield return www;
            GlobalAnnouncementContent = string.IsNullOrEmpty(www.error) ? www.text : string.Empty;
        }
        if (strOld != AnnouncementContent + GlobalAnnouncementContent)
        {
            m_bHasNewAnn = true;
        }
        MessageHelper.Broadcast(MessageName.MN_GetAnn);
    }
}
