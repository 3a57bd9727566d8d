/*
 * Shows a panel for a moving team: a title built from the target city's name, a countdown to the
 * team's go time, the local player's name, junjie, bingli and equipped qixie, a list of the other
 * players, and a panel for choosing one of three qixie. InitTeammateInfo must be called first. It
 * stores the team, splits its players into the local player and a teammate dictionary, and sets
 * the flag that lets Update refresh the countdown each frame. Later CCPlayer updates arrive
 * through the MN_CC_FightTeamUpdate message and go through the same OnUpdateTeammateInfo path.
 * When the countdown reaches zero the panel hides itself and the per-frame refresh stops.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UICupCountryFight : MonoBehaviour 
{
    public GameObject m_kThisPanel;

    public UILabel m_kTitle;
    public UILabel m_kRemainingTime;

    public UILabel m_kMyName;
    public UILabel m_kMyJunjie;
    public UILabel m_kMyBingli;
    public GameObject m_kBtnModifyQixie;
    public UITexture m_kMyEquipIcon;
    public UILabel m_kMyEquipStr;

    public GameObject m_kSelectPanel;
    public GameObject m_kSelectQixie1;
    public UILabel m_kLbNoticeQixie1;
    public GameObject m_kSelectQixie2;
    public UILabel m_kLbNoticeQixie2;
    public GameObject m_kSelectQixie3;
    public UILabel m_kLbNoticeQixie3;

    public GameObject m_kBtnClose;

    public GameObject[] m_kOwnPanel;    // 地图、战车、真心话大冒险
    public GameObject[] m_kNotOwnPanel; // 地图、战车、真心话大冒险

    public UT_UIDragPanel m_kTeammateInfoList;

    public GameObject m_kMainUI;

    /// <summary>
    /// Filled by the city lookup in InitTeammateInfo and used only to build the title.
    /// </summary>
    string m_cityName;

    /// <summary>
    /// Team passed to InitTeammateInfo. Update reads its goTime, so the countdown does not run
    /// while this is null.
    /// </summary>
    CCMoveTeam m_moveTeamInfo = null;

    /// <summary>
    /// Players of the team other than the local player, keyed by playerID. RefreshData also skips
    /// the local player if it ever appears here.
    /// </summary>
    Dictionary<int, CCPlayer> m_myTeammateDict = new Dictionary<int, CCPlayer>();

    /// <summary>
    /// Set at the end of InitTeammateInfo and cleared by getRemainingTime once the go time has
    /// passed. Update only counts down while it is true.
    /// </summary>
    bool initFlag = false;

    void Start()
    {
        UIEventListener.Get(m_kBtnModifyQixie).onClick += OnShowModifyPanel;
        UIEventListener.Get(m_kSelectQixie1).onClick += OnModify1;
        UIEventListener.Get(m_kSelectQixie2).onClick += OnModify2;
        UIEventListener.Get(m_kSelectQixie3).onClick += OnModify3;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;

        // Removed again in OnDestroy. Updates for the local player and for teammates both come
        // through this one message.
        MessageHelper.AddListener<CCPlayer>(MessageName.MN_CC_FightTeamUpdate, OnUpdateTeammateInfo);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<CCPlayer>(MessageName.MN_CC_FightTeamUpdate, OnUpdateTeammateInfo);
    }

    void Update()
    {
        // getRemainingTime can hide the panel and clear initFlag itself, which ends this per-frame
        // update.
        if (initFlag && null != m_moveTeamInfo)
        {
            m_kRemainingTime.text = getRemainingTime(m_moveTeamInfo.goTime);
        }
    }

    /// <summary>
    /// Rebuilds the teammate dictionary from the team's player list, clearing any earlier team
    /// first. The local player's entry is applied to the own-info labels instead of being stored.
    /// </summary>
    public void InitTeammateInfo(CCMoveTeam moveTeamInfo)
    {
        m_moveTeamInfo = moveTeamInfo;
        // The city name is looked up by the team's tarCity and formatted into the title string.
        CSVCupCountryCitys.Instance().GetName(moveTeamInfo.tarCity, out m_cityName);
        m_kTitle.text = StringHelper.SafeStringFormat(ConstString.UI_CupCountry_FightPrepareCityName, m_cityName);
        m_kRemainingTime.text = getRemainingTime(m_moveTeamInfo.goTime);
        m_myTeammateDict.Clear();
        List<CCPlayer> temp_players = moveTeamInfo.players;
        foreach(CCPlayer temp in temp_players)
        {
            if (temp.playerID == SYSCupCountrySystem.Instance().getMyselfPlayerID())
            {
                OnUpdateTeammateInfo(temp);
            }
            else
            {
                // Dictionary.Add throws on a duplicate key, so the team list is expected to hold
                // each playerID once.
                m_myTeammateDict.Add(temp.playerID, temp);
            }
        }
        RefreshData();
        // Fills the qixie panel from the system's own local player info, not from the team's copy.
        RefreshSelectQixiePanel(SYSCupCountrySystem.Instance().getMyselfInfo());
        initFlag = true;
    }

    public void OpenSelectPanel()
    {
        m_kSelectPanel.SetActive(true);
    }

    /// <summary>
    /// Routes an update by playerID. The local player refreshes the own-info labels and the qixie
    /// panel; any other player replaces or adds its dictionary entry and rebuilds the list. Returns
    /// early when either the update or the system's local player info is null.
    /// </summary>
    void OnUpdateTeammateInfo(CCPlayer playerInfo)
    {
        if (null == SYSCupCountrySystem.Instance().getMyselfInfo() || null == playerInfo)
        {
            return;
        }

        if (playerInfo.playerID == SYSCupCountrySystem.Instance().getMyselfInfo().playerID) 
        {
            m_kMyName.text = playerInfo.strName;
            // The junjie text comes from the player's zhangong and is wrapped in NGUI color tags
            // before being formatted into the label string.
            string temp_zhiwei = "[fedc6f]" + SYSCupCountrySystem.Instance().getJunjie(playerInfo.zhangong) + "[-]";
            m_kMyJunjie.text = StringHelper.SafeStringFormat(ConstString.UI_CupCountry_JunJieLevel, temp_zhiwei);
            // The opening color tag has no closing tag, so it colors the whole bingli value.
            string temp_bingli = "[fedc6f]" + playerInfo.bingli;
            m_kMyBingli.text = temp_bingli;
            // An equipQixie of 3 leaves the icon and name label as they were. Any other value
            // indexes the icon path table and the qixie CSV, so it must be a valid index there.
            if (playerInfo.equipQixie == 3)
            {
                //do nothing
            }
            else
            {
                m_kMyEquipIcon.mainTexture = Resources.Load(ResourcePaths.TexturePath.CUP_COUNTRY_QIXIEICON[playerInfo.equipQixie]) as Texture2D;
                string qixie;
                CSVCupCountryQixie.Instance().GetName(playerInfo.equipQixie, out qixie);
                m_kMyEquipStr.text = qixie;
            }
            RefreshSelectQixiePanel(SYSCupCountrySystem.Instance().getMyselfInfo());
        }
        else if (m_myTeammateDict.ContainsKey(playerInfo.playerID))
        {
            m_myTeammateDict[playerInfo.playerID] = playerInfo;
            RefreshData();
        }
        else
        {
            m_myTeammateDict.Add(playerInfo.playerID, playerInfo);
            RefreshData();
        }
    }

    /// <summary>
    /// Sets each notice label back to its plain string first, so the white wrap added below does
    /// not pile up across repeated calls.
    /// </summary>
    void RefreshSelectQixiePanel(CCPlayer playerInfo)
    {
        m_kLbNoticeQixie1.text = ConstString.UI_CupCountry_InstructionsQixie1;
        m_kLbNoticeQixie2.text = ConstString.UI_CupCountry_InstructionsQixie2;
        m_kLbNoticeQixie3.text = ConstString.UI_CupCountry_InstructionsQixie3;

        List<int> temp_qixieList = playerInfo.qixies;
        // A null or empty list stops after the label reset and leaves the owned and not-owned
        // panels as they were.
        if (null == temp_qixieList || 0 == temp_qixieList.Count)
        {
            return;
        }
        // Entries 0 to 2 are read, so a non-empty list needs at least three entries. A value of 0
        // shows the not-owned panel for that slot; any other value shows the owned panel and
        // whitens its notice.
        if (temp_qixieList[0] == 0)
        {
            m_kOwnPanel[0].SetActive(false);
            m_kNotOwnPanel[0].SetActive(true);
        }
        else
        {
            m_kLbNoticeQixie1.text = "[ffffff]" + m_kLbNoticeQixie1.text + "[-]";
            m_kOwnPanel[0].SetActive(true);
            m_kNotOwnPanel[0].SetActive(false);
        }
        if (temp_qixieList[1] == 0)
        {
            m_kOwnPanel[1].SetActive(false);
            m_kNotOwnPanel[1].SetActive(true);
        }
        else
        {
            m_kLbNoticeQixie2.text = "[ffffff]" + m_kLbNoticeQixie2.text + "[-]";
            m_kOwnPanel[1].SetActive(true);
            m_kNotOwnPanel[1].SetActive(false);
        }
        if (temp_qixieList[2] == 0)
        {
            m_kOwnPanel[2].SetActive(false);
            m_kNotOwnPanel[2].SetActive(true);
        }
        else
        {
            m_kLbNoticeQixie3.text = "[ffffff]" + m_kLbNoticeQixie3.text + "[-]";
            m_kOwnPanel[2].SetActive(true);
            m_kNotOwnPanel[2].SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the teammate list from the dictionary, skipping the local player. When no teammates
    /// remain, the list is set to an empty list.
    /// </summary>
    void RefreshData()
    {
        List<object> myTeammateList = new List<object>();
        foreach (CCPlayer myTeammate in m_myTeammateDict.Values)
        {
            // 过滤自己
            if (myTeammate.playerID == SYSCupCountrySystem.Instance().getMyselfPlayerID())
            {
                continue;
            }

            UICupCountryTeammateItem.UITeammateItemData itemData = new UICupCountryTeammateItem.UITeammateItemData();
            itemData.teammate = myTeammate;
            myTeammateList.Add(itemData);
        }
        m_kTeammateInfoList.SetData(myTeammateList, false);
    }

	//相差秒数
	private string getRemainingTime(uint goTime)
    {
        // The server time is cast to uint. The early return below keeps the unsigned subtraction
        // from wrapping around.
        uint temp_curTime = (uint)SYSCupCountrySystem.Instance().GetCCServerTime();

        if (goTime <= temp_curTime)
        {
            m_kThisPanel.SetActive(false);
            initFlag = false;
            return "00:00";
        }

        uint elapsedTime = goTime - temp_curTime;
        int RemainingMinute = (int)(elapsedTime / 60);
        int RemainingSecond = (int)(elapsedTime % 60);
		
		string temp_strMinute = string.Empty + RemainingMinute;
        if (temp_strMinute.Length < 2)
        {
            temp_strMinute = "0" + temp_strMinute;
        }

        string temp_strSecond = string.Empty + RemainingSecond;
        if (temp_strSecond.Length < 2)
        {
            temp_strSecond = "0" + temp_strSecond;
        }

		string str= string.Empty + temp_strMinute + ":" + temp_strSecond;


        return str;

    }

    /// <summary>
    /// Refreshes the qixie panel from the system's latest local player info before showing it, so
    /// ownership shown matches the current data.
    /// </summary>
    void OnShowModifyPanel(GameObject go)
    {
        RefreshSelectQixiePanel(SYSCupCountrySystem.Instance().getMyselfInfo());
        m_kSelectPanel.SetActive(true);
    }

    
    /// <summary>
    /// The three handlers differ only in the slot index they send, 0 to 2, for the first to third
    /// qixie buttons. The panel closes at once without waiting for the request.
    /// </summary>
    void OnModify1(GameObject go)
    {
        m_kSelectPanel.SetActive(false);
        SYSCupCountrySystem.Instance().ReqModifyQixie(0);
    }

    void OnModify2(GameObject go)
    {
        m_kSelectPanel.SetActive(false);
        SYSCupCountrySystem.Instance().ReqModifyQixie(1);
    }

    void OnModify3(GameObject go)
    {
        m_kSelectPanel.SetActive(false);
        SYSCupCountrySystem.Instance().ReqModifyQixie(2);
    }

    /// <summary>
    /// Plays the main UI's animation and deactivates the object 0.4 seconds later. Invoke finds
    /// OnCloseUI by its name, so renaming that method breaks closing.
    /// </summary>
    void OnClose(GameObject kGo)
    {
        m_kSelectPanel.SetActive(false);
        m_kMainUI.GetComponent<Animation>().Play();
        Invoke("OnCloseUI", 0.4f);
    }

    void OnCloseUI()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Puts m_kMainUI back at the origin with unit scale on every show, so reopening does not start
    /// from the transform the close animation left.
    /// </summary>
    void OnEnable()
    {
        m_kMainUI.transform.localPosition = new Vector3(0f, 0f, 0f);
        m_kMainUI.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
