/*
 * Shows a help popup whose title and text come from the CSVHelp row that matches a help id and
 * subtype. Start raises the UICameraManager count, hooks the exit button, hides both scroll arrows
 * and reads the id and subtype from m_nParam1 and m_nParam2. Show then fills the labels and
 * decides whether the text is long enough to scroll. Update toggles the up and down arrows from
 * the drag panel's clip position. Closing asks UIManager to close UI_HELP and lowers the camera
 * count again.
 */
using UnityEngine;
using System;


public class UIHelp : UIScriptBase
{
    /// <summary>
    /// Numbered help topics. The values jump in blocks (up to 71, then 100, 102 and 1001 onward),
    /// so they cannot be treated as a dense index.
    /// </summary>
    public enum HelpItem
    {
        HI_None = 0,
        HI_Challenge = 1,               // 挑战
        HI_Fengdi = 2,                  // 封地
        HI_Chouka = 3,                  // 抽卡
        HI_Upgrade = 4,                 // 卡牌升级
        HI_Advanced = 5,                // 卡牌进阶
        HI_TechiqueQiang = 6,           // 致命技－枪
        HI_TechiqueGong = 7,            // 致命技－弓
        HI_TechiqueQi = 8,              // 致命技－骑
        HI_Resource = 9,                // 资源点
        HI_Friend = 10,                 // 好友
        HI_YellowBattle = 11,           // 剧情战斗
        HI_LotteryStone = 12,           // 仙石抽奖
        HI_Arena = 13,                  // 竞技场
        HI_CardSmriti = 14,             // 卡牌回忆
        HI_SacredStone = 15,            // 仙石
        HI_AdvanceStarView = 16,        // 卡牌星级，星升级
        HI_AdvanceStarSelect = 17,      // 卡牌星级，星星选择
        HI_SkillConfig = 18,            // 技能配置
        HI_CharInfo = 19,               // 主界面角色属性
        HI_RepeatBattle = 20,           // 重复战斗
        HI_Weapon = 21,                 // 兵器
        HI_WeaponRecast = 22,           // 兵器再铸
        HI_WeaponUpgrade = 23,          // 兵器升级
        HI_BuZhen = 24,                 // 阵法
        HI_Store = 25,                  // 商店

        // 集市的类型
        HI_SMARKET_START = 26,
        /// <summary>
        /// Together with HI_SMARKET_START, this marks out the range 26 to 39, which has no named
        /// members in between.
        /// </summary>
        HI_SMARKET_END=39, 

        HI_GuildList = 40,              // 徽派列表
        HI_GuildTech = 41,              // 徽派科技
        HI_GuildInfo = 42,              // 徽派详情
        HI_GuildCornucopia = 43,        // 聚宝盆
        HI_GuildMember = 44,            // 徽派成员
        HI_CupTeam = 45,                // 杯赛战队界面
        HI_Competitor = 46,             // 杯赛挑战者阵容
        HI_CupTeamWar = 47,             // 杯赛战队界面
        HI_Dispatch = 48,               // 杯赛战队界面,排兵布阵
        HI_WeaponFuse = 49,             // 兵器融合
        HI_KakaoRanking = 50,           // Kakao界面排名详情	
        HI_WeaponSmriti = 51,           // 英灵殿
        HI_GuildWarJoin = 52,           // 徽纷战报名界面
        HI_GuildWarRole = 53,           // 徽纷战玩法界面
        HI_GuildWarBattle = 54,         // 徽纷战战场界面
        HI_EquipmentUpgrade = 55,       // 兵器强化
        HI_TeamBattle=56,               // 车轮战
        HI_TeamBattleList=57,               // 车轮战
        HI_TeamBattleTeam=58,               // 车轮战
        HI_CountryWarBattle= 59,        // 国战
        HI_GuildNotice= 60,             // 徽派公告                         
        HI_TrainingBookStore= 61,       // 训练书商店                         
        HI_JueXingSmriti = 62,          //觉醒回忆
        HI_WeaponSmelt = 63,

        //符文
        HI_RuneMain = 64,
        HI_RuneUpgrade = 65,
        HI_RuneRefine = 66,
        HI_RuneEnchant = 67,
        HI_RuneLevel = 68,
        HI_GroupGift = 69,            // 组队礼包
        HI_Jiuyan = 70,             //酒言
        HI_Mercenary =71,       //驻军

        // 商店法则
        HI_ShopLaw = 100,

        HI_Date = 102,      //约会

        HI_TopTeam = 1001,
        HI_Kungfu = 1002,       //武功
        HI_KungfuFight =1003,  //武功挑战
        HI_Tech = 1004,     //觉醒
        HI_BattleArray =1005,    //阵法
        HI_CCElectKing = 1006,  //战国选举
        HI_CCVoteCandidate = 1007,  //投票界面
        HI_CCCountryInfo = 1008,    //国家信息界面
        HI_CCIdentity = 1009,       //身份界面
        HI_TopArena = 1010,     //龙虎将争霸
        HI_CCKingWill = 1011,   //选王手册
        HI_Bandit = 1012,       //终极版抢亲
        HI_School = 1033,        //门派
        /// <summary>
        /// HI_Count is simply the last value, 1034, and is not the number of members.
        /// </summary>
        HI_Count = 1034,         //决斗场次数
    };

