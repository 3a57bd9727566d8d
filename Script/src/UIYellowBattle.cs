/*
 * Drives the full-screen Yellow Battle activity screen. Each frame it reads state from the
 * activity system singleton and redraws the rank lists, the player's fatigue, the NPC buttons, a
 * scrolling notice and a matching animation. Start binds the screen to the current activity only
 * when that activity's table row has type 5; otherwise the system reference stays null and Update,
 * the rest coroutine and the gain coroutine do nothing. Update routes each frame to one of three
 * views: an over panel when the activity zhanli reaches zero, a timed matching sequence when a
 * battle level is set, or a full RefreshBattle when the system's dirty flag changes. Coroutines
 * run the timed effects and share flags with Update; OnDisable resets those flags so the next
 * opening starts clean.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Inspector-wired view. m_kSpriteNPC and m_kBtnNpc are indexed 0 to 2 by NPC slot, and the rank
/// label arrays hold Max_RankPlayers entries.
/// </summary>
public class UIYellowBattle : MonoBehaviour
{
    public GameObject m_kPanelMate;
    public GameObject m_kPanelNotice;
    public GameObject m_kPanelMessageBox;
    public GameObject m_kPanelRoot;
    public GameObject m_kPanelOver;
    /// <summary>
    /// One filler per visible rank row. RefreshRankList fills them from index 0 upward and hides
    /// the rest.
    /// </summary>
    public CP_LabelFiller[] m_arrRankFiller;
    public UILabel[] m_arrLabRankKillNum = new UILabel[Max_RankPlayers];
    public UILabel[] m_arrLabRankNames = new UILabel[Max_RankPlayers];
    public UILabel m_kPromptInfo;
    public UILabel m_kLabPlayerKillNum;
    public UILabel m_kLabZhanliPercent;
    public GameObject m_kBtnRecover;
    public UISlider m_kSliderStrength;
    public UILabel m_kLabStrengthPercent;
    public GameObject m_kSprResting;
    public UILabel m_kLabelGain;
    public GameObject m_kRestTime;
    public UILabel m_kLabelMinute;
    public UILabel m_kLabelSecond;

    public UIGrid m_kTitleGrid;
    public SpringPanel m_kSp;

    /// <summary>
    /// Three title anchors: left slot, centre slot and right slot. RefreshTitle blends each label
    /// between the centre and the side slot it sits on.
    /// </summary>
    private Vector3[] m_kTitlePos = new Vector3[3];
    /// <summary>
    /// Stays -1 until RefreshTitle first centres a title. 0 selects the player ranking and fatigue
    /// view; 1 selects the guild view.
    /// </summary>
    private int m_curRankType = -1;
    /// <summary>
    /// Key 0 is the label under Button_Item1; key 1 is the other title label.
    /// </summary>
    private Dictionary<int, UILabel> m_kTitles = new Dictionary<int, UILabel>();

    public Vector3 LableSmallSize;
    public Color LableSmallColor;
    public Vector3 LableNormalSize;
    public Color LableNormalColor;
    public float m_fTitleNormalYPos;
    public float m_fTitleSmallYPos;

    /// <summary>
    /// Seconds left in the rest countdown. While it is non-zero, the rest coroutine will not start
    /// a second countdown.
    /// </summary>
    private int m_nLeftRestTime;
    /// <summary>
    /// True while the rest coroutine is polling the server after its countdown ends.
    /// </summary>
    private bool m_bSending = false;

    public UITexture[] m_kSpriteNPC;
    public GameObject[] m_kBtnNpc = new GameObject[3];
    public GameObject m_kNPCSpeech;
    public UITexture m_kSpriteNPCSpeech;
    public UILabel m_kLabNpcName;
    public UILabel m_kLabNpcWordsLine;
    /// <summary>
    /// Speech portrait names, indexed by NPC value minus one, the same slots as m_kSpriteNPC and
    /// m_kBtnNpc.
    /// </summary>
    string[] m_arrSpriteSpeechName = { "npc1012", "npc1002", "npc1013" };

    public UILabel m_kLabLeftZhanli;
    public UILabel m_kLabEnemyName;
    public UILabel m_kLabEnemyZhanli;
    public UITexture m_kTexEnemyRole;
    public UITexture m_kTexEnemyBroder;
    public UITexture m_kEnemyNPCHead;

    public UIPanel m_kClipPanel;
    public UILabel m_kText;

    public GameObject m_kFxRest;
    public GameObject m_kFxGainFatigue;
    public GameObject m_kFxMatch;
    public GameObject m_kFxEncourage;

    public GameObject m_kBtnHelp;
    public GameObject m_kBtnClose;

    /// <summary>
    /// Set by EnterMate on the first matching frame, so that later frames go to RefreshMate.
    /// </summary>
    private bool m_bEnterMate = false;
    /// <summary>
    /// Turns true after m_fMateShowTime seconds. Both matching coroutines keep spinning until they
    /// see it, then show the real enemy.
    /// </summary>
    private bool m_bRandShowOver = false;
    /// <summary>
    /// Time since matching began, summed from Time.deltaTime.
    /// </summary>
    private float m_fMateDeltaTime = 0.0f;
    private const float m_fMateShowTime = 3.0f;   // 配对3秒

    private const int Max_RankPlayers = 10;
    /// <summary>
    /// Added to the capped fatigue to give the kill-state percentage shown in the player view.
    /// </summary>
    private const int BasePercent = 25;
    private const int FullStrength = 100;
    /// <summary>
    /// Notice scroll speed, multiplied by the label's x scale and the frame time.
    /// </summary>
    private const float Speed = 3.0f;

    /// <summary>
    /// The head, body and border lists hold distinct texture names from the battle level table and
    /// are filled in Start.
    /// </summary>
    private List<string> m_kListSmallHead = new List<string>();
    private List<string> m_arrBigNpc = new List<string>();
    private List<string> m_kListTexArrNpcBroder = new List<string>();
    private const int NPC_Show_Count = 3;

    private int m_nActivityID = 0;
    private long m_nActivityZhanli = 0;
    private SYSActivityYellowBattle m_kSYSActivityYellowBattle = null;
    /// <summary>
    /// Last dirty flag seen from the activity system. Starting at -1 forces a first refresh unless
    /// the system also reports -1.
    /// </summary>
    private int m_nDirtyFlag = -1;

    private const string m_strAudioBackground = "Audio/Activity/YellowBattle/bg";
    private const string m_strAudioMatching = "Audio/Activity/YellowBattle/match";
    private const string m_strAudioWeakEnemy = "Audio/Activity/YellowBattle/weak";
    private const string m_strAudioStrongEnemy = "Audio/Activity/YellowBattle/strong";

    /// <summary>
    /// Caches the title labels and hooks a click on each label's parent button. Dictionary.Add
    /// throws on a repeated key, so the grid can hold only one label under Button_Item1 and one
    /// label elsewhere.
    /// </summary>
    void Awake()
    {
        m_kTitlePos[0] = new Vector3(-30.0f, -10.0f, -1f);
        m_kTitlePos[1] = new Vector3(0, 0, -1f);
        m_kTitlePos[2] = new Vector3(30.0f, -10.0f, -1f);

        UILabel[] kLabels = m_kTitleGrid.GetComponentsInChildren<UILabel>();
        foreach (UILabel kLabel in kLabels)
        {
            if (kLabel.transform.parent.name == "Button_Item1")
            {
                m_kTitles.Add(0, kLabel);
            }
            else
            {
                m_kTitles.Add(1, kLabel);
            }

            UIEventListener.Get(kLabel.transform.parent.gameObject).onClick += OnNameClick;
        }
    }

    /// <summary>
    /// Binds to the current activity and sets the initial UI state. The cast to
    /// SYSActivityYellowBattle happens only after the table confirms type 5; any other activity
    /// leaves m_kSYSActivityYellowBattle null, which the null checks throughout treat as inactive.
    /// </summary>
    void Start()
    {
        m_nActivityID = Singleton<SYSActivitySystem>.Instance().GetCurrentActivityID();
        CSVActivity.Item kActivityItem = CSVActivity.Instance().GetItem(m_nActivityID);
        if (null == kActivityItem || kActivityItem.nType != 5)
        {
            return;
        }

        m_kSYSActivityYellowBattle = (SYSActivityYellowBattle)(Singleton<SYSActivitySystem>.Instance().GetAcivity(m_nActivityID));
        // Marks the UI open and the player inside the event. Afterwards OnEnable and OnDisable
        // toggle the open flag, and EnterMate clears it.
        m_kSYSActivityYellowBattle.SetUIOpen(true);
        m_kSYSActivityYellowBattle.SetInYellowBattle(true);

        m_kNPCSpeech.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            m_kSpriteNPC[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < Max_RankPlayers; i += 2)
        {
            m_arrLabRankKillNum[i].text = string.Empty;
            m_arrLabRankNames[i].text = string.Empty;
        }

        m_kLabPlayerKillNum.text = string.Empty;
        m_kLabZhanliPercent.text = string.Empty;
        m_kLabStrengthPercent.text = string.Empty;
        m_kLabEnemyZhanli.text = string.Empty;
        m_kLabEnemyName.text = string.Empty;
        m_kLabEnemyName.gameObject.SetActive(false);

        Singleton<UIManager>.Instance().AddTitleToPanel(m_kPanelRoot, true, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        m_kPanelMate.SetActive(false);
        m_kPanelMessageBox.SetActive(false);
        m_kTexEnemyRole.gameObject.SetActive(false);
        UIEventListener.Get(m_kBtnNpc[0]).onClick += OnClickNPC1;
        UIEventListener.Get(m_kBtnNpc[1]).onClick += OnClickNPC2;
        UIEventListener.Get(m_kBtnNpc[2]).onClick += OnClickNPC3;
        UIEventListener.Get(m_kBtnRecover).onClick += OnRecover;
        UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;
        // The close button's handler is assigned, replacing any earlier one, while the other
        // buttons add theirs.
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;

        // These texture pools feed the matching roulette; _showHead requires the head and body
        // lists to have the same length.
        m_kListSmallHead = GetEnemyHeadTexList();
        m_arrBigNpc = GetEnemyBodyTexList();
        m_kListTexArrNpcBroder = GetEnemyBroderTexList();
    }

    private void OnClose(GameObject kGo)
    {
        CloseUI();
    }

    /// <summary>
    /// Ignored while the matching panel is showing. Otherwise closes the screen and clears the
    /// in-event flag.
    /// </summary>
    private void OnTitleReturn()
    {
        if (m_kPanelMate.activeSelf)
        {
            return;
        }

        CloseUI();
        if (null != m_kSYSActivityYellowBattle)
        {
            m_kSYSActivityYellowBattle.SetInYellowBattle(false);
        }
    }

    /// <summary>
    /// Closes this screen, then opens the daily play screen only if it is not already open.
    /// </summary>
    private void CloseUI()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Activity_YellowBattle);
        if (!Singleton<UIManager>.Instance().IsUIOpened(FULLSCREENUI.UI_Play_Daily))
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Play_Daily, 1, 0);
        }
    }

    /// <summary>
    /// Order matters: RefreshTitle runs first, so m_curRankType is set before RefreshBattle fills
    /// the rank and player data.
    /// </summary>
    void Update()
    {
        if (null == m_kSYSActivityYellowBattle)
        {
            return;
        }

        RefreshTitle();       

        // Zero or negative activity zhanli ends play. One last RefreshBattle draws the final
        // values, then the over panel stays up and every later frame returns here until zhanli is
        // positive again.
        if (m_kSYSActivityYellowBattle.GetActivityZhanli() <= 0)
        {
            if (!m_kPanelOver.activeSelf)
            {
                RefreshBattle();
                m_kPanelOver.SetActive(true);
            }
            return;
        }
        else
        {
            if (m_kPanelOver.activeSelf)
            {
                m_kPanelOver.SetActive(false);
            }
        }

        // 首次进入活动
        if (m_kSYSActivityYellowBattle.GetFirstEnter())
        {
            m_kSYSActivityYellowBattle.SetFirstEnter(false);
            m_kFxEncourage.SetActive(true);
        }

        // Scrolls the notice every frame, matching frames included.
        UpdateNotice();
        // 入配对
        if (m_kSYSActivityYellowBattle.GetBattleLevel() != 0)
        {
            UpdateMate();
        }
        else
        {
            // Redraws only when the system's dirty flag differs from the last one seen, so an
            // unchanged state costs nothing per frame.
            if (m_nDirtyFlag == m_kSYSActivityYellowBattle.GetDrityFlag())
            {
                return;
            }
            m_nDirtyFlag = m_kSYSActivityYellowBattle.GetDrityFlag();
            RefreshBattle();
        }
    }

    /// <summary>
    /// Both refreshes read m_curRankType, which RefreshTitle sets just before calling this.
    /// </summary>
    private void LoadRankData(int type)
    {
        RefreshPlayerInfo();
        RefreshRankList();
    }

    /// <summary>
    /// Each frame scales, moves and colours the two titles by their horizontal offset from the
    /// grid's parent. separation is 1 for a title exactly at centre and falls linearly to 0 at one
    /// cell width away. For example, cellWidth 200 and dif.x -50 give separation 0.75. The label's
    /// scale is then 75% of the way from small to normal, and its position moves from (-30,-10)
    /// toward (0,0), landing at (-7.5,-2.5).
    /// </summary>
    private void RefreshTitle()
    {
        int type = -1;
        foreach (KeyValuePair<int, UILabel> kLab in m_kTitles)
        {
            UILabel label = kLab.Value;
            Vector3 postion;
            Vector3 dif = Utility.CalcRelationPostion(m_kTitleGrid.transform.parent, label.transform.parent);
            float separation = 0;
            if (Mathf.Abs(dif.x) > m_kTitleGrid.cellWidth)
            {
                separation = 0;
            }
            else
            {
                separation = 1 - Mathf.Abs(dif.x) / (m_kTitleGrid.cellWidth);
            }

            Vector3 relativeSize = Vector3.Lerp(LableSmallSize, LableNormalSize, separation);
            if (dif.x < 0)
            {
                postion = Vector3.Lerp(m_kTitlePos[0], m_kTitlePos[1], separation);
            }
            else
            {
                postion = Vector3.Lerp(m_kTitlePos[2], m_kTitlePos[1], separation);
            }

            label.transform.localScale = relativeSize;
            label.transform.localPosition = postion;

            // 居中的标题为当前选中项
            if (Mathf.Abs(dif.x) < (m_kTitleGrid.cellWidth * 0.5f))
            {
                type = kLab.Key;
                label.color = LableNormalColor;
            }
            else
            {
                label.color = LableSmallColor;
            }
        }

        // Only keys 0 and 1 count, and data reloads only when the centred title changes.
        if (type >= 0 && type < 2 && type != m_curRankType)
        {
            m_curRankType = type;

            LoadRankData(m_curRankType);
        }
    }

    /// <summary>
    /// Swaps the scene music for the looping activity track; OnDisable resumes the scene track. The
    /// open flag is set here only once Start has bound the activity system.
    /// </summary>
    void OnEnable()
    {
        AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
        AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_UI_BGM, m_strAudioBackground, true);

        if (m_kSYSActivityYellowBattle != null)
        {
            m_kSYSActivityYellowBattle.SetUIOpen(true);
        }
    }

    /// <summary>
    /// Clears the matching state and all effects so that reopening the screen starts matching again
    /// from EnterMate.
    /// </summary>
    void OnDisable()
    {
        AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);

        if (m_kSYSActivityYellowBattle != null)
        {
            m_kSYSActivityYellowBattle.SetUIOpen(false);
        }

        m_kPanelMate.SetActive(false);
        m_bEnterMate = false;
        m_bRandShowOver = false;
        m_fMateDeltaTime = 0.0f;
        m_kLabEnemyName.gameObject.SetActive(false);
        m_kTexEnemyRole.gameObject.SetActive(false);

        m_kFxEncourage.SetActive(false);
        m_kFxGainFatigue.SetActive(false);
        m_kFxMatch.SetActive(false);
        m_kFxRest.SetActive(false);
    }

    /// <summary>
    /// Releases each external clip this screen plays.
    /// </summary>
    void OnDestroy()
    {
        AudioPlayer.Instance().Release(m_strAudioBackground);
        AudioPlayer.Instance().Release(m_strAudioMatching);
        AudioPlayer.Instance().Release(m_strAudioWeakEnemy);
        AudioPlayer.Instance().Release(m_strAudioStrongEnemy);
    }

    /// <summary>
    /// Redraws the whole non-matching view from the activity system. Called when the dirty flag
    /// changes and once when play ends.
    /// </summary>
    private void RefreshBattle()
    {
        RefreshZhanli();
        RefreshNPC();
        RefreshRankList();
        RefreshPlayerInfo();
        RefreshNotice();
        RefreshMessageBox();
    }

    private void RefreshMessageBox()
    {        
        StartCoroutine(_showGainFx());
    }

    /// <summary>
    /// The first matching frame only sets things up; timing starts on the next frame in
    /// RefreshMate.
    /// </summary>
    private void UpdateMate()
    {
        if (!m_bEnterMate)
        {
            EnterMate();
            return;
        }

        RefreshMate();
    }

    private void EnterMate()
    {
        if (null == m_kSYSActivityYellowBattle)
        {
            return;
        }

        m_kPanelMate.SetActive(true);
        m_bEnterMate = true;

        // 进入buZhen场景前关闭界面
        m_kSYSActivityYellowBattle.SetUIOpen(false);

        m_bRandShowOver = false;
        _showHead();
        _showZhanli();
    }

    private void LeaveMate()
    {
        m_kTexEnemyRole.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs two 3-second stages timed from the start of matching. At 3 s, setting m_bRandShowOver
    /// stops both roulette coroutines so they show the real enemy. From 6 s on, each frame asks
    /// SYSBuzhen to enter the lineup scene for the current battle level.
    /// </summary>
    private void RefreshMate()
    {
        m_fMateDeltaTime += Time.deltaTime;

        if (!m_bRandShowOver)
        {
            if (m_fMateDeltaTime < m_fMateShowTime)
            {
                return;
            }

            m_bRandShowOver = true;
        }
        else
        {
            if (m_fMateDeltaTime < (m_fMateShowTime * 2))
            {
                return;
            }

            // 匹配完3秒，也直接进入Buzhen场景
            Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(EBattleType.EBT_Activity, m_kSYSActivityYellowBattle.GetBattleLevel());
        }
    }

    /// <summary>
    /// Starts the head roulette only when the head and body pools match in size; otherwise it logs
    /// an error and no enemy picture appears.
    /// </summary>
    private void _showHead()
    {
        if (m_kListSmallHead.Count != m_arrBigNpc.Count)
        {
            Debug.LogError("NPC head != NPC body");
            return;
        }

        StartCoroutine(_showSmallHead());
    }

    private void _showZhanli()
    {
        StartCoroutine(_showRandZhanli());
    }

    /// <summary>
    /// Loads a head from UITexture/card_list with a transparent fallback, then sets a fixed 100 by
    /// 100 scale instead of the pixel size.
    /// </summary>
    private void _loadSmallHeadTexture(string strHead)
    {
        RenderUtility.LoadUITexture(m_kEnemyNPCHead, "UITexture/card_list/" + strHead
            , RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED
            , "Common/Bg/Transparent");

        m_kEnemyNPCHead.transform.localScale = new Vector3(100, 100, 1);
    }

    /// <summary>
    /// Loads the full enemy figure from npc/icon at its native pixel size.
    /// </summary>
    private void _loadRoleTexture(string name)
    {
        RenderUtility.LoadUITexture(m_kTexEnemyRole, "npc/icon/" + name
            , RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED
            , "Common/Bg/Transparent");

        m_kTexEnemyRole.MakePixelPerfect();
    }    

    /// <summary>
    /// Plays the matching track, then every 0.1 s shows the next head with a random border until
    /// m_bRandShowOver is set. After that it reveals the real enemy in timed steps.
    /// </summary>
    IEnumerator _showSmallHead()
    {
        AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_UI_BGM, m_strAudioMatching, true);

        int nNpcIndex = 0;
        // The index wraps by modulo over the head pool; with 5 heads it goes 0, 1, 2, 3, 4, 0.
        for (; !m_bRandShowOver; nNpcIndex = (nNpcIndex + 1) % m_kListSmallHead.Count)
        {
            // Heads at indexes 0 to 3 are checked against NPC values 1 to 4 and skipped while that
            // NPC is not open. A skip moves to the next index without waiting.
            if (nNpcIndex >= 0 && nNpcIndex <= 3)
            {
                if (!m_kSYSActivityYellowBattle.IsNpcOpen((EActivityYellowBattleNPC)(nNpcIndex + 1)))
                {
                    continue;
                }
            }

            _loadSmallHeadTexture(m_kListSmallHead[nNpcIndex]);

            // 再显示Npc框
            int nIndex = UnityEngine.Random.Range(0, m_kListTexArrNpcBroder.Count);
            _loadEnemyBroderTexture(m_kListTexArrNpcBroder[nIndex]);

            yield return new WaitForSeconds(0.1f);
        }

        // The real enemy comes from the battle level row for the player's zhanli level. A missing
        // row logs an error and leaves the roulette's last head on screen.
        int nZhanliLevel = m_kSYSActivityYellowBattle.GetZhanliLevel();
        CSVYellowBattleLevel.Item kItem = CSVYellowBattleLevel.Instance().GetItem(nZhanliLevel);
        if (null == kItem)
        {
            Debug.LogError("Not find BattleLevel = " + nZhanliLevel);
            yield break;
        }

        // 展示头像然后才展示身体
        _loadSmallHeadTexture(kItem.strHead);
        _loadEnemyBroderTexture(kItem.strBroder);
        m_kFxMatch.SetActive(true);

        // The body texture loads 0.2 s after the head, border and match effect, and becomes
        // visible 0.2 s after that.
        yield return new WaitForSeconds(0.2f);
        _loadRoleTexture(kItem.strBody);
        m_kTexEnemyRole.MakePixelPerfect();

        yield return new WaitForSeconds(0.2f);
        m_kTexEnemyRole.gameObject.SetActive(true);

        string strResultAudio = string.Empty;
        // An enemy level above the player's zhanli level plays the strong-enemy sting; an equal or
        // lower level plays the weak one. Either plays once without looping.
        if (nZhanliLevel > SYSInfoSystem.Instance().GetZhanliLevel())
        {
            strResultAudio = m_strAudioStrongEnemy;
        }
        else
        {
            strResultAudio = m_strAudioWeakEnemy;
        }

        AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_UI_BGM, strResultAudio, false);
    }

    /// <summary>
    /// While matching spins, shows a new random number each frame; Random.Range with ints excludes
    /// its upper bound, so values run from 5000 to 99999. Afterwards it shows the level NPC zhanli
    /// for the battle level and the enemy name with its prefix.
    /// </summary>
    IEnumerator _showRandZhanli()
    {
        while (!m_bRandShowOver)
        {
            m_kLabEnemyZhanli.text = UnityEngine.Random.Range(5000, 100000).ToString();

            yield return new WaitForEndOfFrame();
        }

        int nZhanliLevel = m_kSYSActivityYellowBattle.GetZhanliLevel();
        int nBattleLevel = m_kSYSActivityYellowBattle.GetBattleLevel();

        m_kLabEnemyZhanli.text = Singleton<SYSLevelSystem>.Instance().GetLevelNPCZhanli(nBattleLevel).ToString();

        CSVYellowBattleLevel.Item rItem = CSVYellowBattleLevel.Instance().GetItem(nZhanliLevel);
        if (null != rItem)
        {
            m_kLabEnemyName.text = ConstString.YellowBattleSuffer + rItem.strName;
        }
        // The name label is switched on even when no row was found, keeping whatever text it
        // already had.
        m_kLabEnemyName.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills rank rows from the player ranking for type 0 and from the guild ranking otherwise,
    /// which includes -1 before any title is centred. Entries with an empty name are skipped
    /// without using up a row, so the shown rows stay packed. With 10 fillers and 4 named entries,
    /// rows 0 to 3 are shown and rows 4 to 9 hidden.
    /// </summary>
    private void RefreshRankList()
    {
        Dictionary<int, RewardPlayerInfo> kRanks = null;
        if (m_curRankType == 0)
        {
            kRanks = m_kSYSActivityYellowBattle.GetRankPlayers();
        }
        else
        {
            kRanks = m_kSYSActivityYellowBattle.GetRankGuilds();
        }

        // A null ranking leaves the rows as they were.
        if (null == kRanks)
        {
            return;
        }

        // 排行榜
        int i = 0;
        foreach (KeyValuePair<int, RewardPlayerInfo> kItems in kRanks)
        {
            if (kItems.Value.m_sName == string.Empty)
            {
                continue;
            }

            List<string> strItems = new List<string>();
            strItems.Add(kItems.Value.m_sName);
            strItems.Add(kItems.Value.m_nKilledWarriors.ToString());
            m_arrRankFiller[i].Fill(strItems);
            m_arrRankFiller[i].gameObject.SetActive(true);
            ++i;
        }

        for (; i < m_arrRankFiller.Length; ++i)
        {
            m_arrRankFiller[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows player or guild stats according to m_curRankType, then the fatigue bar and recover
    /// button. Every call also starts a rest coroutine.
    /// </summary>
    private void RefreshPlayerInfo()
    {
        YellowBattlePlayerInfo kPlayerInfo = m_kSYSActivityYellowBattle.GetPlayerInfo();
        if (null == kPlayerInfo)
        {
            return;
        }

        if (m_curRankType == 0)
        {
            // 玩家积分
            int percent = BasePercent; 
            // The shown percentage is 25 plus fatigue capped at 100: fatigue 40 gives 65%, fatigue
            // 130 gives 125%.
            if (kPlayerInfo.m_nFatigue > FullStrength)
            {
                percent += FullStrength;
            }
            else
            {
                percent += kPlayerInfo.m_nFatigue;
            }

            m_kPromptInfo.text = ConstString.YellowBattleMilitoryInfo;
            m_kLabZhanliPercent.text = ConstString.YellowBattleKillState + percent.ToString() + "%";
            m_kLabPlayerKillNum.text = ConstString.YellowBattleTotalKill + kPlayerInfo.m_nKillWarriors.ToString();
        }
        else
        {
            // 公会积分
            RewardGuildInfo rewardGuildInfo = m_kSYSActivityYellowBattle.GetGuildInfo();
            // A guild with an empty name is treated as not joined.
            if (rewardGuildInfo != null && rewardGuildInfo.m_sName != string.Empty)
            {
                m_kPromptInfo.text = ConstString.OurGuildInfo;
                m_kLabZhanliPercent.text = ConstString.JoinCount + ConstString.Colon + rewardGuildInfo.m_nJoinCount;
                m_kLabPlayerKillNum.text = ConstString.YellowBattleTotalKill + rewardGuildInfo.m_nKilledWarriors;
            }
            else
            {
                m_kPromptInfo.text = ConstString.UI_Guild_NotJoin;
                m_kLabZhanliPercent.text = string.Empty;
                m_kLabPlayerKillNum.text = string.Empty;
            }
        }

        m_kLabStrengthPercent.text = kPlayerInfo.m_nFatigue.ToString();
        // Fatigue maps onto the slider as a fraction of 100, so fatigue 40 gives 0.4.
        m_kSliderStrength.sliderValue = kPlayerInfo.m_nFatigue / 100.0f;

        // The recover button is hidden once fatigue reaches FullStrength.
        if ((m_kSYSActivityYellowBattle.GetPlayerInfo().m_nFatigue) >= FullStrength)
        {
            m_kBtnRecover.SetActive(false);
        }
        else
        {
            m_kBtnRecover.SetActive(true);
        }

        // Each call starts another coroutine; the m_nLeftRestTime and m_bSending checks inside
        // keep just one countdown running.
        StartCoroutine(_showRestAnimation());
    }

    /// <summary>
    /// Plays the rest effect once per system request. Then, while the system reports resting, shows
    /// the resting marker and countdown; otherwise hides both.
    /// </summary>
    IEnumerator _showRestAnimation()
    {
        if (null == m_kSYSActivityYellowBattle)
        {
            yield break;
        }

        if (m_kSYSActivityYellowBattle.GetShowRest())
        {
            m_kFxRest.SetActive(true);
            m_kSYSActivityYellowBattle.ResetShowRest();
        }

        // Gives the rest effect 0.3 s before the resting state is drawn.
        if (m_kFxRest.activeSelf)
        {
            yield return new WaitForSeconds(0.3f);
        }

        if (m_kSYSActivityYellowBattle.IsResting())
        {
            if (!m_kSprResting.activeSelf)
            {
                m_kSprResting.SetActive(true);
            }

            m_kRestTime.SetActive(true);
            // Starts a countdown only if none is running and no poll is in progress.
            if (m_nLeftRestTime == 0 && !m_bSending)
            {
                m_nLeftRestTime = m_kSYSActivityYellowBattle.GetPlayerInfo().m_fLeftRestTime;
                while (m_nLeftRestTime > 0)
                {
                    // Minutes and seconds below 10 (Max_RankPlayers) get a leading zero: 125
                    // seconds shows 02 and 05.
                    int nMin = m_nLeftRestTime / 60;
                    int nSec = m_nLeftRestTime % 60;
                    m_kLabelMinute.text = (nMin < Max_RankPlayers) ? ("0" + nMin.ToString()) : nMin.ToString();
                    m_kLabelSecond.text = (nSec < Max_RankPlayers) ? ("0" + nSec.ToString()) : nSec.ToString();
                    yield return new WaitForSeconds(1);
                    m_nLeftRestTime -= 1;
                }

                // Once the local count reaches zero, asks the server for fresh player data each
                // second until the reported rest time is 0.
                do
                {
                    m_kSYSActivityYellowBattle.SendUpdatePlayerDataReq();
                    m_bSending = true;
                    yield return new WaitForSeconds(1);
                    m_nLeftRestTime = m_kSYSActivityYellowBattle.GetPlayerInfo().m_fLeftRestTime;
                } while (m_nLeftRestTime != 0);
                m_bSending = false;
            }
        }
        else
        {
            m_kSprResting.SetActive(false);
            if (m_kRestTime.activeSelf)
            {
                m_kRestTime.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the fatigue gain message once per gain. The system's gain value is reset before
    /// display, so later refreshes with zero gain return early; the box is only switched on here.
    /// </summary>
    IEnumerator _showGainFx()
    {
        if (null == m_kSYSActivityYellowBattle)
        {
            yield break;
        }

        int nGainFatigue = m_kSYSActivityYellowBattle.GetGainFatigue();
        if (nGainFatigue == 0)
        {
            yield break;
        }

        m_kSYSActivityYellowBattle.ResettGainFatigue();
        m_kPanelMessageBox.SetActive(true);

        string strGain = string.Format(ConstString.FatigueGain, nGainFatigue);
        m_kLabelGain.text = strGain;
    }

    /// <summary>
    /// Caches and shows the activity zhanli left.
    /// </summary>
    private void RefreshZhanli()
    {
        m_nActivityZhanli = m_kSYSActivityYellowBattle.GetActivityZhanli();
        m_kLabLeftZhanli.text = ConstString.YellowBattleTotalZhanli + m_nActivityZhanli.ToString();
    }

    /// <summary>
    /// Covers NPC values from YBNPC_Zhangmancheng up to 3, using slot i - 1 in the sprite and
    /// speech arrays. Open NPCs get their sprite switched on; nothing here switches one off. Each
    /// NPC with a pending prompt fills the speech bubble and marks prompts done, so when several
    /// prompt at once the last one's text stays.
    /// </summary>
    private void RefreshNPC()
    {
        for (int i = (int)EActivityYellowBattleNPC.YBNPC_Zhangmancheng; i <= NPC_Show_Count; ++i)
        {
            int rindex = i - 1;
            if (m_kSYSActivityYellowBattle.IsNpcOpen((EActivityYellowBattleNPC)i))
            {
                m_kSpriteNPC[rindex].gameObject.SetActive(true);
            }

            if (m_kSYSActivityYellowBattle.IsNpcPrompt((EActivityYellowBattleNPC)i))
            {
                m_kNPCSpeech.SetActive(true);
                RenderUtility.LoadUITexture(m_kSpriteNPCSpeech, "npc/icon/" + m_arrSpriteSpeechName[rindex]
                    , RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED
                    , "Common/Bg/Transparent");

                CSVYellowBattleNPCOpen.Item rNpcItem = CSVYellowBattleNPCOpen.Instance().GetItem(i);
                if (null != rNpcItem)
                {
                    m_kLabNpcName.text = rNpcItem.strName;
                    // Strips <br> tags from the table description before display.
                    m_kLabNpcWordsLine.text = rNpcItem.strDesc.Replace("<br>", string.Empty);
                }

                m_kSYSActivityYellowBattle.SetNpcPromptOver();
            }
        }
    }

    /// <summary>
    /// Makes one scroll step or notice swap, the same as a frame of UpdateNotice.
    /// </summary>
    private void RefreshNotice()
    {
        UpdateNotice();
    }

    /// <summary>
    /// Finds the clicked title's position in m_kTitles and springs the grid so that title becomes
    /// centred. RefreshTitle picks up the selection change as the grid moves. Position 1 with
    /// cellWidth 200 sets the target x to -200. A click on the already selected title, or on an
    /// object not in the map, does nothing.
    /// </summary>
    private void OnNameClick(GameObject go)
    {
        int index = 0;
        int dstIndex = -1;
        int type = -1;
        foreach (KeyValuePair<int, UILabel> kLab in m_kTitles)
        {
            if (kLab.Value.transform.parent.gameObject == go)
            {
                dstIndex = index;
                type = kLab.Key;
                break;
            }
            ++index;
        }

        if (m_curRankType == type || type == -1)
        {
            return;
        }

        float deltPos = dstIndex * m_kTitleGrid.cellWidth;
        m_kSp.target.x = -1 * deltPos;
        m_kSp.enabled = true;
    }

    /// <summary>
    /// Sends a join request for NPC 1; the two handlers below do the same for NPCs 2 and 3.
    /// </summary>
    private void OnClickNPC1(GameObject go)
    {
        if (null != m_kSYSActivityYellowBattle)
        {
            m_kSYSActivityYellowBattle.SendJoinReq(1);
        }
    }

    private void OnClickNPC2(GameObject go)
    {
        if (null != m_kSYSActivityYellowBattle)
        {
            m_kSYSActivityYellowBattle.SendJoinReq(2);
        }
    }

    private void OnClickNPC3(GameObject go)
    {
        if (null != m_kSYSActivityYellowBattle)
        {
            m_kSYSActivityYellowBattle.SendJoinReq(3);
        }
    }

    /// <summary>
    /// Confirmation callback from OnRecover; asks the server to buy fatigue.
    /// </summary>
    private void OnConfirm()
    {
        if (null != m_kSYSActivityYellowBattle)
        {
            m_kSYSActivityYellowBattle.SendBuyReq();
        }
    }

    private void OnCancel()
    {
    }

    /// <summary>
    /// Asks the player to confirm buying fatigue, with FullStrength in the prompt. Does nothing
    /// when fatigue is already full.
    /// </summary>
    private void OnRecover(GameObject go)
    {
        if ((m_kSYSActivityYellowBattle.GetPlayerInfo().m_nFatigue) >= FullStrength)
        {
            return;
        }

        string strAsk = string.Format(ConstString.FatigueBuy, FullStrength);
        Singleton<UIManager>.Instance().ShowConfirmAskUI(strAsk, OnConfirm, OnCancel);
    }

    /// <summary>
    /// Runs the notice marquee. Once the current text has left the clip area on the left, the next
    /// queued notice is placed at the right edge and removed from the queue. Otherwise the text
    /// moves left by Speed times frame time times x scale; at scale 20 and 60 fps that is 1 unit
    /// per frame.
    /// </summary>
    void UpdateNotice()
    {
        if (isTextOutOfRange())
        {
            string strValue = m_kSYSActivityYellowBattle.GetNoticeFront();
            if (strValue != string.Empty)
            {
                m_kText.text = strValue;
                Vector3 relativePos = new Vector3(m_kClipPanel.clipRange.z / 2, 0f, 0f);
                m_kText.transform.localPosition = relativePos;

                m_kSYSActivityYellowBattle.RemoveNoticeFront();
                m_kText.gameObject.SetActive(true);
            }
            else
            {
                m_kText.gameObject.SetActive(false);
            }
        }
        else
        {
            Vector3 localPos = m_kText.transform.localPosition;
            Vector3 relativePos = new Vector3(localPos.x - Speed * Time.deltaTime * m_kText.transform.localScale.x, 0f, 0f);
            m_kText.transform.localPosition = relativePos;
        }
    }

    /// <summary>
    /// True when the text's x lies further left than its scaled width plus half the clip width.
    /// With clipRange.z 400 and a scaled width of 300, that means any x below -500.
    /// </summary>
    private bool isTextOutOfRange()
    {
        Vector3 localPos = m_kText.transform.localPosition;
        float tmp_local_x = localPos.x;
        float tmp_width = m_kText.relativeSize.x * m_kText.transform.localScale.x;
        float tmp_clip = m_kClipPanel.clipRange.z / 2;

        if (-tmp_local_x > tmp_width + tmp_clip)
        {
            return true;
        }
        return false;
    }

    private void OnHelp(GameObject go)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 11, 0);
    }

    /// <summary>
    /// Loads a border from Common/Bg at its native pixel size.
    /// </summary>
    private void _loadEnemyBroderTexture(string strName)
    {
        RenderUtility.LoadUITexture(m_kTexEnemyBroder, "Common/Bg/" + strName
            , RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        m_kTexEnemyBroder.MakePixelPerfect();
    }

    /// <summary>
    /// Collects each distinct head name from the battle level table in enumeration order; the two
    /// methods below do the same for bodies and borders.
    /// </summary>
    private List<string> GetEnemyHeadTexList()
    {
        List<string> rResult = new List<string>();
        foreach (CSVYellowBattleLevel.Item rItem in CSVYellowBattleLevel.Instance().m_kItems.Values)
        {
            if (rResult.Contains(rItem.strHead))
            {
                continue;
            }

            rResult.Add(rItem.strHead);
        }

        return rResult;
    }

    private List<string> GetEnemyBodyTexList()
    {
        List<string> rResult = new List<string>();
        foreach (CSVYellowBattleLevel.Item rItem in CSVYellowBattleLevel.Instance().m_kItems.Values)
        {
            if (rResult.Contains(rItem.strBody))
            {
                continue;
            }

            rResult.Add(rItem.strBody);
        }

        return rResult;
    }

    private List<string> GetEnemyBroderTexList()
    {
        List<string> rResult = new List<string>();
        foreach (CSVYellowBattleLevel.Item rItem in CSVYellowBattleLevel.Instance().m_kItems.Values)
        {
            if (rResult.Contains(rItem.strBroder))
            {
                continue;
            }

            rResult.Add(rItem.strBroder);
        }

        return rResult;
    }
}
