/*
 * Drives the cup country screen shown before the war starts. Start wires the buttons, hides the
 * elect and vote sub-panels and asks the country system for fresh data. Both listened messages
 * lead to RefreshUI, which rebuilds the elect and vote labels and, in the deployment state, shows
 * the elected king. The public Init reads config tables and season data into the fields, colours
 * the map cities by faction and names the faction labels. Only after all of that succeeds does it
 * set init, which lets Update count down to war start. Once server time passes that start, Update
 * schedules one re-entry request, guarded by bEnd.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

public class UICupCountryReady : MonoBehaviour
{
    public UILabel m_kTimeRemainingLabel;

    public UICupCountryMapColorControl m_kMapColorControl;

    //势力
    public UITexture m_kFaction;          //自己势力图标

    public UILabel m_kFactionServer1;
    public UILabel m_kFactionServer2;
    public UILabel m_kFactionServer3;
    public UILabel m_kFactionServer4;
    public UILabel m_kFactionServer5;

    public GameObject m_kBtnClose;
    public GameObject m_kHelp;            //帮助
    public UITexture m_kTexHelp;          //帮助说明
    public GameObject m_kHelpPanel;       //帮助说明界面
    public GameObject m_kHelpClose;       //帮助说明界面 关闭

    public GameObject m_kBtnFactionDetail;  //明细

    public UIPanel m_kPanelServer;          //服务器对战情况

    public GameObject m_kBtnElect;          //竞选
    public UILabel m_kLabElect;             //竞选

    public GameObject m_kBtnVote;           //投票
    public UILabel m_kLabVote;              //投票

    public UILabel m_kLabElectDeadTime;     //竞选出结果时间

    public GameObject m_kElectResult;       //竞选结果
    public UILabel m_kLabElectResultPlayerName; //竞选结果
    public UILabel m_kLabElectResultServer;     //竞选结果

    public GameObject m_kPanelElect;
    public GameObject m_kPanelVote;

    /// <summary>
    /// Season, server, group and faction are written only by Init; group and faction come from the
    /// current season's server table.
    /// </summary>
    private int m_mySeasonID;
    private int m_myServerID;
    private int m_myGroupID;
    private int m_myFaction;

    /// <summary>
    /// War start time, converted in Init from the country data's m_kWarStart; Update counts down to
    /// it.
    /// </summary>
    private DateTime m_openDateTime;
    /// <summary>
    /// Gates Update; it becomes true only when every step of Init has succeeded.
    /// </summary>
    private bool init;
    /// <summary>
    /// Latches after the first time the war start is passed, so the delayed re-entry is scheduled
    /// only once.
    /// </summary>
    private bool bEnd = false;

    private string m_kVictoryConditionsSumStr = string.Empty;

    private Dictionary<int, CSVCupCountryFaction.Item> m_CsvFactionDict = new Dictionary<int, CSVCupCountryFaction.Item>();
    private Dictionary<int, CSVCupCountryCitys.Item> m_CsvCityDict = new Dictionary<int, CSVCupCountryCitys.Item>();
    /// <summary>
    /// City id to display colour, rebuilt by setInitCityFactionColor and handed to the map colour
    /// control.
    /// </summary>
    private Dictionary<int, Color> m_CityColor = new Dictionary<int, Color>();

    private bool m_bShowHelper = false;
    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnCloseCC;
        UIEventListener.Get(m_kHelp).onClick += OnHelp;
        UIEventListener.Get(m_kHelpClose).onClick += OnHelpClose;
        UIEventListener.Get(m_kBtnFactionDetail).onClick += OnFactionDetail;

        UIEventListener.Get(m_kBtnElect).onClick += OnElect;
        UIEventListener.Get(m_kBtnVote).onClick += OnVote;

        // The sub-panels stay hidden until OnElect or OnVote opens them.
        m_kPanelElect.SetActive(false);
        m_kPanelVote.SetActive(false);

        //打开界面即同步一次数据
        SYSCupCountrySystem.Instance().SendCountryInfoQuery();

        // Both messages trigger the same full RefreshUI; the listeners are removed again in
        // OnDestroy.
        MessageHelper.AddListener(MessageName.MN_CC_UpdateSelfInfo, new MessageHandler(UpdateSelfInfo));

        MessageHelper.AddListener(MessageName.MN_CC_SYNC_FACTION_INFO, new MessageHandler(UpdateFactionInfo));

        // Shows a fixed notice text; nothing here computes the actual result time.
        m_kLabElectDeadTime.text = ConstString.UI_CupCountry_Notice113;
    }

    void OnDestroy()
    {
        // Unregisters the two handlers added in Start, so the destroyed component stops receiving
        // these messages.
        MessageHelper.RemoveListener(MessageName.MN_CC_UpdateSelfInfo, new MessageHandler(UpdateSelfInfo));
        MessageHelper.RemoveListener(MessageName.MN_CC_SYNC_FACTION_INFO, new MessageHandler(UpdateFactionInfo));
    }

    void UpdateSelfInfo()
    {
        RefreshUI();
    }

    void UpdateFactionInfo()
    {
        RefreshUI();
    }

    void RefreshUI()
    {
        // Resets the button and result visibility first, so that leaving the deployment state
        // brings the buttons back; an early return below keeps this reset state.
        m_kBtnElect.SetActive(true);
        m_kBtnVote.SetActive(true);
        m_kElectResult.SetActive(false);

        CCPlayer m_MyInfo = SYSCupCountrySystem.Instance().getMyselfInfo();

        if (m_MyInfo == null)
        {
            Debug.Log("m_MyInfo == null");
            return;
        }

        //竞选
        if (m_MyInfo.prestige > 0)
        {
            // Positive prestige counts as already standing for election, so the label switches
            // text and turns red (246, 72, 72) with an outline.
            m_kLabElect.text = ConstString.UI_CupCountry_Notice70;
            m_kLabElect.color = new Color(246 / 255.0f, 72 / 255.0f, 72 / 255.0f);
            m_kLabElect.effectStyle = UILabel.Effect.Outline;
        }
        else
        {
            m_kLabElect.text = ConstString.UI_CupCountry_Notice71;
        }

        //投票
        if (m_MyInfo.voteTarget != 0)
        {
            // A non-zero voteTarget counts as a vote already cast.
            m_kLabVote.text = ConstString.UI_CupCountry_Notice72;
            m_kLabVote.color = new Color(246 / 255.0f, 72 / 255.0f, 72 / 255.0f);
            m_kLabVote.effectStyle = UILabel.Effect.Outline;
        }
        else
        {
            m_kLabVote.text = ConstString.UI_CupCountry_Notice73;
        }

        //胜利阶段 竞选完成
        CCState kCurState = SYSCupCountrySystem.Instance().getSeasonState();

        if (kCurState == CCState.CC_T_STA_DEPLOYMENT)
        {
            // In deployment the election is over, so both action buttons give way to the result
            // block.
            m_kBtnElect.SetActive(false);
            m_kBtnVote.SetActive(false);
            m_kElectResult.SetActive(true);

            CCFactionInfo kCCFactionInfo = SYSCupCountrySystem.Instance().GetCountryInfo();

            if (kCCFactionInfo == null)
            {
                Debug.Log("kCCFactionInfo == null");
                return;
            }

            // Empty default that is replaced only when the faction info carries a king.
            CCPlayer kKingPlayer = new CCPlayer();

            if (kCCFactionInfo.king != null)
            {
                kKingPlayer = kCCFactionInfo.king;
                m_kLabElectResultPlayerName.text = kKingPlayer.strName;
                // The king's server id is resolved to a display name and formatted into the
                // notice.
                m_kLabElectResultServer.text = string.Format(ConstString.UI_CupCountry_Notice66, SYSCupCountrySystem.Instance().GetServerName(kKingPlayer.serverID));
            }
            else
            {
                // With no king, a fallback notice is shown and the server line is blanked.
                m_kLabElectResultPlayerName.text = ConstString.UI_CupCountry_Notice82;
                m_kLabElectResultServer.text = string.Empty;
            }
        }
    }

    void Update()
    {
        if (init)
        {
            // Refreshes the remaining-time text every frame from the server clock, not the local
            // clock.
            m_kTimeRemainingLabel.text = Singleton<UT_TimeSystem>.Instance().DateDiff(Singleton<UT_TimeSystem>.Instance().GetServerDateTime(), m_openDateTime, true);
            if (Singleton<UT_TimeSystem>.Instance().GetServerDateTime() > m_openDateTime && !bEnd)
            {
                bEnd = true;
                // Invoke looks the method up by its name string, so renaming ReEnterCupCountry
                // would silently stop the re-entry; the 3 second delay follows the first frame
                // after the start time.
                this.Invoke("ReEnterCupCountry", 3f);
            }
        }
    }

    private void ReEnterCupCountry()
    {
        // Sets the re-entry flag on the country system before querying, so the query runs with the
        // flag already set.
        Singleton<SYSCupCountrySystem>.Instance().m_kReEnter = true;
        Singleton<SYSCupCountrySystem>.Instance().ReqQueryInfo();
    }

    //帮助按钮 Unity 帮助图
    void OnHelp(GameObject go)
    {
        string strPath = "Deferred/UI/Activity/CountryWarHelp_Tex";

        // An empty cached path means the help texture bundle is not available locally; in that
        // case the generic help UI is opened with id 59 instead of the in-panel image.
        string uabPath = Singleton<UabManager>.Instance().GetCachedUabsPath(strPath);

        if (uabPath == string.Empty)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 59);
        }
        else
        {
            m_bShowHelper = true;
            m_kHelpPanel.SetActive(true);

            RenderUtility.LoadUITexture(m_kTexHelp, uabPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
    }

    //关闭帮助图
    void OnHelpClose(GameObject go)
    {
        m_kHelpPanel.SetActive(false);
    }

    void OnFactionDetail(GameObject go)
    {
        // Only opens the server panel; nothing in this class closes it again.
        m_kPanelServer.gameObject.SetActive(true);
    }

    void OnElect(GameObject go)
    {
        // Returns silently when own info is missing, or when prestige is already positive, which
        // RefreshUI shows as already electing.
        CCPlayer m_MyInfo = SYSCupCountrySystem.Instance().getMyselfInfo();

        if (m_MyInfo == null)
            return;

        if (m_MyInfo.prestige > 0)
        {
            return;
        }

        CSVCupCountryConf.Item kCSVCupCountryConf = CSVCupCountryConf.Instance().GetItem(1);

        int nElectZhanli = kCSVCupCountryConf.nElectZhanliMin;

        // Compares the player's recorded maximum combat power with config row 1's minimum. For
        // example, a minimum of 50000 and a power of 42000 shows the notice formatted with 50000
        // and keeps the panel closed.
        int nRolePower = PlayerData.Instance().GetReservedInt32Value((int)EReservedData32Type.RDT32_Zhanli_Max);

        if (nRolePower < nElectZhanli)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountry_Notice75, nElectZhanli));
            return;
        }
        m_kPanelElect.gameObject.SetActive(true);
    }

    void OnVote(GameObject go)
    {
        m_kPanelVote.gameObject.SetActive(true);
        // Opens the vote panel and requests the election top list in the same click.
        SYSCupCountrySystem.Instance().ReqToplist(ECupCountryTopType.TOP_T_CC_ELECT);
    }

    /// <summary>
    /// Runs the setup steps in order; each failure logs and returns before init is set, leaving the
    /// screen static. The dictionaries are replaced with the config tables' own instances, never
    /// emptied, since they may already be those instances.
    /// </summary>
    public void Init()
    {
        m_CsvFactionDict = CSVCupCountryFaction.Instance().m_kItems;
        m_CsvCityDict = CSVCupCountryCitys.Instance().m_kItems;
        // The season id and real server id must be read before the server lookup below, which is
        // keyed by the real server id.
        m_mySeasonID = SYSCupCountrySystem.Instance().getSeasonID();
        m_myServerID = SYSServerSystem.Instance().GetRealServerID();

        if (!CSVCupCountryConf.Instance().GetVictoryConditions(1, out m_kVictoryConditionsSumStr))
        {
            Debug.LogError("获胜条件信息错误");
            return;
        }

        CSVCupCountryServers.Item kServerInfo;

        // A server missing from the current season's table aborts Init, and the countdown never
        // starts.
        if (SYSCupCountrySystem.Instance().GetCurSeasonServersDict().TryGetValue(m_myServerID, out kServerInfo))
        {
            m_myGroupID = kServerInfo.nCupCountryGroupID;
            m_myFaction = kServerInfo.nFaction;
        }
        else
        {
            Debug.LogError("分组信息错误" + "|" + "势力信息错误");
            return;
        }

        int nWarOpenTime = SYSCupCountrySystem.Instance().GetCupCountryData().m_kWarStart;
        // The stored int war start is cast to ulong and converted to a DateTime for the countdown
        // comparison.
        m_openDateTime = UT_TimeSystem.CTimeToDate((ulong)nWarOpenTime);

        int nSelfFaction = SYSCupCountrySystem.Instance().getMyselfFaction();

        // A faction of 0 is treated as invalid and aborts Init before any icon or colour work.
        if (nSelfFaction == 0)
        {
            Debug.LogError("势力信息错误");
            return;
        }

        // The icon path is the prefix followed by the faction number; for example, faction 3 gives
        // the prefix with "3" appended.
        m_kFaction.mainTexture = ResourceMgr.LoadTexture(ResourcePaths.TexturePath.CUP_COUNTRY_FACTION_ICON + nSelfFaction);

        int[] nTargetColor = new int[4] { 0, 0, 0, 0 };

        if (m_CsvFactionDict.ContainsKey(nSelfFaction))
        {
            nTargetColor = m_CsvFactionDict[nSelfFaction].nColor;
        }

        //颜色
        setInitCityFactionColor();

        setFactionServer();

        init = true;
    }

    void setInitCityFactionColor()
    {
        // Cleared first so that a second Init does not hit duplicate keys in Add.
        m_CityColor.Clear();

        foreach (var kvp in m_CsvCityDict.Values)
        {
            // Indexes the faction table directly, so a city whose faction has no row throws
            // KeyNotFoundException. The 0–255 RGBA values are divided by 255; for example, {255,
            // 128, 0, 255} becomes (1, about 0.502, 0, 1).
            int[] colorRGBA = m_CsvFactionDict[kvp.nFaction].nColor;
            Color kTempColor = new Color(colorRGBA[0] / 255.0f, colorRGBA[1] / 255.0f, colorRGBA[2] / 255.0f, colorRGBA[3] / 255.0f);

            m_CityColor.Add(kvp.id, kTempColor);
        }

        m_kMapColorControl.SetData(m_CityColor);
    }

    string getRgbaStr(int[] colorRGBA, bool rgb = false)
    {
        // Only four-element arrays are formatted; any other length returns an empty string.
        if (colorRGBA.Length != 4)
        {
            return string.Empty;
        }

        string strColor = string.Empty;
        int count = 4;

        if (rgb)
        {
            count = 3;
        }

        for (int i = 0; i < count; i++)
        {
            // Each channel is written as uppercase hex, padded to two digits when it has only one.
            // For example, {255, 8, 0, 255} gives "FF0800FF", and with rgb set it gives "FF0800".
            string strtemp = colorRGBA[i].ToString("X");

            if (strtemp.Length < 2)
            {
                strColor += "0";
            }
            strColor += strtemp;
        }

        return strColor;
    }

    void OnCloseCC(GameObject go)
    {
        // Closing leaves the screen by loading the last city scene instead of hiding this object.
        Game.Instance().LoadLastCityScene();
    }

    void setFactionServer()
    {
        // Fills the five labels with the names of faction rows 1 to 4 and 99, in that fixed order.
        CSVCupCountryFaction.Item kCSVCupCountryFaction = CSVCupCountryFaction.Instance().GetItem(1);

        m_kFactionServer1.text = kCSVCupCountryFaction.strName;

        kCSVCupCountryFaction = CSVCupCountryFaction.Instance().GetItem(2);

        m_kFactionServer2.text = kCSVCupCountryFaction.strName;

        kCSVCupCountryFaction = CSVCupCountryFaction.Instance().GetItem(3);

        m_kFactionServer3.text = kCSVCupCountryFaction.strName;

        kCSVCupCountryFaction = CSVCupCountryFaction.Instance().GetItem(4);

        m_kFactionServer4.text = kCSVCupCountryFaction.strName;

        kCSVCupCountryFaction = CSVCupCountryFaction.Instance().GetItem(99);

        m_kFactionServer5.text = kCSVCupCountryFaction.strName;
    }
}
