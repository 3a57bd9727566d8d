using System.Collections.Generic;

/// <summary>
/// Box kinds for grouped rewards. Members after ESRT_None are numbered implicitly, so inserting one
/// shifts every later value.
/// </summary>
public enum ERewardBoxType
{
    ESRT_None = 0,
    
    ERB_TUITU,

    // 节日奖励盒子(公会)
    ERB_HOLIDAY_GUILD,

    // 节日奖励盒子(服务器)
    ERB_HOLIDAY_SERVER,

    /*

    * 团购盒子 
    */
    ERB_GROUPBUY_BOX,

    //竞技场盒子
    ERB_ARENA,

    ERB_DISPATCH,

    ERB_MERCENARY,
}


/// <summary>
/// Tells where a reward came from. Explicit values jump (32, 49, 50, 60 to 62, 64, 66 to 69, 72,
/// 74, 75), so unlisted numbers between them map to no member.
/// </summary>
public enum ERewardSourceType
{
    RST_Normal = 0,

    // 任务奖励
    RST_Task,

    // 冒险奖励
    RST_Adventure,

    // 资源生产奖励
    RST_ResProduce,

    // 文武将领取奖励
    RST_Tech,

    // 推图宝箱
    RST_TuituBox,

    // 武将分解获得
    RST_CardDec,

    // 邮件附件
    RST_Mail,

    // 好友相关
    RST_Friend,

	// GM 手动添加
	RST_GM,

    // 竞技场
    RST_Arena,

    // 石头抽奖
    RST_Lottery_Stone,

    // 额外福利（比如购买体力）
    RST_ExtraReward,

    // 升阶
    RST_AdvStar,

    // 摘牌
    RST_Challenge,

    // 宝物抽奖
    RST_MagicWeapon,

    // 寻宝战令
    RST_SMarket,

    // 公会
    RST_Guild,

    // 公会王车长
    RST_TeamCup,

    // 免战牌
    RST_Accredit,

    // 抽到重复的武将 转成卡魂奖励
    RST_Lottery_Card,

    // 分解将魂，回收卡牌置换血池
    RST_ROBOT_CARD_TRANSFER,

    // 机器人系统，额外增加体力
    RST_ROBOT_HAMMER_BEAT,

    // 重置挑战赠送的元宝
    RST_Challenge_Repeat,

    // 商店购买
    RST_Shop,

    // 公会战
    RST_Guild_War,

    // 全球战
    RST_Global_War,

    // 王者杯
    RST_CupCountry,

    // 活动任务
    RST_ACTIVITYTEST,

    // 礼包
    RST_GIFT_PACKAGE,

    // 玩家召回
    RST_PLAYER_RETURN,

    // 签到
    RST_SIGN = 32,

    // 最强战力
    RST_TOPTEAM,

    // 战斗回放
    RST_RECORD_CENTER,

    // 武魂抽
    RST_MIXER_LOTTERY,

    // 剧本抽奖
    RST_SHEET_LOTTERY,

    // 新手礼包
    RST_NewPlayer,

    // 新服礼包
    RST_NewServer,

    // 剧本链接线
    RST_SHEET_LOTTERY_LINK_LINE,

    /// <summary>
    /// Implicitly numbered from RST_LINK_LINE onward, so it follows the previous member's value
    /// plus one.
    /// </summary>
    RST_HOLIDAY_REWARD,

    RST_KUNGFU,

    // 通用的奖励选择奖励集
    RST_NORMAL_REWARD_SET,

    //主城大乱斗奖励
    RST_YELLOW_BATTLE_REWARD,

    // 节日重复挑战
    RST_HOLIDAY_REPEATE_CHALLENGE,

    // 通灵之术
    RST_RUNE_LEVEL,

    // 通灵之术-扫荡
    RST_RUNE_LEVEL_SAODANG,

    // 符文分解
    RST_RUNE_DEC,

    // 现金礼包
    RST_CASH_GIFT_BAG = 49,

    // 战阵
    RST_BATTLE_ARRAY = 50,

    // 寻宝玩法
    RST_TREASURE_LOTTERY = 60,

    RST_AVATAR_DECOMPOSE = 61,

    // 极限竞技场
    RST_TOP_ARENA = 62,

    /// <summary>
    /// Takes 63 because it directly follows RST_TOP_ARENA = 62.
    /// </summary>
    RST_DUMMY,

    // 元宝击破
    RST_BANDIT = 64,

    /// <summary>
    /// Value 65 is unused, so it falls between RST_BANDIT and this member.
    /// </summary>
    RST_BANDIT_FIRST = 66,

    RST_BANDIT_FINAL = 67,

    // 拼图活动
    RST_JIGSAW = 68,

    // 知识竞赛
    RST_ANSWER = 69,

    // 叛军合璧
    RST_REBEL_FATE = 72,

    // 雇佣兵
    RST_MERCENARY = 74,

    // 福袋
    RST_LUCKY_BAG = 75,
}

