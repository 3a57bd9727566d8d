/*
 * Runs the end-of-season summary screen for the cup country event. Init reads the faction and city
 * config tables and the live city map from SYSCupCountrySystem. It tints each city on the map with
 * its owner's faction color and fills the faction name labels. It then shows the player's faction
 * icon, two-digit owned-city count, claim state, rank, rank title and merit. Claiming goes through
 * the system. The reward popup opens when the MN_CC_CupCountryRewardZhanGong message arrives, or
 * at once when the reward was already claimed. Awake wires the buttons and the message listener
 * before Init runs, and OnDestroy removes the listener.
 */
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

public class UICupCountryEnd : MonoBehaviour
{
    /// <summary> 占领城市数量 </summary>
    public UISprite[] m_kOccupyCityCount;

    /// <summary> 占领城阵营 </summary>
    public UITexture m_kFaction;

    /// <summary> 军阶 </summary>
    public UILabel m_kJunjie;

    /// <summary> 排行 </summary>
    public UILabel m_kRanking;

    /// <summary> 战功 </summary>
    public UILabel m_kZhanGong;

    public UILabel m_kFactionServer1;
    public UILabel m_kFactionServer2;
    public UILabel m_kFactionServer3;
    public UILabel m_kFactionServer4;
    public UILabel m_kFactionServer5;

    /// <summary>
    /// 领取按钮
    /// </summary>
    public GameObject m_kBtnReceive;

    public UILabel m_kLbBtnReceive;

    /// <summary> 已领取标志 </summary>
    public GameObject m_kTexReceived;

    public UICupCountryMapColorControl m_kMapColorControl;

    public UICupCountryEndRewards m_kReward;

    /// <summary> 详情按钮 </summary>
    public GameObject m_kBtnFactionDetail;

    /// <summary> 阵营详情 </summary>
    public UIPanel m_kPanelServer;

    public GameObject m_kBtnClose;

    /// <summary> 排行按钮 </summary>
    public GameObject m_kBtnRank;
    /// <summary>
    /// City id to display color, cleared and rebuilt by setInitCityFactionColor and passed to the
    /// map color control.
    /// </summary>
    private Dictionary<int, Color> m_CityColor = new Dictionary<int, Color>();

    //------------------------------------------------
    // 活动中的数据
    //------------------------------------------------

    /// <summary>
    /// 阵营数据 Dict<id, item>
    /// </summary>
    private Dictionary<int, CSVCupCountryFaction.Item> m_CsvFactionDict;

    /// <summary>
    /// 城数据 Dict<id, item>
    /// </summary>
    private Dictionary<int, CSVCupCountryCitys.Item> m_CsvCityDict;

    /// <summary>
    /// 地图数据 Dict<id, city>
    /// </summary>
    private Dictionary<int, CCCity> m_CityDict;

    /// <summary>
    /// 本期id
    /// </summary>
    private int m_mySeasonID;

    /// <summary>
    /// 玩家个人信息
    /// </summary>
    private CCPlayer m_myInfo;

    /// <summary>
    /// 自己阵营占领的城数量
    /// </summary>
    private int m_myFactionCityCount;

    /// <summary>
    /// 排名
    /// </summary>
    private int m_ranking;

    /// <summary>
    /// 战功
    /// </summary>
    private int m_zhangong;

    private void Awake()
    {
        // Close returns to the last city scene, receive claims or reopens the reward popup, and
        // detail shows the faction server panel.
        UIEventListener.Get(m_kBtnClose).onClick += OnCloseCC;
        UIEventListener.Get(m_kBtnReceive).onClick += OnReceive;
        UIEventListener.Get(m_kBtnFactionDetail).onClick += OnFactionDetail;
        UIEventListener.Get(m_kBtnRank).onClick = OnShowRank;

        // Hidden by default; Init shows it once the reward state is known.
        m_kTexReceived.SetActive(false);

        // The reward popup opens in response to this message, which is expected after
        // ReqRewardZhanGong.
        MessageHelper.AddListener(MessageName.MN_CC_CupCountryRewardZhanGong, OnRefreshReward);
    }

