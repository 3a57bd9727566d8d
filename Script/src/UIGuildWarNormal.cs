/*
 * Drives the in-battle HUD of a guild or global war map. Update polls the shared
 * SYSGuildAndGlobleInterface singleton every frame and uses it to refresh labels, state icons,
 * timers, tired colour, one-shot notices and the reward feed. When the interface's battle dirty
 * counter changes, it redraws scores and rebuilds a weighted graph of the 12 cities.
 * ShowActionButton uses that graph to decide which popup buttons a tapped city gets, and it
 * records the city in m_iCityID for the button handlers. The city adjacency table and the
 * PathFinder are static, so every instance of this panel shares them. Awake must run before Start,
 * because Start and later calls rely on the cached join flag and the chat panel that Awake sets
 * up.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public class UIGuildWarNormal : MonoBehaviour
{
    /// <summary>
    /// Sets the length of m_kCoolDownNum. _showCooldown shows one texture per second from the last
    /// index down, so six entries give a six-second countdown.
    /// </summary>
    static public int m_siCoolDownType = 6;
    /// <summary>
    /// Number of nodes in the city graph. Graph nodes are 0-based (0..11), while building and city
    /// IDs used elsewhere are 1-based (1..12), so conversions add or subtract 1.
    /// </summary>
    static public int m_siCityCount = 12;

    public UIGuildWar m_kGuildWar;

    public GameObject m_kObjs;
    public GameObject m_kBtnHead;
    public GameObject m_kBtnRank;
    public GameObject m_kNum;
    public GameObject m_kBtnInfo;
    public GameObject m_kBtnGlobal;
    public GameObject m_kBtnQuit;
    public UITexture[] m_kCoolDownNum = new UITexture[m_siCoolDownType];
    public GameObject m_kHelp;
    public UITexture m_kTexHelp;
    public GameObject m_kHelpPanel;
    public GameObject m_kHelpClose;
    public GameObject m_kBtnFocus;
    public GameObject m_kBtnPos;
    public RollText m_kKillPrompt;
    public GameObject m_kFxRoll;
    public UILabel m_kLabKillNum;
    public UILabel m_kLabBattleCount;
    public UILabel m_kLabZhanliLevel;
    public UILabel m_kLabZhanliValue;
    public UILabel m_kLabRedScore;
    public UILabel m_kLabBlueScore;
    public UITexture m_kTexHead;
    /// <summary>
    /// Created lazily by ShowPlayerAvatarIcon the first time _RefreshUI runs.
    /// </summary>
    UIPlayerAvatarIcon m_kHeadIcon;
    public GameObject m_kScoreBar;
    public GameObject m_kBtnTired;
    public UITexture m_kTexTired;
    public GameObject m_kHangTip;
    public UILabel m_kLabelHang;
    public GameObject m_kBtnDetail;
    public GameObject m_kBtnMove;
    public GameObject m_kBtnDefend;
    public GameObject m_kBtnFight;
    public GameObject m_kOBJMoveAction;
    public GameObject m_kBtnForbiddenMove;
    public GameObject m_kBtnForbiddenFocus;
    public UIGuildWarFinishBattle m_kPanelConfirm;
    public GameObject m_kBtnAdd;
    public GameObject m_kOBJState;
    public UITexture m_kTexState;
    public GameObject m_kOBJStateNoticeNew;
    public UITexture m_kTexStateNotice;
    public GameObject m_kOBJKillInfo;
    public UILabel m_kLabKillInfo;
    public UILabel m_kLabTime;
    public UILabel m_kLabDeploy;
    public UITexture m_kUIResIcon;
    public GameObject m_kBtnParam;
    public UILabel m_kLabParam;
    public Animation m_kPanelAnimation;

    /// <summary>
    /// Holds the first two clip names found on m_kPanelAnimation, in enumeration order. The enter
    /// coroutine plays index 0 and the close coroutine plays index 1.
    /// </summary>
    private string[] m_kEnterAni = new string[2];
    /// <summary>
    /// Compared against GetBattleDirty each frame. Starting at -1 makes the first Update refresh
    /// the UI and the path graph, unless the interface itself reports -1.
    /// </summary>
    private int m_iDirty = -1;
    private UIPanelSwitch m_kPanelSwitch;
    /// <summary>
    /// One-shot request flag. Update clears it and starts _showCooldown, so the countdown runs on
    /// the next frame after ShowCoolDown sets it.
    /// </summary>
    private bool m_bShowCooldown = false;
    /// <summary>
    /// 1-based ID of the city chosen through ShowActionButton. Values of 0 or below mean nothing is
    /// selected, and the detail, move and defend handlers then return early.
    /// </summary>
    private int m_iCityID = 0;
    private GameObject m_kPanelChat;
    private ChatMsg m_ChatMsg;
    /// <summary>
    /// Cached once in Awake. _refreshPathFinder and ShowActionButton read this copy, while the
    /// other code asks the interface for GetJoin each time.
    /// </summary>
    private bool m_bJoin = false;
    private int m_nBuildStateVersion = 0;
    private uint m_iStage = 0;
    /// <summary>
    /// Makes sure the "battles used up" notice appears only once for the life of this component.
    /// </summary>
    private bool m_bPromptDie = false;

    private bool m_bPromptWin = false;
    private UITip m_kTips;
    private float m_fWinTime = 0f;
    /// <summary>
    /// Running contribution total shown in m_kLabKillNum. Start seeds it and _AddRewardNum adds to
    /// it.
    /// </summary>
    private uint m_nRewardNum = 0;
    /// <summary>
    /// Time.time at Start. _UpdateReward holds the feed back for the first 5 seconds after
    /// entering.
    /// </summary>
    private float m_fEnterTime = 0f;

    /// <summary>
    /// Delay in seconds before _ShowFx turns the roll effect back on.
    /// </summary>
    public float m_kDelayShow = 1.5f;

    /// <summary>
    /// Server-time deadline for the auto kick-off, set by the enter-auto-state message. Zero after
    /// leaving that state makes the remaining time negative, so the hang tip is hidden.
    /// </summary>
    private int m_iKickOffTime = 0;
    private bool m_bShowHelper = false;
    /// <summary>
    /// EAST_Max is a sentinel, so the first valid state polled always counts as a change.
    /// m_bStateInit then keeps that first change from popping the notice.
    /// </summary>
    private EActionStateType m_eMyState = EActionStateType.EAST_Max;
    private bool m_bStateInit = false;
    /// <summary>
    /// Static and shared by all instances. Each Awake calls Init on it, and _refreshPathFinder
    /// replaces its graph.
    /// </summary>
    static private PathFinder m_PathFinder = new PathFinder();
    /// <summary>
    /// Adjacency matrix built only by the first Awake. Each link is stored in one direction only,
    /// so readers must check both [i,j] and [j,i].
    /// </summary>
    static private bool[,] m_Path = null;
    /// <summary>
    /// Tired icon colours by level: below 4 uses index 0, 4 to 6 uses index 1, and 7 or more uses
    /// index 2.
    /// </summary>
    Color[] tiredColor = { new Color(250.0f / 255.0f, 202.0f / 255.0f, 60.0f / 255.0f), new Color(235.0f / 255.0f, 118.0f / 255.0f, 16.0f / 255.0f), new Color(223.0f / 255.0f, 52.0f / 255.0f, 2.0f / 255.0f) };
    /// <summary>
    /// Chat channel picked in Awake: group chat in a guild battle, team chat otherwise. CMT_Count
    /// only marks that it has not been set yet.
    /// </summary>
    EChatMsgType m_eWarType = EChatMsgType.CMT_Count;

    void Awake()
    {
        m_kPanelSwitch = GetComponent<UIPanelSwitch>();
        int i = 0;
        // Collects just the first two clip names. The break stops writes past the end of the
        // two-slot array when the Animation holds more clips.
        foreach (AnimationState anid in m_kPanelAnimation)
        {
            if (i == m_kEnterAni.Length)
            {
                break;
            }
            m_kEnterAni[i++] = anid.name;
        }

        // Builds 17 undirected links between the 12 cities, each entered once with the lower index
        // first.
        if (m_Path == null)
        {
            m_Path = new bool[m_siCityCount, m_siCityCount];
            m_Path[0, 1] = true;
            m_Path[1, 3] = true;
            m_Path[3, 5] = true;

            m_Path[0, 2] = true;
            m_Path[2, 4] = true;
            m_Path[4, 5] = true;

            m_Path[0, 5] = true;
            m_Path[3, 7] = true;
            m_Path[5, 6] = true;

            m_Path[4, 8] = true;
            m_Path[6, 7] = true;
            m_Path[7, 9] = true;

            m_Path[9, 11] = true;
            m_Path[6, 8] = true;
            m_Path[8, 10] = true;

            m_Path[10, 11] = true;
            m_Path[6, 11] = true;
        }

        m_kOBJState.SetActive(false);
		m_kOBJStateNoticeNew.SetActive(false);
        m_kHelpPanel.SetActive(false);

        // Init has to run before _refreshPathFinder, and m_bJoin must be read before it too,
        // because the refresh returns at once for players who have not joined.
        m_PathFinder.Init();
        m_bJoin = SYSGuildAndGlobleInterface.Instance().GetJoin();
        _refreshPathFinder();
        m_eWarType = SYSGuildAndGlobleInterface.Instance().isInGuildBattle ? EChatMsgType.CMT_Group : EChatMsgType.CMT_Team;
        // Mini chat panel bound to this panel. ShowActionButton shows it while no action buttons
        // are up and hides it while they are.
        m_kPanelChat = UIManager.Instance().GetChatMiniPanel(gameObject);
    }

    // Use this for initialization
    void Start()
    {
        m_kOBJStateNoticeNew.SetActive(false);
		
        UIEventListener.Get(m_kBtnHead).onClick += OnBtnHead;
        UIEventListener.Get(m_kBtnRank).onClick += OnBtnRank;
        UIEventListener.Get(m_kBtnInfo).onClick += OnBtnInfo;
        UIEventListener.Get(m_kBtnGlobal).onClick += OnBtnGlobal;
        UIEventListener.Get(m_kBtnQuit).onClick += OnBtnQuit;
        UIEventListener.Get(m_kBtnDetail).onClick += OnBtnDetail;
        UIEventListener.Get(m_kBtnMove).onClick += OnBtnMove;
        UIEventListener.Get(m_kBtnDefend).onClick += OnBtnDefend;
        // The fight button shares the move handler. OnBtnMove tells the two apart by the sender
        // only to pick the sound.
        UIEventListener.Get(m_kBtnFight).onClick += OnBtnMove;
        // Registered on press rather than click, so holding the button shows the tired tip and
        // releasing it closes the tip.
        UIEventListener.Get(m_kBtnTired).onPress += OnBtnTired;
        UIEventListener.Get(m_kBtnAdd).onClick += OnBtnAdd;
        UIEventListener.Get(m_kHelp).onClick += OnHelp;
        UIEventListener.Get(m_kHelpClose).onClick += OnHelpClose;
        UIEventListener.Get(m_kBtnFocus).onClick += OnBtnFocus;
        // Uses assignment instead of +=, so this replaces any click handlers already on the param
        // button.
        UIEventListener.Get(m_kBtnParam).onClick = OnShowParam;

        // Matching RemoveListener calls are in OnDestroy. An auto-kick message calls Quit
        // directly, without the confirm dialog.
        MessageHelper.AddListener<int>(MessageName.MN_GlobalWar_EnterAutoState, EnterKickOffTime);
        MessageHelper.AddListener(MessageName.MN_GlobalWar_LeaveAutoState, LeaveKickTime);
        MessageHelper.AddListener(MessageName.MN_GlobalWar_AutoKickOff, Quit);

        // The buy-battles button appears only in the SD_Begin stage and only for a player who has
        // joined. _showCooldown applies the same rule again.
        m_kBtnAdd.SetActive((SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Begin) && SYSGuildAndGlobleInterface.Instance().GetJoin());
        m_kBtnDetail.SetActive(false);
        m_kBtnMove.SetActive(false);
        m_kBtnDefend.SetActive(false);
        m_kBtnFight.SetActive(false);

        int i;
        for (i = 0; i < m_kCoolDownNum.Length; i++)
        {
            m_kCoolDownNum[i].gameObject.SetActive(false);
        }
        // During SD_Deploy the global button and score bar are hidden and the deploy label is
        // shown. Outside deploy it is the other way round.
        m_kBtnGlobal.SetActive(!(SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Deploy));
        m_kScoreBar.SetActive(!(SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Deploy));
        m_kLabDeploy.gameObject.SetActive(SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Deploy); 
        m_kBtnFocus.SetActive(false);

        string strPic = string.Empty;
        // Only guild battles show the contribution multiplier. The coefficient is stored scaled by
        // 10000, so a value of 12000 is shown as "x 1.2".
        if (SYSGuildAndGlobleInterface.Instance().isInGuildBattle)
        {
            strPic = SYSInfoSystem.Instance().GetResourceTextureName(ERewardType.RT_GuildContribution, 0, -1, 0);
            m_kLabParam.text = "x " + (GetCurFightParam() / 10000.0f).ToString();
        }
        else
        {
            strPic = SYSInfoSystem.Instance().GetResourceTextureName(ERewardType.RT_GlobalContribution, 0, -1, 0);
            m_kLabParam.text = string.Empty;
            m_kBtnParam.SetActive(false);
        }
        RenderUtility.LoadUITexture(m_kUIResIcon, strPic, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED
            , "Common/Bg/Transparent");

        // If feed entries are still pending, the first entry's round_contribute seeds the counter.
        // Otherwise the round total is used. The list is only read here; _UpdateReward consumes
        // the entries later.
        List<T_RewardFeedData> kFeed = SYSGuildAndGlobleInterface.Instance().GetRewardFeedList();
        if (kFeed.Count > 0)
        {
            m_nRewardNum = kFeed[0].round_contribute;
        }
        else
        {
            m_nRewardNum = SYSGuildAndGlobleInterface.Instance().GetRoundContribution();
        }
        m_kLabKillNum.text = m_nRewardNum.ToString();
        m_fEnterTime = Time.time;
    }

    void OnHelp(GameObject kGo)
    {
        string strHelpText = "Deferred/UI/Activity/GuildWarHelp_Tex";
        string strPath = Singleton<UabManager>.Instance().GetCachedUabsPath(strHelpText);
        // An empty cached path sends the player to the full-screen help UI. Otherwise the
        // downloaded texture is loaded into the panel, and m_bShowHelper lets _UpdateHelper resize
        // it once loading finishes.
        if (strPath == string.Empty) // Load from client
        {
            UIManager.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, (int)FunctionID.FID_GUILD_WAR, 0);
        }
        else // Load from Server
        {
            m_bShowHelper = true;
            m_kHelpPanel.SetActive(true);
            RenderUtility.LoadUITexture(m_kTexHelp, strPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED
                , "Common/Bg/Transparent");
        }
    }

    void OnHelpClose(GameObject kGo)
    {
        m_kHelpPanel.SetActive(false);
    }

    void OnBtnFocus(GameObject kGo)
    {
        // Commands have a 20-second cooldown measured from GetCmdTime. Inside that window only a
        // notice is shown and nothing is sent.
        if (Time.time - SYSGuildAndGlobleInterface.Instance().GetCmdTime() < 20.0f)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildWar_CmdInCD);
            return;
        }

        // The time is stored before sending, so a second tap within 20 seconds is refused even
        // while the request is still in flight.
        SYSGuildAndGlobleInterface.Instance().SetCmdTime(Time.time);
        SYSGuildAndGlobleInterface.Instance().SetCmdBuilding(m_iCityID);
        SYSGuildAndGlobleInterface.Instance().SendMasterCmd(m_iCityID);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_GlobalWar_EnterAutoState, EnterKickOffTime);
        MessageHelper.RemoveListener(MessageName.MN_GlobalWar_LeaveAutoState, LeaveKickTime);
        MessageHelper.RemoveListener(MessageName.MN_GlobalWar_AutoKickOff, Quit);
    }

    private float _fUpdateChangeCityTime = 0f;
    void _UpdateState()
    {
        // Throttles the check to about every half second of accumulated frame time.
        _fUpdateChangeCityTime += Time.deltaTime;
        if (_fUpdateChangeCityTime > 0.5f)
        {
            _fUpdateChangeCityTime = 0;
        }
        else
        {
            return;
        }

        // A negative GetMyState means there is no state to show. Only a change in state type
        // updates the icon, and only changes after the first one also pop the transient notice.
        if (SYSGuildAndGlobleInterface.Instance().GetMyState() >= 0)
        {
            if (m_eMyState != SYSGuildAndGlobleInterface.Instance().GetMyStatyType())
            {
                m_eMyState = SYSGuildAndGlobleInterface.Instance().GetMyStatyType();
                if (m_bStateInit)
                {
                    StartCoroutine(_ShowStateChange(m_eMyState));
                }
                _SetStateTex();
                m_bStateInit = true;
            }
        }
    }

    int m_iStageLeftTime = 0;
    void _UpdateLeftTime()
    {
        // Seconds left in the current stage, clamped at 0. The early return below means the label
        // is reformatted only when the whole-second value changes.
        int leftTime = (int)SYSGuildAndGlobleInterface.Instance().GetStageEndTime() - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
        if (leftTime < 0) leftTime = 0;
        if (m_iStageLeftTime == leftTime)
        {
            return;
        }
        else
        {
            m_iStageLeftTime = leftTime;
        }
        int minute = m_iStageLeftTime / 60;
        int second = m_iStageLeftTime % 60;
        // Up to and including 60 minutes the format is mm:ss, so 3600 s shows "60:00". Beyond that
        // hours are split out: 3725 s gives minute 62, shown as 01:02:05.
        if (minute <= 60)
        {
            m_kLabTime.text = string.Format("{0:D2}:{1:D2}", minute, second);
        }
        else
        {
            int hour = minute / 60;
            minute = minute % 60;
            m_kLabTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
        }
    }

    void _UpdateKickOffTime()
    {
        // For example, a deadline 30 s ahead of server time shows 30. Once it has passed, the tip
        // is hidden and nothing is formatted.
        int time = m_iKickOffTime -(int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
        if(time < 0)
        {
            time = 0;
            if(m_kHangTip.activeSelf)
            {
                m_kHangTip.SetActive(false);
            }
            return;
        }

        // SetActive is only called when the visibility actually changes, not on every frame.
        m_kLabelHang.text = string.Format(ConstString.UI_TeamBattle_Notice46, time);	
        if(!m_kHangTip.activeSelf)
        {
            m_kHangTip.SetActive(true);
        }	
    }

    IEnumerator _ShowStateChange(EActionStateType eState)
    {
        string strText = string.Empty;
        // Only staying, city-fight and moving get a two-second notice banner. Any other state ends
        // the coroutine immediately.
        if (eState == EActionStateType.EAST_Stay)
        {
            strText = "UI/GuildWar/icon_notice03_tex";
        }
        else if (eState == EActionStateType.EAST_Fight_City)
        {
            strText = "UI/GuildWar/icon_notice01_tex";
        }
        else if (eState == EActionStateType.EAST_Move)
        {
            strText = "UI/GuildWar/icon_notice02_tex";
        }
        else
        {
            yield break;
        }
        bool bLoad = RenderUtility.LoadUITexture(m_kTexStateNotice, strText, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED
            , "Common/Bg/Transparent");
        // If the texture fails to load, the banner stays hidden, but it is still switched off
        // after the wait.
        if (bLoad)
        {
            m_kOBJStateNoticeNew.SetActive(true);
        }

        yield return new WaitForSeconds(2);

        m_kOBJStateNoticeNew.SetActive(false);
        yield return null;
    }

	void _SetStateTex()
    {
        string strText = string.Empty;
        // Picks the persistent state icon for the four known states. Any other state hides the
        // icon object.
        if (m_eMyState == EActionStateType.EAST_Fight)
        {
            strText = "UI/GuildWar/icon_startfight_tex";
        }
        else if (m_eMyState == EActionStateType.EAST_Move)
        {
            strText = "UI/GuildWar/icon_walking_tex";
        }
        else if (m_eMyState == EActionStateType.EAST_Fight_City)
        {
            strText = "UI/GuildWar/icon_zhanling_tex";
        }
        else if (m_eMyState == EActionStateType.EAST_Stay)
        {
            strText = "UI/GuildWar/icon_zhushou_tex";
        }
        else
        {
            m_kOBJState.SetActive(false);
        }
        bool bLoad = RenderUtility.LoadUITexture(m_kTexState, strText, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED
            , "Common/Bg/Transparent");
        if (bLoad)
        {
            m_kOBJState.SetActive(true);
        }
    }

    void Update()
    {
        // While the finish button of the parent war UI is visible, all per-frame HUD updates and
        // one-shot notices are paused.
        if (m_kGuildWar.m_kBtnFinish.activeSelf)
        {
            return;
        }

        _UpdateState();
        _UpdateNoticeKillInfo();
        _UpdateLeftTime();
        _UpdateKickOffTime();
        _UpdateBtnState();
        _UpdateHelper();
        _UpdateReward();

        if (m_bShowCooldown)
        {
            m_bShowCooldown = false;
            StartCoroutine(_showCooldown());
        }

        // The flags read below are one-shot signals from the interface. Each is reset right after
        // it is used, so its notice or panel appears once.
        if (SYSGuildAndGlobleInterface.Instance().GetFightingWhenEnter())
        {
            SYSGuildAndGlobleInterface.Instance().SetFightingWhenEnter(false);
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildWar_EnterFightPrompt);
        }

        // A nonzero target building opens the finish-battle confirm panel once, then the value is
        // cleared back to 0.
        if (SYSGuildAndGlobleInterface.Instance().GetTargetBuilding() != 0) // Show Page
        {
            SYSGuildAndGlobleInterface.Instance().SetTargetBuilding(0);
            m_kPanelConfirm.gameObject.SetActive(true);
        }

        if (SYSGuildAndGlobleInterface.Instance().GetJoin())
        {
            uint uTired = SYSGuildAndGlobleInterface.Instance().GetTired();
            m_kBtnTired.SetActive(uTired != 0);
            // Example: tired 5 fails the first test and passes the second, so it takes the middle
            // colour.
            if (uTired < 4)
            {
                m_kTexTired.color = tiredColor[0];
            }
            else if (uTired < 7)
            {
                m_kTexTired.color = tiredColor[1];
            }
            else
            {
                m_kTexTired.color = tiredColor[2];
            }
        }
        else
        {
            m_kBtnTired.SetActive(false);
        }

        if (SYSGuildAndGlobleInterface.Instance().GetDefenceCity() != 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_GuildWar_DefenceAt, SYSGuildAndGlobleInterface.Instance().GetBuildName((int)SYSGuildAndGlobleInterface.Instance().GetDefenceCity())));
            SYSGuildAndGlobleInterface.Instance().SetDefenceCity(0);
        }

        // When the player's battle count reaches the maximum, the used-out notice is shown once.
        // Clearing m_sDefeatEnemy here keeps the "defeated, sent home" notice from firing on a
        // later frame.
        if (!m_bPromptDie && SYSGuildAndGlobleInterface.Instance().GetJoin() && SYSGuildAndGlobleInterface.Instance().GetMyBattleCount() == SYSGuildAndGlobleInterface.Instance().m_iMaxBattleCount)
        {
            m_bPromptDie = true;
            SYSGuildAndGlobleInterface.Instance().m_sDefeatEnemy = string.Empty;
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildWar_UseOut);
        }
        else if (!SYSGuildAndGlobleInterface.Instance().m_bFighting && SYSGuildAndGlobleInterface.Instance().m_sDefeatEnemy != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_GuildWar_DeadToHome, SYSGuildAndGlobleInterface.Instance().m_sDefeatEnemy));
            SYSGuildAndGlobleInterface.Instance().m_sDefeatEnemy = string.Empty;
        }

        if (SYSGuildAndGlobleInterface.Instance().GetKickedFlag())
        {
            SYSGuildAndGlobleInterface.Instance().SetKickedFlag(false);
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildWar_AtHome);
        }

        // The dirty counter changes when the battle data changes. Scores and the path weights,
        // which depend on who owns each city, are then rebuilt together.
        if (m_iDirty != SYSGuildAndGlobleInterface.Instance().GetBattleDirty())
        {
            m_iDirty = SYSGuildAndGlobleInterface.Instance().GetBattleDirty();
            _RefreshUI();
            _refreshPathFinder();
        }
    }

    private IEnumerator _ShowFx()
    {
        // Turning the effect off and back on after m_kDelayShow seconds makes it play again for
        // each reward entry.
        m_kFxRoll.SetActive(false);
        yield return new WaitForSeconds(m_kDelayShow);
        m_kFxRoll.SetActive(true);
    }

    void _UpdateReward()
    {
        // Entries wait through the first 5 seconds after Start and while a previous prompt is
        // still rolling. This takes one entry per call, so prompts appear one after another.
        if(Time.time - m_fEnterTime < 5)
        {
            return;
        }
        if(m_kKillPrompt.Showing())
        {
            return;
        }
        List<T_RewardFeedData> kFeed = SYSGuildAndGlobleInterface.Instance().GetRewardFeedList();
        if (kFeed != null && kFeed.Count > 0)
        {
            List<string> strText = new List<string>();
            T_RewardFeedData kData = kFeed[0];
            kFeed.RemoveAt(0);
            StartCoroutine(_ShowFx());
            // Types 0 and 6 show the kill streak and reward, in yellow below a streak of 5 and red
            // from 5 up. Type 1 shows the terminate text. Other types show no text but still play
            // the effect and add the reward.
            if (kData.feedType == 0 || kData.feedType == 6)//Kill Target
            {
                strText.Add(string.Format(ConstString.UI_GuildKillNum, kData.kill_streak_num));
                strText.Add(string.Format(ConstString.UI_GuildReward, kData.reward_value));

                if (kData.kill_streak_num < 5)
                {
                    m_kKillPrompt.SetData(strText, CustomColor.Yellow);
                }
                else
                {
                    m_kKillPrompt.SetData(strText, CustomColor.Red);
                }
            }
            else if (kData.feedType == 1) // Terminate 
            {
                strText.Add(string.Format(ConstString.UI_GuildTerminate));
                strText.Add(string.Format(ConstString.UI_GuildReward, kData.reward_value));

                m_kKillPrompt.SetData(strText, CustomColor.Red);
            }

            StartCoroutine(_AddRewardNum(kData.reward_value));
        }
    }

    void _UpdateHelper()
    {
        if (!m_bShowHelper)
        {
            return;
        }
        // Waits until the downloaded help texture has loaded, then sizes it to its pixels once and
        // clears the flag.
        if (!m_kTexHelp.m_bLoaded)
        {
            return;
        }
        m_kTexHelp.MakePixelPerfect();
        m_bShowHelper = false;
    }

    private float _fUpdateNoticeKillInfoTime = 0f;
    private float _fShowKillInfoTime = 0f;
    void _UpdateNoticeKillInfo()
    {
        _fUpdateNoticeKillInfoTime += Time.deltaTime;
        // Polls for new kill-info text about every half second.
        if (_fUpdateNoticeKillInfoTime > 0.5f)
        {
            _fUpdateNoticeKillInfoTime = 0;
        }
        else
        {
            return;
        }

        // While the banner is visible this counter acts as a fallback hide. The coroutine normally
        // hides the banner after 7 seconds and resets the counter itself.
        if (m_kOBJKillInfo.activeSelf)
        {
            _fShowKillInfoTime += Time.deltaTime;
            if (_fShowKillInfoTime > 10f)
            {
                m_kOBJKillInfo.SetActive(false);
                _fShowKillInfoTime = 0;
            }
        }
        else
        {
            string strInfo = SYSGuildAndGlobleInterface.Instance().GetNoticeKillInfo();
            // An empty string means no kill notice is pending.
            if (strInfo == string.Empty)
            {
                return;
            }
            StartCoroutine(_ShowNoticeKillInfo(strInfo));
        }
    }

    IEnumerator _ShowNoticeKillInfo(string strText)
    {
        m_kLabKillInfo.text = strText;
        m_kOBJKillInfo.SetActive(true);
        // Rewinds the intro clip so each new notice plays from its start. The outro clip starts
        // after 4 seconds and the banner hides 3 seconds later.
        m_kOBJKillInfo.animation["tip01_01"].time = 0;
        m_kOBJKillInfo.animation.Play("tip01_01");

        yield return new WaitForSeconds(4);

        m_kOBJKillInfo.animation.Play("tip01_02");

        yield return new WaitForSeconds(3);
        m_kOBJKillInfo.SetActive(false);
        _fShowKillInfoTime = 0;
    }

    private void _refreshPathFinder()
    {
        // Spectators never plan moves, so no graph is built for them.
        if (!m_bJoin)
        {
            return;
        }
        // Node i stands for building i+1. A node counts as owned when that building's owner ID
        // equals the player's team ID. A missing building counts as not owned.
        bool[] nodeBelong = new bool[m_siCityCount];
        for (int i = 0; i < m_siCityCount; i++)
        {
            nodeBelong[i] = false;
            T_SYSBuildingData kData = SYSGuildAndGlobleInterface.Instance().GetBuildingData(i + 1);
            if (kData != null)
            {
                if (kData.m_iOwnerID == SYSGuildAndGlobleInterface.Instance().GetMyTeamID())
                {
                    nodeBelong[i] = true;
                }
            }
        }

        List<stEdgeNode> kEdges = new List<stEdgeNode>();
        for (int i = 0; i < m_siCityCount; i++)
        {
            // Visits each unordered pair once, with i < j, and checks both matrix directions
            // because each link was stored in only one direction.
            for (int j = m_siCityCount - 1; j > i; j--)
            {
                if (m_Path[i, j] || m_Path[j, i])
                {
                    int weight = 1;
                    // Weights steer the search through friendly territory. A link between two
                    // owned cities costs 1, a link from owned to unowned costs 10, and a link
                    // between two unowned cities costs 10000. So a route of three owned links (3)
                    // beats a single link into enemy ground followed by an enemy-to-enemy link
                    // (10010).
                    if (nodeBelong[i] && nodeBelong[j])
                    {
                        weight = 1;
                    }
                    else if (nodeBelong[i] != nodeBelong[j])
                    {
                        weight = 10;
                    }
                    else
                    {
                        weight = 10000;
                    }
                    stEdgeNode kNode = new stEdgeNode(i, j, weight);
                    kEdges.Add(kNode);
                }
            }
        }
        // Replaces the shared graph, passing node indices 0 and 11 along with the edge list.
        m_PathFinder.MakeGraph(0, 11, kEdges);
    }

    IEnumerator _showCooldown()
    {
        // Hides the main HUD and shows the countdown number textures from the last index down to
        // 0, one second apart, with a ready sound.
        int cooldown = m_kCoolDownNum.Length;
        m_kObjs.SetActive(false);
        m_kNum.SetActive(true);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, "GuildWar/Ready");
		while (cooldown > 0)
		{
			m_kCoolDownNum[cooldown - 1].gameObject.SetActive(true);
			yield return new WaitForSeconds(1.0f);
			--cooldown;
		}

        // After the countdown the HUD comes back with all popup buttons closed. Stage-dependent
        // visibility is recomputed the same way Start does it, and the looping fight music starts.
        m_kCoolDownNum[0].gameObject.SetActive(false);
        m_kObjs.SetActive(true);
        m_kNum.SetActive(false);

        m_kBtnDetail.SetActive(false);
        m_kBtnMove.SetActive(false);
        m_kBtnDefend.SetActive(false);
        m_kBtnFight.SetActive(false);
        m_kHelpPanel.SetActive(false);
		
		m_kOBJStateNoticeNew.SetActive(false);
		
        m_kLabDeploy.gameObject.SetActive(false);
        m_kScoreBar.SetActive(!(SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Deploy));
        m_kBtnGlobal.SetActive(!(SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Deploy));
        m_kBtnFocus.SetActive(false);
        m_kBtnAdd.SetActive((SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Begin) && SYSGuildAndGlobleInterface.Instance().GetJoin());	

        AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_Guild, "GuildWar/GuildWar_fight", true);
    }

    private void ShowCoolDown()
    {
        m_bShowCooldown = true;
    }

    private void _RefreshUI()
    {
        m_kLabRedScore.text = SYSGuildAndGlobleInterface.Instance().GetPointRed().ToString();
        m_kLabBlueScore.text = SYSGuildAndGlobleInterface.Instance().GetPointBlue().ToString();
        if (SYSGuildAndGlobleInterface.Instance().GetJoin())
        {
            m_kUIResIcon.gameObject.SetActive(true);
            // Remaining battles are the maximum minus the battles used. Spectators get placeholder
            // texts instead of the kill and battle numbers.
            m_kLabBattleCount.text = ConstString.UI_Guild_War_Battle_Num + (SYSGuildAndGlobleInterface.Instance().m_iMaxBattleCount - SYSGuildAndGlobleInterface.Instance().GetMyBattleCount()).ToString();
        }
        else
        {
            m_kUIResIcon.gameObject.SetActive(false);
            m_kLabKillNum.text = ConstString.UI_GuildWar_Other1;
            m_kLabBattleCount.text = ConstString.UI_GuildWar_Other2;
        }

        // The bool casts use Unity's object test, so these optional labels are skipped when they
        // are not assigned or have been destroyed.
        if ((bool)m_kLabZhanliValue)
        {
            m_kLabZhanliValue.text = ConstString.Title_MaxZhanli + PlayerData.Instance().GetReservedInt32Value(0).ToString();
        }
        if ((bool)m_kLabZhanliLevel)
        {
            m_kLabZhanliLevel.text = String.Empty;
        }

        ShowPlayerAvatarIcon();
    }

    IEnumerator _AddRewardNum(uint rewardNum)
    {
        // Starts counting up after three quarters of the prompt's display time. The total is
        // updated first, so an overlapping coroutine starts from the new value.
        yield return new WaitForSeconds(m_kKillPrompt.m_kTime * 0.75f);
        uint oldValue = m_nRewardNum;
        m_nRewardNum += rewardNum;
        float timeNow = Time.time;
        while (Time.time - timeNow < 1.0f)
        {
            // Lerp clamps t to 0..1 over one second. Example: going from 100 to 150, after half a
            // second the label shows 125. The exact final value is written after the loop.
            int tmp = (int)Mathf.Lerp(oldValue, m_nRewardNum, Time.time - timeNow);
            m_kLabKillNum.text = tmp.ToString();
            yield return null;
        }
        m_kLabKillNum.text = m_nRewardNum.ToString();
    }

    void OnBtnHead(GameObject kGo)
    {
        // Opens the formation scene for the battle type this panel is in.
        EBattleType battleType = SYSGuildAndGlobleInterface.Instance().isInGuildBattle ? EBattleType.EBT_Guild : EBattleType.EBT_Global;
        SYSBuzhen.Instance().EnterBuzhenScene(battleType);
    }

    void OnBtnChat(GameObject kGo)
    {
        // Opens full-screen chat on the war's channel (group for a guild battle, team otherwise)
        // when the chat component is present.
        GameObject chatUI = UIManager.Instance().ShowUI(FULLSCREENUI.UI_CHAT);

        UIChat chat = chatUI.GetComponent<UIChat>();
        if (chat != null)
        {
            chat.SetDefaultChannel(m_eWarType);
        }
    }

    void OnEnable()
    {
        
    }

    void OnBtnRank(GameObject kGo)
    {
        m_kGuildWar.ShowRankView();
    }

    void OnBtnInfo(GameObject kGo)
    {
        // Asks the interface to refresh the feed before the parent UI shows the info view.
        SYSGuildAndGlobleInterface.Instance().RefreshFeed();
        m_kGuildWar.ShowInfoView();
    }

    void OnBtnGlobal(GameObject kGo)
    {
        // Switches the shared current view to the global map.
        SYSGuildAndGlobleInterface.Instance().m_eCurrentView = EViewType.EVT_Global;
    }

    void OnBtnQuit(GameObject kGo)
    {
        UIManager.Instance().ShowConfirmAskUI(ConstString.UI_GuildWar_Quit, Quit);
    }

    void Quit()
    {
        // Shared by the confirmed quit button and the auto-kick message. It closes this battle UI,
        // resets the view, and returns to the guild scene or the last scene before the battle.
        UIManager.Instance().CloseUI(FULLSCREENUI.UI_Guild_War_Battle);
        SYSGuildAndGlobleInterface.Instance().m_eCurrentView = EViewType.EVT_None;

        if(SYSGuildAndGlobleInterface.Instance().isInGuildBattle)
        {
            SYSGuild.Instance().EnterGuildScene();
        }
        else
        {
            Game.Instance().LoadScene(SYSInfoSystem.Instance().GetLastScene());
        }        
    }

    void _HidePopBtns()
    {
        StartCoroutine(HidePopBtns());
    }

    IEnumerator HidePopBtns()
    {
        // Plays the popup-closing animation and hides the buttons and the mini chat only after 2
        // seconds, so the animation can finish first.
        m_kBtnPos.animation.Play("OBJ_point02");
        yield return new WaitForSeconds(2f);

        m_kBtnDetail.SetActive(false);
        m_kBtnMove.SetActive(false);
        m_kBtnDefend.SetActive(false);
        m_kBtnFight.SetActive(false);
        m_kBtnFocus.SetActive(false);
		m_kPanelChat.gameObject.SetActive(false);
    }

    void OnBtnDetail(GameObject go)
    {
        // Opens the detail view for the selected city and sends the request for that city's action
        // data.
        if (m_iCityID <= 0)
        {
            return;
        }
        SYSGuildAndGlobleInterface.Instance().m_eCurrentView = EViewType.EVT_Detail;
        SYSGuildAndGlobleInterface.Instance().m_iCityID = m_iCityID;
        SYSGuildAndGlobleInterface.Instance().ReqGuildWarAct(m_iCityID);

        _HidePopBtns();
    }

    void OnBtnMove(GameObject go)
    {
        if (m_iCityID <= 0)
        {
            return;
        }
        // The order of checks matters: first battles must remain, then the player must not already
        // be moving or fighting. Each failure shows a message box and sends nothing.
        if (SYSGuildAndGlobleInterface.Instance().m_iMaxBattleCount - SYSGuildAndGlobleInterface.Instance().GetMyBattleCount() <= 0)
        {
            UIManager.Instance().ShowMessageUI(ConstString.UI_GuildWar_Have_No_Battle_Count);
            return;
        }
        if(SYSGuildAndGlobleInterface.Instance().GetMyStatyType() == EActionStateType.EAST_Move)
        {
            UIManager.Instance().ShowMessageUI(ConstString.UI_GuildWar_NoAction_Move);
            return;
        }
        else if(SYSGuildAndGlobleInterface.Instance().GetMyStatyType() == EActionStateType.EAST_Fight)
        {
            UIManager.Instance().ShowMessageUI(ConstString.UI_GuildWar_NoAction_Fight);
            return;
        }

        List<uint> path = new List<uint>();
        // The search uses 0-based node indices, so city IDs are reduced by 1. Example: moving from
        // city 1 to city 6 searches node 0 to node 5, and the returned nodes are raised by 1 back
        // into city IDs for the request. If no route is found, nothing happens.
        if (!m_PathFinder.Search((uint)(SYSGuildAndGlobleInterface.Instance().GetMyCityID() - 1),
                          (uint)(m_iCityID - 1), path))
        {
            return;
        }
        for (int i = 0; i < path.Count; ++i)
        {
            path[i] = path[i] + 1;
        }
		
		if(go == m_kBtnMove)
		{
			AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, "GuildWar/Move");
		}
		else
		{
			AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, "GuildWar/Fight");
		}
        if (SYSGuildAndGlobleInterface.Instance().m_iMaxBattleCount - SYSGuildAndGlobleInterface.Instance().GetMyBattleCount() <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildWar_Have_No_Battle_Count);
            return;
        }

        // A state of 1 shows the entered-fight prompt instead of sending a move.
        if (SYSGuildAndGlobleInterface.Instance().GetMyState() == 1)
		{
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildWar_EnterFightPrompt);
			return;
		}

        // Sends the target and route, closes the popup, and sets the interface's stage-deploy
        // flag.
        SYSGuildAndGlobleInterface.Instance().ReqBattleWarActMoveTo((uint)m_iCityID, path);
        _HidePopBtns();
        SYSGuildAndGlobleInterface.Instance().m_bStageDeploy = true;
    }

    void OnBtnDefend(GameObject go)
    {
        if (m_iCityID <= 0)
        {
            return;
        }
        // Sends a deploy request for the selected city, closes the popup, and sets the
        // stage-deploy flag.
        SYSGuildAndGlobleInterface.Instance().ReqBattleWarActDeploy((uint)m_iCityID);
        _HidePopBtns();
        SYSGuildAndGlobleInterface.Instance().m_bStageDeploy = true;
    }

    void OnBtnAdd(GameObject go)
    {
        // Extra battles can only be bought once at least 5 have been used. The price tier is the
        // next purchase number, so after 2 purchases the tier-3 row supplies the cost in the
        // confirm text.
        if (SYSGuildAndGlobleInterface.Instance().GetMyBattleCount() < 5)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildWar_CannotBuy);
            return;
        }
        CSVGuildBuy.Item kItem = CSVGuildBuy.Instance().GetItem((int)SYSGuildAndGlobleInterface.Instance().GetBuyCount() + 1);
        if (null != kItem)
        {
            UIManager.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_GuildWar_Buy, kItem.nCost), OnReqAddBattleCountOk);
        }
    }

    void OnReqAddBattleCountOk()
    {
        // Looks up the tier again when the purchase is confirmed, and checks money against its
        // cost before asking the server to buy.
        CSVGuildBuy.Item kItem = CSVGuildBuy.Instance().GetItem((int)SYSGuildAndGlobleInterface.Instance().GetBuyCount() + 1);
        if (null == kItem)
            return;

        if (SYSInfoSystem.Instance().GetMoney() < kItem.nCost)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.MoneyNotEnough);
            return;
        }

        SYSGuildAndGlobleInterface.Instance().ReqBuyCount();
    }

    void OnBtnTired(GameObject go, bool press)
    {
        if (press)
        {
            GameObject tip = UIManager.Instance().ShowTip();
            if (tip == null)
            {
                return;
            }

            m_kTips = tip.GetComponent<UITip>();
            // The percentage shown alongside the tired value is ten times the value, capped at 75.
            // For example, tired 3 shows 30 and tired 9 shows 75.
            int sound = (int)SYSGuildAndGlobleInterface.Instance().GetTired() * 10;
            if (sound > 75)
            {
                sound = 75;
            }
            m_kTips.SetCommonText(SYSInfoSystem.Instance().GetNormalTextData(ConstString.UI_Guild_Tired,
                string.Format(ConstString.UI_Guild_Tired_Content, SYSGuildAndGlobleInterface.Instance().GetTired(), sound))); 
        }
        else
        {
            // Release closes the tip opened by the matching press, using the reference saved in
            // m_kTips.
            m_kTips.CloseTip(null);
        }

    }

    public void ShowActionButton(bool bShow, int iCityID, List<uint> path)
    {
        // All popup buttons start hidden. If a winner is already decided or the popup is being
        // closed, only the mini chat comes back, and the selected city is left unchanged.
        m_kBtnDetail.SetActive(false);
        m_kBtnMove.SetActive(false);
        m_kBtnDefend.SetActive(false);
        m_kBtnFight.SetActive(false);
        m_kBtnFocus.SetActive(false);
        if (SYSGuildAndGlobleInterface.Instance().GetIDWin() != 0 || bShow == false)
        {
            m_kPanelChat.gameObject.SetActive(true);
            return;
        }
        m_kPanelChat.gameObject.SetActive(false);

        T_SYSBuildingData kData = SYSGuildAndGlobleInterface.Instance().GetBuildingData(iCityID);
        // Spectators can only open details, and the tapped city is selected no matter what its
        // building data holds.
        if (!m_bJoin)
        {
            m_kBtnDetail.SetActive(true);
            m_iCityID = iCityID;
        }
        else if (kData != null)
        {
            // Tapping the player's own current city gives the detail button. It also gives the
            // focus command in SD_Begin when the player holds a title.
            if (SYSGuildAndGlobleInterface.Instance().GetMyCityID() == iCityID)
            {
                m_kBtnDetail.SetActive(true);
                if (SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Begin)
                {
                    m_kBtnFocus.SetActive(SYSGuildAndGlobleInterface.Instance().GetTitleID() != 0);
                }
            }
            else if (SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Deploy)
            {
                if (SYSGuildAndGlobleInterface.Instance().GetMyTeamID() == kData.m_iOwnerID)
                {
                    m_kBtnDetail.SetActive(true);
                    m_kBtnDefend.SetActive(true);
                }
            }
            else if (SYSGuildAndGlobleInterface.Instance().GetStageFlag(EBattleSytem.EVT_None) == (uint)EStageDesignDefine.SD_Begin)
            {
                T_BattleWarriorData kWarrior = SYSGuildAndGlobleInterface.Instance().GetWarriorData((int)PlayerData.Instance().GetPlayerID());
                m_kBtnFocus.SetActive(SYSGuildAndGlobleInterface.Instance().GetTitleID() != 0);
                // The player gets only details when they have not been placed yet, when the path
                // preview is guiding, when there is no warrior data, or when the warrior is
                // between two buildings.
                if (SYSGuildAndGlobleInterface.Instance().GetMyCityID() == 0
                    || SYSGuildAndGlobleInterface.Instance().GetPreviewPath() == EGuideState.Guiding
                    || kWarrior == null || kWarrior.m_iFromBuilding != kWarrior.m_iToBuilding)
                {
                    m_kBtnDetail.SetActive(true);
                }
                else if (SYSGuildAndGlobleInterface.Instance().GetMyTeamID() == kData.m_iOwnerID)
                {
                    // For a friendly city, a move is offered when the warrior's state is not 1 and
                    // a route exists. The 0-based start node is then inserted at the front, so
                    // path holds the whole preview route from the current city, and the preview
                    // state is set.
                    if (kWarrior.m_iState != 1 && path != null && m_PathFinder.Search((uint)(SYSGuildAndGlobleInterface.Instance().GetMyCityID() - 1),
                        (uint)(iCityID - 1), path))
                    {
                        m_kBtnDetail.SetActive(true);
                        m_kBtnMove.SetActive(true);
                        path.Insert(0, (uint)(SYSGuildAndGlobleInterface.Instance().GetMyCityID() - 1));
                        SYSGuildAndGlobleInterface.Instance().SetPreviewPath(EGuideState.Preview);
                    }
                    else
                    {
                        //不能行军赋空曾经的行军路线 避免为预览状态发送的时候出图
                        if (path != null)
                        {
                            path.Clear();
                        }
                        m_kBtnDetail.SetActive(true);
                    }
                }
                else
                {
                    // For a city owned by another team, a found route offers the fight button with
                    // the same start-node insertion and preview state. With no path list given,
                    // only details are offered.
                    if (path != null)
                    {
                        if (!m_PathFinder.Search((uint)(SYSGuildAndGlobleInterface.Instance().GetMyCityID() - 1),
                            (uint)(iCityID - 1), path))
                        {
                            //不能行军赋空曾经的行军路线 避免为预览状态发送的时候出图
                            path.Clear();
                            m_kBtnDetail.SetActive(true);
                        }
                        else
                        {
                            m_kBtnDetail.SetActive(true);
                            m_kBtnFight.SetActive(true);
                            path.Insert(0, (uint)(SYSGuildAndGlobleInterface.Instance().GetMyCityID() - 1));
                            SYSGuildAndGlobleInterface.Instance().SetPreviewPath(EGuideState.Preview);
                        }
                    }
                    else
                    {
                        m_kBtnDetail.SetActive(true);
                    }
                }
            }
            if (!bShow)
            {
                iCityID = 0;
            }
            // Records the city only when its building data exists, so tapping an unknown city
            // keeps the previous selection.
            m_iCityID = iCityID;
        }
        // The popup-opening animation plays even when only the detail button ended up visible.
        m_kBtnPos.animation.Play("OBJ_point01");
    }

    void _UpdateBtnState()
    {
        // Keeps each visible popup object at the same world height as the animated anchor every
        // frame.
        _UpdateBtnPos(m_kOBJMoveAction);
        _UpdateBtnPos(m_kBtnFocus);
        _UpdateBtnPos(m_kBtnDetail);

        bool bForbiddenMove = false;
        // The move-blocked overlay covers the action buttons when no battles remain or when the
        // player is already moving or fighting. It is evaluated only while an action button is
        // visible.
        if (m_kBtnMove.activeSelf || m_kBtnFight.activeSelf || m_kBtnDefend.activeSelf)
        {
            if (SYSGuildAndGlobleInterface.Instance().m_iMaxBattleCount - SYSGuildAndGlobleInterface.Instance().GetMyBattleCount() <= 0)
            {
                bForbiddenMove = true;
            }
            if (SYSGuildAndGlobleInterface.Instance().GetMyStatyType() == EActionStateType.EAST_Move)
            {
                bForbiddenMove = true;
            }
            else if (SYSGuildAndGlobleInterface.Instance().GetMyStatyType() == EActionStateType.EAST_Fight)
            {
                bForbiddenMove = true;
            }
        }
        if (m_kBtnForbiddenMove.activeSelf != bForbiddenMove)
        {
            m_kBtnForbiddenMove.SetActive(bForbiddenMove);
        }

        bForbiddenMove = false;
        // The focus-blocked overlay shows for 20 seconds after GetLastCmdTime. The overlays are
        // toggled only when their value differs, to avoid calling SetActive every frame.
        if (m_kBtnFocus.activeSelf && Time.time - SYSGuildAndGlobleInterface.Instance().GetLastCmdTime() < 20.0f)
        {
            bForbiddenMove = true;
        }
        if (m_kBtnForbiddenFocus.activeSelf != bForbiddenMove)
        {
            m_kBtnForbiddenFocus.SetActive(bForbiddenMove);
        }
    }

    void _UpdateBtnPos(GameObject obj)
    {
        // Only the y coordinate is copied from m_kBtnPos. Hidden objects and objects already at
        // that height are left as they are.
        if (obj.activeSelf)
        {
            if (m_kBtnPos.transform.position.y != obj.transform.position.y)
            {
                Vector3 newPos = obj.transform.position;
                newPos.y = m_kBtnPos.transform.position.y;
                obj.transform.position = newPos;
            }
        }
    }

    public void _UpdataNamePos()
    {

    }

    private void OnClose()
    {
        StartCoroutine(close());
    }

    IEnumerator close()
    {
        // Plays the closing clip with input disabled. Colliders are not switched back on here, so
        // the panel stays non-interactive after closing.
        m_kPanelAnimation.Play(m_kEnterAni[1]);
        m_kPanelSwitch.SetCollider(false);
        while (m_kPanelAnimation.isPlaying)
        {
            yield return null;
        }
    }

    private void OnOpen()
    {
        // If the countdown was showing when the panel reopened, the main objects are restored and
        // the number is hidden. Colliders come back only after the enter clip finishes.
        if (m_kNum.activeSelf)
        {
            m_kObjs.SetActive(true);
            m_kNum.SetActive(false);
        }
        StartCoroutine(enter());
    }

    IEnumerator enter()
    {
        m_kPanelAnimation.Play(m_kEnterAni[0]);
        m_kPanelSwitch.SetCollider(false);
        while (m_kPanelAnimation.isPlaying)
        {
            yield return null;
        }
        m_kPanelSwitch.SetCollider(true);
    }

    private void DisableColldier()
    {
        m_kPanelSwitch.SetCollider(false);
    }

    private void EnableColldier()
    {
        m_kPanelSwitch.SetCollider(true);
    }

    private void EnterKickOffTime(int itime)
    {
        // Stores the server-time deadline carried by the enter-auto-state message.
        m_iKickOffTime = itime;
    }

    private void LeaveKickTime()
    {
        m_iKickOffTime = 0;
    }

    private void OnShowParam(GameObject kGo)
    {
        // Shows the same scaled-by-10000 coefficient as the Start label, for example 8000 shown as
        // 0.8, inside the rule text tip.
        float coef = GetCurFightParam() / 10000.0f;
        string rule = string.Format(ConstString.UI_GuildWar_Notice08, coef.ToString());
        GameObject go = UIManager.Instance().ShowTip();
        UITip tip = go.GetComponent<UITip>();
        if (tip == null)
        {
            return;
        }

        tip.SetCommonText((SYSInfoSystem.Instance().GetNormalTextData(ConstString.UI_GuildWar_Notice09, rule)));
    }

    int GetCurFightParam()
    {
        // Returns 1 when the season has not reached round 1 or when the player's guild is not in
        // that round's pairing list.
        int param = 1;
        SCGuildWarPairInfo info = SYSGuildBattleSystem.Instance().GetGuildWarSituation();

        int guild_id = (int)info.guild_id;
        int round_idx = (int)info.season_info.round_idx;
        if (round_idx < 1)
        {
            return param;
        }

        // round_idx is 1-based, so round 2 reads pairs[1]. The first pairing that contains the
        // player's guild on either side decides the result.
        for (int i = 0; i < info.pairs[round_idx - 1].pairs.Count; ++i)
        {
            if (info.pairs[round_idx - 1].pairs[i].guild_info_a.guild_id == (uint)guild_id || info.pairs[round_idx - 1].pairs[i].guild_info_b.guild_id == (uint)guild_id)
            {
                // Sums both guilds' fighting power. For example, 300000 and 500000 give 800000,
                // which is then looked up in the coefficient table.
                int totalPower = (int)(info.pairs[round_idx - 1].pairs[i].guild_info_a.total_fighting + info.pairs[round_idx - 1].pairs[i].guild_info_b.total_fighting);
                param = GetCSVParam(totalPower);
                break;
            }
        }
        return param;
    }

    int GetCSVParam(int nTotalPower)
    {
        int param = 0;

        // Scans every table row and keeps the coefficient of the last row, in enumeration order,
        // whose fighting threshold is at or below the total. If no row matches, the result is 0.
        // With rows enumerated in ascending order (0, 500000, 1000000), a power of 800000 takes
        // the 500000 row.
        foreach (KeyValuePair<int, CSVGuildWarRewardCoef.Item> iter in CSVGuildWarRewardCoef.Instance().m_kItems)
        {
            CSVGuildWarRewardCoef.Item kItem = iter.Value;
            if (nTotalPower >= kItem.nFighting)
            {
                param = kItem.nCoef;
            }
        }

        return param;
    }

    private void ShowPlayerAvatarIcon()
    {
        // Creates the avatar icon once, under the parent of the head texture, with a fixed local
        // offset. Later calls only push the current self avatar data.
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = UIManager.Instance().GetPlayerAvatarIcon(m_kTexHead.gameObject.transform.parent.gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(5.0f, -8.0f, -1.0f);
            m_kHeadIcon.gameObject.SetActive(true);
        }

        m_kHeadIcon.SetData(SYSPlayerAvatarIconSystem.Instance().GetSelfAvatarData());
    }
}
