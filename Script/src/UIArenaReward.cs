/*
 * Runs the arena reward window, which has two tabs. Tab 0 shows the rewards for the current and
 * next arena level. Tab 1 shows the season rank and grade reward lists, read from the season
 * reward table. Start builds the shared common window, routes tab clicks to OnChangePanel and
 * closing to OnClose, and passes in the tab list from FillCommonData. OnChangePanel sets m_eArena,
 * and OnRefreshRewardPanel shows one panel and fills it. Season rows are built once and kept in
 * two lists. The competition side remembers which icons it last loaded, so textures reload only
 * when a level's icon changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArenaReward : MonoBehaviour
{
    //根节点
    public GameObject m_kAnchor = null;

    /// <summary>
    /// 奖励面板
    /// </summary>
    public GameObject m_kPanelReward = null;

    /// <summary>
    /// 窗口面板
    /// </summary>
    private UICommoneWindow1 m_kPanelWindows1;

    /// <summary>
    /// 神将武魂按钮
    /// </summary>
    public GameObject m_kButtonGod = null;

    /// <summary>
    /// 赛季奖励面板
    /// </summary>
    public GameObject m_kPanelSeason = null;

    /// <summary>
    /// 竞技场奖励面板
    /// </summary>
    public GameObject m_kPanelCompetition = null;

    /// <summary>
    /// 赛季排名面板滚动条
    /// </summary>
    public SpringPanel m_kSpringSeason;

    /// <summary>
    /// 竞技场面板滚动条
    /// </summary>
    public SpringPanel m_kSpringCompetition;

    // <summary>
    /// 竞技场说明描述
    /// </summary>
    public UILabel m_kLabCompetitionTip = null;

    // <summary>
    /// 赛季排名奖励名称
    /// </summary>
    public UILabel m_kLabRankReward;

    // <summary>
    /// 赛季排名奖励说明
    /// </summary>
    public UILabel m_kLabRankRewardTip;

    // <summary>
    /// 赛季段位奖励名称
    /// </summary>
    public UILabel m_kLabGradeReward;

    // <summary>
    /// 赛季排名奖励UIGrid
    /// </summary>
    public UIGrid m_kGridRankReward;

    // <summary>
    /// 赛季段位奖励UIGrid
    /// </summary>
    public UIGrid m_kGridGradeReward;

    // <summary>
    /// 赛季奖励Item
    /// </summary>
    public UIArenaSeasonRewardItem m_kRewardItem;

    /// <summary>
    /// Selects which panel is shown. OnChangePanel maps tab 0 to EAP_Com and tab 1 to EAP_Season,
    /// so the enum values are not the tab indexes.
    /// </summary>
    private enum EArenaPanel
    {
        EAP_Season = 1,
        EAP_Com = 2,
    };

    /// <summary>
    /// Holds the season rank rows built by OnShowSeasonReward. Once this list is non-empty, that
    /// method returns without building any new rows.
    /// </summary>
    List<UIArenaSeasonRewardItem> m_kListRankRewardItem = new List<UIArenaSeasonRewardItem>();

    /// <summary>
    /// Holds the season grade rows. Like the rank list, a non-empty list stops OnShowSeasonReward
    /// from building rows again.
    /// </summary>
    List<UIArenaSeasonRewardItem> m_kListGradeRewardItem = new List<UIArenaSeasonRewardItem>();

    /// <summary>
    /// Starts as EAP_Season, but OnEnable switches to EAP_Com through tab 0 before anything is
    /// drawn.
    /// </summary>
    EArenaPanel m_eArena = EArenaPanel.EAP_Season;

    bool bIsAdvance = false;

    bool bIsTexLoad = false;

    string strTexName;

    public UILabel m_kLabNowRewardWin = null;
    public UILabel m_kLabNowRewardFail = null;
    public UILabel m_kLabNextRewardWin = null;
    public UILabel m_kLabNextRewardFail = null;
    public UITexture m_kTexNowRanking = null;
    public UISprite m_kSpriteNowRankingNum = null;
    public UITexture m_kTexNextRanking = null;
    public UISprite m_kSpriteNextRankingNum = null;

    /// <summary>
    /// Holds the icon name last loaded into m_kTexNowRanking. It starts null, so the first non-null
    /// icon always loads and sets the level number sprite.
    /// </summary>
    string m_strCompetitionCurTexIcon;
    /// <summary>
    /// Holds the icon name last loaded into m_kTexNextRanking. It is compared the same way for the
    /// level after the current one.
    /// </summary>
    string m_strCompetitionNextTexIcon;

    public GameObject m_kCurrentGrade = null;
    /// <summary>
    /// Destroyed in OnShowCompetitionReward when the current level has no advancement points.
    /// </summary>
    public GameObject m_kNextGrade = null;

    /// <summary>
    /// Holds the tab descriptions built in Start and handed to the common window.
    /// </summary>
    private List<CommonWindowData> m_kData;

    void Start()
    {
        // Creates the window under m_kAnchor with the reward title. Tab clicks call OnChangePanel
        // with the tab id, and the close button calls OnClose.
        m_kPanelWindows1 = Singleton<UIManager>.Instance().AddCommonWindow1ToPanel(m_kAnchor, ConstString.UI_Arena_Reward,
            new UICommoneWindow1.OnClickButton(OnChangePanel),
            new UICommoneWindow1.OnCloseWindow(OnClose), ECommonWindowSize.EWS_Small_Three);

        // The list order fixes the tab ids: id 0 is competition and id 1 is season, matching the
        // switch in OnChangePanel.
        m_kData = FillCommonData();
        m_kPanelWindows1.SetCommonData(m_kData);

        m_kPanelWindows1.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, -30.0f);
        m_kButtonGod.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Every activation opens the competition tab. On the first activation Unity runs OnEnable
        // before Start, so m_kPanelWindows1 is still null; only the panel refresh happens, and the
        // banner reset is skipped.
        OnChangePanel(0);
        if (m_kPanelWindows1 != null)
        {
            m_kPanelWindows1.SetChoiceBanner(0);
        }
    }

    /// <summary>
    /// Builds one CommonWindowData per tab, with nId equal to its position in the list. Reordering
    /// the strings changes which id OnChangePanel receives for each tab.
    /// </summary>
    public List<CommonWindowData> FillCommonData()
    {
        List<CommonWindowData> kDataList = new List<CommonWindowData>();

        List<string> list = new List<string>
        {
            ConstString.UI_Arena_CompetitionReward,
            ConstString.UI_ArenaReward_Season
        };

        for (int i = 0; i < list.Count; i++)
        {
            CommonWindowData kData = new CommonWindowData();
            kData.nId = i;
            kData.strName = list[i];
            kDataList.Add(kData);
        }
        return kDataList;
    }

    /// <summary>
    /// 页签切换
    /// </summary>
    /// <param name="nSelectID"></param>
    void OnChangePanel(int nSelectID)
    {
        // An unknown id leaves m_eArena unchanged, but the current panel is still refreshed.
        switch (nSelectID)
        {
            case 0:
                m_eArena = EArenaPanel.EAP_Com;
                break;
            case 1:
                m_eArena = EArenaPanel.EAP_Season;
                break;
        }
        OnRefreshRewardPanel();
    }

    /// <summary>
    /// 赛季奖励
    /// </summary>
    /// <param name="nType"></param>
    /// <returns></returns>
    public List<ArenaSeasonRewardData> GetArenaSeasonRewardDataList(int nType)
    {
        // Scans every row of the season reward table and keeps the rows whose nType matches. The
        // result follows the enumeration order of m_kItems and is empty when no row matches.
        // GetRewardDataList then looks each kept row up again by id.
        List<ArenaSeasonRewardData> kListData = new List<ArenaSeasonRewardData>();

        foreach (var item in CSVArenaSeasonRewardClient.Instance().m_kItems)
        {
            CSVArenaSeasonRewardClient.Item data = item.Value;        
            if(nType == data.nType)
            {
                ArenaSeasonRewardData kSeasonData = new ArenaSeasonRewardData();
                kSeasonData.nId = data.id;
                kSeasonData.nType = data.nType;
                kSeasonData.strTitle = data.strTitleName;
                kSeasonData.kListData = GetRewardDataList(data.id);
                
                kListData.Add(kSeasonData);
            }
        }
        return kListData;
    }

    /// <summary>
    /// 获取每个ID对应的奖励列表
    /// </summary>
    public List<ResData> GetRewardDataList(int nId)
    {
        // Collects up to five reward columns in order and skips any column holding the literal
        // text "null". Each remaining column is parsed by FillResData, so the result has 0 to 5
        // entries.
        List<ResData> kListData = new List<ResData>();

        CSVArenaSeasonRewardClient.Item kRewardItem = CSVArenaSeasonRewardClient.Instance().GetItem(nId);
        if (kRewardItem.strReward1 != "null")
        {
            kListData.Add(SYSInfoSystem.Instance().FillResData(kRewardItem.strReward1));
        }
        if (kRewardItem.strReward2 != "null")
        {
            kListData.Add(SYSInfoSystem.Instance().FillResData(kRewardItem.strReward2));
        }
        if (kRewardItem.strReward3 != "null")
        {
            kListData.Add(SYSInfoSystem.Instance().FillResData(kRewardItem.strReward3));
        }
        if (kRewardItem.strReward4 != "null")
        {
            kListData.Add(SYSInfoSystem.Instance().FillResData(kRewardItem.strReward4));
        }
        if (kRewardItem.strReward5 != "null")
        {
            kListData.Add(SYSInfoSystem.Instance().FillResData(kRewardItem.strReward5));
        }
        return kListData;
    }

    /// <summary>
    /// 刷新奖励面板
    /// </summary>
    void OnRefreshRewardPanel()
    {
        // Only one panel is active at a time. The visible panel is refilled on every tab change or
        // activation.
        switch (m_eArena)
        {
            case EArenaPanel.EAP_Season:
                m_kPanelSeason.SetActive(true);
                m_kPanelCompetition.SetActive(false);       
                OnShowSeasonReward();         
                break;
            case EArenaPanel.EAP_Com:
                m_kPanelSeason.SetActive(false);
                m_kPanelCompetition.SetActive(true);
                OnShowCompetitionReward();
                break;
        }
    }

    /// <summary>
    /// 显示赛季奖励
    /// </summary>
    void OnShowSeasonReward()
    {
        
        // Resets the season scroll spring's target to y 0 and enables it, so the list springs back
        // each time this tab is shown.
        m_kSpringSeason.target.y = 0;
        m_kSpringSeason.enabled = true;

        //老策划需求奖励项目是写死读表 id 1为赛季排名2为赛季段位
        List<ArenaSeasonRewardData> kRankRewardList = GetArenaSeasonRewardDataList(1);
        // Type 1 selects the rank rows and type 2 the grade rows, matching the values of
        // EArenaRewardType.
        List<ArenaSeasonRewardData> kGradeRewardList = GetArenaSeasonRewardDataList(2);

        // Both table reads above run on every call. After the first build, however, either
        // non-empty list makes the method return, and the existing rows are kept as they are.
        if (m_kListRankRewardItem.Count > 0)
        {
            return;
        }

        if (m_kListGradeRewardItem.Count > 0)
        {
            return;
        }

        // Hiding the template makes every clone start inactive. UIArenaSeasonRewardItem.SetData
        // activates a clone only when its data has a reward list.
        m_kRewardItem.gameObject.SetActive(false);

        //创建赛季排名
        for (int i = 0; i < kRankRewardList.Count; i++) 
        {
            GameObject kItem = NGUITools.AddChild(m_kGridRankReward.gameObject, m_kRewardItem.gameObject);
            UIArenaSeasonRewardItem uiItem=kItem.GetComponent<UIArenaSeasonRewardItem>();
            m_kListRankRewardItem.Add(uiItem);
            // Indexing by i lines up with Add because the list was empty when the loop began,
            // which the early returns ensure.
            m_kListRankRewardItem[i].SetData(kRankRewardList[i]);
        }

        //创建赛季段位
        for (int i = 0; i < kGradeRewardList.Count; i++)
        {
            GameObject kItem = NGUITools.AddChild(m_kGridGradeReward.gameObject, m_kRewardItem.gameObject);
            UIArenaSeasonRewardItem uiItem = kItem.GetComponent<UIArenaSeasonRewardItem>();
            m_kListGradeRewardItem.Add(uiItem);
            m_kListGradeRewardItem[i].SetData(kGradeRewardList[i]);
        }

        // Repositions the grids so the newly added children are laid out.
        m_kGridRankReward.repositionNow = true;
        m_kGridGradeReward.repositionNow = true;
    }

    /// <summary>
    /// 显示竞技场奖励
    /// </summary>
    void OnShowCompetitionReward()
    {
        // Without the player's arena data, the competition panel keeps whatever it showed before.
        sanguoprotocol.ArenaAsset kAsset = PlayerData.Instance().GetDataObject<sanguoprotocol.ArenaAsset>(DataTypeIndex.DTI_ArenaAesst);

        if (kAsset == null)
        {
            return;
        }

        // Looks up the current level's row by iArenaLevel. If the row is missing, the method stops
        // before touching any widget.
        CSVArenaLevel.Item nowItem = CSVArenaLevel.Instance().GetItem(kAsset.iArenaLevel);
        if (nowItem == null)
        {
            return;
        }

        // The texture and the level number sprite reload only when the icon name differs from the
        // cached one. The win and lose labels below are rewritten on every call.
        if (m_strCompetitionCurTexIcon != nowItem.strIcon)
        {
            RenderUtility.LoadUITexture(m_kTexNowRanking, nowItem.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexNowRanking.MakePixelPerfect();
            m_strCompetitionCurTexIcon = nowItem.strIcon;

            SetArenaLevelNum(m_kSpriteNowRankingNum, kAsset.iArenaLevel);
        }

        m_kLabNowRewardWin.text = nowItem.strWinnerDetails;
        m_kLabNowRewardFail.text = nowItem.strLoserDetails;

        // A positive nAdvNeedPoint means a next level is shown, taken from row iArenaLevel + 1;
        // for example, level 5 with 100 points needed shows level 6. If that row is missing, the
        // method returns early and also skips the spring reset at the end.
        if (nowItem.nAdvNeedPoint > 0)
        {
            CSVArenaLevel.Item NextItem = CSVArenaLevel.Instance().GetItem(kAsset.iArenaLevel + 1);
           
            if (NextItem == null)
            {
                return;
            }

            if (m_strCompetitionNextTexIcon != NextItem.strIcon)
            {
                RenderUtility.LoadUITexture(m_kTexNextRanking, NextItem.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                m_kTexNextRanking.MakePixelPerfect();
                m_strCompetitionNextTexIcon = NextItem.strIcon;

                SetArenaLevelNum(m_kSpriteNextRankingNum, kAsset.iArenaLevel + 1);
            }

            m_kLabNextRewardWin.text = NextItem.strWinnerDetails;
            m_kLabNextRewardFail.text = NextItem.strLoserDetails;
        }
        else if (m_kNextGrade != null)
        {
            // With no advancement points, the next-grade object is destroyed rather than hidden.
            // It stays gone for the life of this window.
            Destroy(m_kNextGrade.gameObject);
        }       

        // Springs the competition scroll back to y 0 each time the panel is filled.
        m_kSpringCompetition.target.y = 0;
        m_kSpringCompetition.enabled = true;
    }

    /// <summary>
    /// 点击按钮跳转卡牌商城
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnGod(GameObject go)
    {
        Singleton<UIManager>.Instance().ShowCardShopUI(ECardShopType.EST_GodTicket);
    }

    void SetArenaLevelNum(UISprite obj, int iAraneLevel)
    {
        // Builds the sprite name from the level row. nType 1 gives "tong_", 2 gives "yin_", and
        // any other value gives "jing_", followed by nSubType; for example, nType 2 with nSubType
        // 3 gives "yin_3". A missing row leaves the sprite unchanged.
        CSVArenaLevel.Item kItem = CSVArenaLevel.Instance().GetItem(iAraneLevel);
        if (kItem==null)
        {
            return;
        }

        string strName = string.Empty;
        switch(kItem.nType)
        {
            case 1:
                strName = "tong_";
                break;
            case 2:
                strName = "yin_";
                break;
            default:
                strName = "jing_";
                break;
        }
        strName = strName + kItem.nSubType.ToString();
        obj.spriteName = strName;
    }

    void OnClose()
    {
        // Closing only deactivates the window. The next activation runs OnEnable but not Start,
        // and the season rows already built are kept.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The values 1 and 2 are the nType ids that OnShowSeasonReward passes for rank and grade rows.
    /// </summary>
    enum EArenaRewardType
    {
        EART_Rank = 1,
        EART_Grade = 2,
    }
}