    private void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_CupCountryRewardZhanGong, OnRefreshReward);
    }

    public void Init()
    {
        m_CsvFactionDict = CSVCupCountryFaction.Instance().m_kItems;
        m_CsvCityDict = CSVCupCountryCitys.Instance().m_kItems;
        m_CityDict = Singleton<SYSCupCountrySystem>.Instance().getAllCitys();
        // Without faction config or the city map nothing can be drawn, so Init logs and stops
        // before touching any label.
        if (m_CsvFactionDict == null || m_CityDict == null)
        {
            Debug.LogError("There is something null in CupCountry End UI");
            return;
        }
        m_mySeasonID = Singleton<SYSCupCountrySystem>.Instance().getSeasonID();

        setInitCityFactionColor();
        setFactionServer();
        // display my info
        m_myInfo = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        // By this point the map and faction names are filled; a missing player record or a faction
        // of 0 leaves only the personal section unset.
        if (m_myInfo == null)
        {
            return;
        }
        int tempFaction = Singleton<SYSCupCountrySystem>.Instance().getMyselfFaction();
        if (tempFaction == 0)
        {
            return;
        }
        // The icon path is the base path with the faction number appended, such as faction 3
        // giving the base path plus "3".
        m_kFaction.mainTexture = ResourceMgr.LoadTexture(ResourcePaths.TexturePath.CUP_COUNTRY_FACTION_ICON + tempFaction);
        m_myFactionCityCount = Singleton<SYSCupCountrySystem>.Instance().findMyFactionCitys().Count;
        string strCityCount = m_myFactionCityCount.ToString();
        // Pads to at least two characters so both digit sprites get a name; 7 becomes "07", so the
        // sprites get "0" and "7".
        if (strCityCount.Length < 2)
        {
            strCityCount = "0" + strCityCount;
        }
        m_kOccupyCityCount[0].spriteName = strCityCount[0].ToString();
        m_kOccupyCityCount[1].spriteName = strCityCount[1].ToString();

        m_zhangong = m_myInfo.zhangong;
        int zhanGongRewardState = Singleton<SYSCupCountrySystem>.Instance().m_rewardInfo.selfZhangong;
        // selfZhangong encodes the claim state: positive means unclaimed merit, 0 shows the
        // received mark, and negative means already claimed with the merit stored negated.
        if (zhanGongRewardState > 0)
        {
            m_kLbBtnReceive.text = ConstString.UI_CupCountry_Reward;
            m_kTexReceived.SetActive(false);
        }
        else if (zhanGongRewardState == 0)
        {
            m_kTexReceived.SetActive(true);
        }
        else
        {
            // Flips the stored negative value back for display; -1200 shows as 1200 and is used
            // for the rank title below.
            m_zhangong = -m_zhangong;
            m_kLbBtnReceive.text = ConstString.Received;
            m_kTexReceived.SetActive(true);
        }

        // 名次
        if (Singleton<SYSCupCountrySystem>.Instance().m_rewardInfo.selfTopRank < 0)
        {
            m_kRanking.text = ConstString.UI_CupCountry_OutOfRank;
        }
        else
        {
            // selfTopRank is zero-based, so 0 displays as "1"; any negative value shows the
            // out-of-rank text.
            m_kRanking.text = (Singleton<SYSCupCountrySystem>.Instance().m_rewardInfo.selfTopRank + 1).ToString();
        }

        m_kJunjie.text = Singleton<SYSCupCountrySystem>.Instance().getJunjie(m_zhangong);
        m_kZhanGong.text = string.Empty + m_zhangong;
    }

    private void OnFactionDetail(GameObject go)
    {
        m_kPanelServer.gameObject.SetActive(true);
    }

    private void setInitCityFactionColor()
    {
        m_CityColor.Clear();
        foreach (var city in m_CityDict)
        {
            // Cities whose owner has no faction config row get no color entry. Keys come from a
            // dictionary after Clear, so Add never sees a duplicate.
            if (m_CsvFactionDict.ContainsKey(city.Value.faction))
            {
                int[] colors = m_CsvFactionDict[city.Value.faction].nColor;
                // nColor holds RGBA components on a 0–255 scale, converted to Unity's 0–1 range;
                // 255 becomes 1.0 and 51 becomes 0.2.
                Color tempC = new Color((float)colors[0] / 255, (float)colors[1] / 255, (float)colors[2] / 255, (float)colors[3] / 255);
                m_CityColor.Add(city.Key, tempC);
            }
        }
        m_kMapColorControl.SetData(m_CityColor);
    }

    private void OnReceive(GameObject go)
    {
        // A negative state means the reward was already claimed, so the popup is shown directly
        // instead of sending another request.
        int zhanGongRewardState = Singleton<SYSCupCountrySystem>.Instance().m_rewardInfo.selfZhangong;
        if (zhanGongRewardState < 0)
        {
            OnRefreshReward();
        }
        else
        {
            Singleton<SYSCupCountrySystem>.Instance().ReqRewardZhanGong();
        }
    }

    private void OnRefreshReward()
    {
        m_kReward.gameObject.SetActive(true);
        m_kReward.RefreshUI();
    }

    private void OnCloseCC(GameObject go)
    {
        Game.Instance().LoadLastCityScene();
    }

    private void setFactionServer()
    {
        // Fills the five faction name labels from config rows 1 to 4 and then the row keyed 99.
        var faction1 = CSVCupCountryFaction.Instance().GetItem(1);
        m_kFactionServer1.text = faction1.strName;

        var faction2 = CSVCupCountryFaction.Instance().GetItem(2);
        m_kFactionServer2.text = faction2.strName;

        var faction3 = CSVCupCountryFaction.Instance().GetItem(3);
        m_kFactionServer3.text = faction3.strName;

        var faction4 = CSVCupCountryFaction.Instance().GetItem(4);
        m_kFactionServer4.text = faction4.strName;

        var faction5 = CSVCupCountryFaction.Instance().GetItem(99);
        m_kFactionServer5.text = faction5.strName;
    }

    private void OnShowRank(GameObject kGo)
    {
        // Opens the full-screen rank list with both extra arguments set to 0.
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CupCountry_Rank, 0, 0);
    }
}