/// <summary>
/// Kinds of reward item. Up to RT_Redtortoise the values are implicit, which makes RT_Redtortoise
/// 18 and leaves 19 unused before RT_FriendValue = 20.
/// </summary>
public enum ERewardType
{
    RT_None,
    RT_Card,        //获得卡牌
    RT_CardSoul,    //获得卡魂
    RT_Junling,     //军令
    RT_Stars,       //征召令
    RT_Money,       //黄金
    RT_LotCardCount,    //抽卡次数。
    RT_UnlockLevel, //奖励，解锁红将抽卡，奖励为1
	RT_OpenUI,	//领取，打开UI，id对应UI类型
    RT_OpenResProduct, // 领取，开启资源生产
    RT_UnlockLimit, //奖励，解锁红将，奖励为2
    RT_LimitTroopCount, // 对应值是布队的各兵种数量限制，priority是兵种类型【例如骑兵RoleType.CAVALRY】，获得该奖励，解锁布队该兵种的最大数量
    RT_LimitCardUpgrade, // 卡牌升级等级解锁奖励，如果为75,获得该奖励，解锁卡牌可以升级到75级
    RT_GodValue,    //神力
    RT_TechPower,   //科技能量
    RT_ShowBattle,  //出阵
    RT_DragonStone,  //青龙石
    RT_TigerStone,   //白虎石
    RT_Rosefinch,    //朱雀石
    RT_Redtortoise,  //玄武石

    RT_FriendValue = 20, // 友情点
    RT_ChallengeCount = 21,  // 挑战次数

    RT_ArenaCount = 22,     // 购买竞技场次数。
    RT_SmritiReel = 23,     // 记忆胶卷
    RT_LotTicket = 24,      // 抽武将券
    RT_LuckPoint = 25,      // 寻宝幸运值

    RT_GoldCoin = 26,       // 金币，寻宝玩法用
    RT_SilverCoin = 27,     // 银币，寻宝玩法用
    RT_Jade = 28,           // 玉件，寻宝玩法用
    RT_Blood = 29,          // 血池，寻宝玩法用

    RT_ChallengeItems = 30, // 宝箱奖励，内容是自由选择奖励。
    RT_Weapon = 31, // 武器。
    RT_WeaponItem = 32, // 武器合成材料

    RT_SilverKey = 33,   // 点金手
    RT_GoldKey = 34,     // 点金手（神将钥匙）

    RT_GuildContribution = 35,  // 公会贡献度
    RT_Renown = 36,             // 声望

    RT_FriendValue_KK = 37, // 来自 GonggaoData.TabName == 2的友情点 KK

    RT_Hammer = 38,         // 兵工厂锤子
    RT_Gear = 39,           // 兵工厂齿轮

    RT_CardTransferdBlood = 40, // 分解将魂，回收卡牌置换血池

    RT_TodayHammerBeatCount = 41, // 今日从机器人关卡扫荡获得的锤子数量和对应的石碑（游戏服服务器有每日上限）

    RT_GuildWar_Money = 42, // 公会战货币

    RT_Equip_Ticket = 43,       // 锻造抽取券

    RT_Equip_Stone = 44,        // 锻造点金石
    RT_Equip_Stone_Mid = 45,    // 锻造中级点金石
    RT_Equip_Stone_Super = 46,  // 锻造高级点金石

    RT_Equip_Wood = 47,         // 锻造银钥匙石
    RT_Equip_Wood_Mid = 48,     // 锻造中级银钥匙石
    RT_Equip_Wood_Super = 49,   // 锻造高级银钥匙石
    RT_GlobalContribution = 50,

    RT_Zhangong = 51,

    RT_TrainingBook = 52,

    RT_Yupai = 53,

    RT_BaodiQuan = 54,

    // 点将令
    RT_GodTicket = 55,

    // 剧本币
    RT_SheetCoin = 56,

    // 刷新剧本周令
    RT_SheetRefresh = 57,

    RT_GuildWar_Ticket = 100,

    RT_Fanxian = 101,

    RT_Mail = 102,

    RT_JiFen = 103,
    // 通灵之术-符文
    RT_Rune = 104,
    
    // avatar
    RT_Avatar = 105,

    //废弃物品
    RG_OLD = 199,		//废弃物品类型。之所以保留这个大于199的类型，是为了防止新的消息类型的时候出现和上面冲突。但是又不会消费

    /// <summary>
    /// Values 200 and up are item groups (prefix RG_) and are kept apart from the RT_ reward kinds
    /// below 199.
    /// </summary>
    RG_NORMAL = 200,	//背包统一物品类型
    RG_PSKILL_EXP = 201,	//被动技能经验
    RG_CARD_PIECE = 202,	//武将碎片
    RG_JIGSAW_CELL = 203,	//拼图小格
    RG_REBEL_FATE_PIECE = 204, // 合集活动 - 武将碎片
    RG_REBEL_FATE_RESOUCE = 205, // 合集活动 - 资源  

    /// <summary>
    /// RT_Count follows RG_REBEL_FATE_RESOUCE, so its value is 206. It is not the number of
    /// members.
    /// </summary>
    RT_Count,
    RG_MAGIC_WEAPON_RECAST = 207, // 神兵材料, read by SYSMagicWeapon.GetSortedMaterialId2Count

    RT_Null = RT_None,
    ERT_None = RT_None,
}

/// <summary>
/// Chooses how a reward notice is shown: at once, delayed, silent or special.
/// </summary>
public enum ERewardSourceNoticeType
{
    ERSNT_Default,
    ERSNT_Delay,
    ERSNT_Silent,
    ERSNT_Special,
}

/// <summary>
/// Holds one reward box: the rewards it shows and where they came from.
/// </summary>
public class CRewardBoxData
{
    // liveshow processer 会把新的奖励框数据塞进去。
    public List<CRewardData> RewardList = new List<CRewardData>();
    /// <summary>
    /// Defaults to RST_Normal when no source is set.
    /// </summary>
    public ERewardSourceType m_nSourceType = ERewardSourceType.RST_Normal;
}