    public enum E_HELP_METHOD
    {
        /// <summary>
        /// Takes its value, 1006, from HelpItem.HI_CCElectKing.
        /// </summary>
        ENUM_CUP_COUNTRY_XUANWANG = HelpItem.HI_CCElectKing,
    }

    /////////////////////////////////////////////////////////////
    public UILabel m_kLabelTitle;
    public UILabel m_kLabelContent;
    public GameObject m_kButtonExit;
    public GameObject m_kPictureUp;
    public GameObject m_kPictureDown;
    public UIPanel m_kPanelDrag;
    public GameObject m_kAnimationObj;

    /////////////////////////////////////////////////////////////
    private int m_nHelpID;
    private int m_nSubType;
       
    /////////////////////////////////////////////////////////////
    private float m_fTopY = -47.0f;
    private float m_fBottomY;
    private bool m_bMoveAble = false;

    /////////////////////////////////////////////////////////////
    // 响应前面界面传过来的数据
    public void ReceiveHelpItem()
    {
        // m_nParam1 and m_nParam2 are read here as the help id and subtype, so they must be set
        // before Start runs, or before this method is called again.
        m_nHelpID = m_nParam1;
        m_nSubType = m_nParam2;

        Show();
    }

    // Use this for initialization
    void Start () 
    {
        // 鼠标,UICamera个数加一
        Singleton<UICameraManager>.Instance().AddCount();

        UIEventListener.Get(m_kButtonExit).onClick += OnClose;

        // Both arrows start hidden. Update shows them only after Show has found text taller than
        // the panel.
        m_kPictureDown.gameObject.SetActive(false);
        m_kPictureUp.gameObject.SetActive(false);

        ReceiveHelpItem();
    }

    void Update()
    {
        if (m_bMoveAble)
        {
            // Above the top mark only the down arrow shows, between the marks both arrows show,
            // and below the bottom mark only the up arrow shows. A value exactly on a mark matches
            // no branch and keeps the previous arrows.
            if (m_kPanelDrag.clipRange.y > m_fTopY)
            {
                m_kPictureUp.gameObject.SetActive(false);
                m_kPictureDown.gameObject.SetActive(true);
            }
            else if(m_kPanelDrag.clipRange.y < m_fTopY && m_kPanelDrag.clipRange.y > m_fBottomY)
            {
                m_kPictureUp.gameObject.SetActive(true);
                m_kPictureDown.gameObject.SetActive(true);
            }

            if (m_kPanelDrag.clipRange.y < m_fBottomY)
            {
                m_kPictureUp.gameObject.SetActive(true);
                m_kPictureDown.gameObject.SetActive(false);
            }
        }
    }

    // 展示数据
    void Show()
    {
        String strContent;

        CSVHelp.Item pkTempItem = null;
        // Scans every row. If several rows match the id and subtype, the last one enumerated is
        // used.
        foreach (var x in CSVHelp.Instance().m_kItems)
        {
            CSVHelp.Item pkItem = x.Value;
            if (pkItem.nType == m_nHelpID && pkItem.nSubType == m_nSubType)
            {
                pkTempItem = pkItem;
            }
        }      

        if (pkTempItem!=null)
        {
            m_kLabelTitle.text = pkTempItem.strTitle;

           
            Char start = Convert.ToChar(0);
            Char end = Convert.ToChar(255);
            strContent = pkTempItem.strContent;
            // Each '$' in the CSV text becomes a line break.
            strContent = strContent.Replace("$","\n"); 
            m_kLabelContent.text = strContent;

            // The label's height times its scale is compared with the panel's clip height w. For
            // example, 500 against 300 enables scrolling, with m_fBottomY = -(500 − 300) = -200.
            if (m_kLabelContent.relativeSize.y * m_kLabelContent.transform.localScale.y > m_kPanelDrag.clipRange.w)
            {
                m_bMoveAble = true;
                m_fBottomY = -(m_kLabelContent.relativeSize.y * m_kLabelContent.transform.localScale.y - m_kPanelDrag.clipRange.w);
            }
            else
            {
                m_bMoveAble = false;
            }
        }
        else
        {
            // When no row matches, the title shows the id and subtype and an error is logged.
            // m_bMoveAble keeps its previous value.
            m_kLabelTitle.text = "Not Find CSVHelp id =" + m_nHelpID + " SubType = " + m_nSubType;
            Debug.LogError("can't find help, id = " + m_nHelpID + " subId = " + m_nSubType);
        }
    }

    void OnClose(GameObject go)
    {
        OnCloseUI();
    }

    void OnCloseUI()
    {
        // The SubCount call here pairs with AddCount in Start, so opening and closing move the
        // camera count by one in each direction.
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_HELP, false);

        // 鼠标,UICamera个数减一
        Singleton<UICameraManager>.Instance().SubCount();
    }

    void OnReturn()
    {
        // Passes null because OnClose ignores its argument.
        OnClose(null);
    }
}
