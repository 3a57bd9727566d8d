using UnityEngine;

/// <summary>
/// Each member's number is what labels a message between client and servers. Changing a value
/// changes what is exchanged, while the member name only matters inside this code. The underlying
/// type is int, and default(ProtocolType) is 0, which is PT_NONE. Casting a number that has no
/// member here still gives a ProtocolType, but Enum.IsDefined returns false for it and ToString
/// returns only the digits.
/// </summary>
public enum ProtocolType
{
    //=======================================================================================================
    //=======================================================================================================
    //CS 客户端发往服务器  //SC 客户端服务器发往客户端 
    //=======================================================================================================
    //登录模块协议 2-20
    PT_NONE = 0,
    SC_LOGIN = 2, //登录返回
    /// <summary>
    /// CS_LOGOUT (3) and N_CS_LOGOUT (1002) are separate numbers.
    /// </summary>
    CS_LOGOUT = 3, //登出通告

    // 游戏内移动、战斗等模块
    CS_MOVE = 4, 		//移动请求
    /// <summary>
    /// 1 and 6 are not used in this opening range.
    /// </summary>
    SC_PLAYERINFO = 5,		//玩家信息	
    CS_BATTLE = 7,		//战斗请求
    SC_BATTLE_RESULT = 8,		//战斗返回

    // 游戏内玩家数据模块
    SC_USER = 9,		//玩家数据返回
    SC_USERLEVEL = 10,	//玩家关卡
    SC_FUNCTIONOPEN = 11,	//功能开启
    SC_SOLDIRES = 12,     //兵种信息
    SC_TROOPS = 13,       //编队信息
    SC_MYCARDS = 14,		//拥有卡牌信息
    CS_TROOPS_BUZHEN_INFO = 15,  //编队信息变更请求
    CS_TROOPS_ROLE_CHANGED = 16, //角色变更请求
    /// <summary>
    /// This client heartbeat (17) is a different number from N_HEART_BEAT (2001) and
    /// N_REQ_SYNC_PING (2005). The three label different messages.
    /// </summary>
    CS_HEART_BEAT = 17,           //前台给后台的心跳包
    SC_DATALEVELS = 18,           //关卡数据
    CS_TASK_FINISHED = 19,        // 完成任务
    SC_DATA_MYTASKS = 20,        // 返回的任务数据 
    CS_SOLDIRETECH_UPGRADE = 21, //科技树升级消息请求
    SC_DATA_MYASSETS = 22,        // 玩家资产信息

    // 游戏内卡牌模块
    CS_CARD_DECOMPOSE = 23, //卡牌分解
    CS_CARD_UPGRADE = 24,   //卡牌升级
    CS_CARD_ADVANCED = 25,  //卡牌进阶
    SC_CARD_ADV_RESULT = 26, //卡牌进阶结果
    CS_LOTTERY_CARD = 27,   //卡牌抽奖
    SC_LOTTERY_CARD = 28,   //卡牌抽奖回复
    CS_CREATE_CHAR = 29,    //创建角色
    SC_CREATE_CHAR_RESULT = 30, //创建角色回复
    CS_PICK_FIRST_CARD = 31, //新手引导的抽取初始卡牌
    CS_CARD_SMRITI_REQUEST = 32, //卡牌回忆请求


    // 游戏内资产限制模块
    SC_LIMIT_ASSET = 33,//spirit和at的值发生变化， 并不需要客户端回复
    SC_RESERVED_ASSET = 34,//除了spirit和at所有的数值异动都使用这条更新
    CS_ZHANLI_CHANGE = 35,         //战力变化
    SC_CHALLENGE_ASSET = 36,        // 通知其他竞技
    CS_CHALLENGE_LEVEL = 37,         // 领取挑战关卡奖励
    CS_REQ_SHOP_BUY = 38,      // 从商店购买
    SC_RSP_SHOP_BUY = 39,      // 商店购买信息回复
    CS_REQ_SET_SKILL_PRIORITY = 40,
    CS_TUITU_REWARD_REQUEST = 41, // 推图通关奖励
    SC_TUITU_REWARD_ASSET = 42, //推图通关奖励
    CS_DAILY_FREE_DIAMOND = 43, //领取每日免费钻石
    SC_POSITON_DIFFDATA = 44, //玩家位置发生变化
    SC_PLAYERVIEW_ADD = 45, //收到添加玩家信息量
    SC_PLAYERVIEW_REMOVE = 46, //收到删除玩家信息消息
    CS_RECHARGE_REWARD = 47,//领取充值返利
    SC_RECHARGE_REWARD = 48,//充值反馈数据
    CS_REDEEM = 49,//兑换码兑换请求
    SC_REDEEM = 50,//反馈兑换结果
    CS_RESTARTBATTLECONFIRM = 51,//战斗次数超额强制再来1次战斗确认
    CS_TECH_CLEAN = 52, //清零技能消息
    CS_CARDSTONE_UPGRADE = 53, //升级卡石消息

    // 新活动消息
    SC_YELLOWBATTLE_ACTIVITYINFO = 54, //回复活动信息
    SC_YELLOWBATTLE_PLAYERINFO = 55, //回复活动玩家信息
    SC_YELLOWBATTLE_NOTICE = 56, //回复领奖公告


    //查询其他玩家详情
    CS_REQ_REMOTEPLAYER_DETAILEDINFO = 57,
    SC_REMOTEPLAYER_DETAILEDINFO = 58,

    SC_POSITION_ASSET_INFO = 59,//资产变化消息 这儿公用

    CS_CARD_ADVSTAR_REQUEST = 60, //卡牌升星请求

    //充值回流活动
    SC_RECHARGE_BACK_ASSET = 61,
    CS_CASUAL_FIGHT = 62,
    // 登月卡活动资产协议
    SC_LUNACARD_ASSET = 63,

    CS_CARD_COMPOUND_REQUEST = 64, //卡牌合成请求

    //挑战关卡请求
    CS_Challenge_Index = 65,

    CS_LOTTERY_COMPLETE = 66,//进阶抽卡动画播完 客户端通知服务器

    SC_PLAN_TROOPS = 67,//推荐布阵信息回复
    CS_PLAN_TROOPS = 68,//客户端布阵信息改变

    CS_CARD_LOCK = 69,//卡牌分解时，设置锁定的卡牌
    SC_CARD_LOCK = 70,//锁定成功回复

    CS_Challenge_RepeatLevel = 71,
    SC_Challenge_RepeatResult = 72,

    // 装备系统[80,90)
    CS_Save_Equipment_Info = 80, //客户端发送装备编辑信息
    CS_Equipment_Level_Up = 81, //客户端发送装备升级信息
    CS_Equipment_Attribute_Level_Up = 82, //客户端发送装备属性升级信息
    SC_Equipment_Asset = 83,  //服务器下发装备资产信息
    SC_Equipment_Deploy_Info = 84, //服务器下发装备布阵信息
    CS_Equipment_Jion_Activity = 85,//客户端发送装备参加限时洗练活动
    SC_Equipment_Level_Up = 86,  //服务器下发装备升级信息
    SC_Equipment_Activity_Asset = 87, //服务器下发装备限时洗练活动信息
    SC_Equipment_Attribute_Level_Up = 88, //服务器下发装备洗练信息
    SC_Equipment_Resource = 89, //服务器下发装备材料信息

    /// <summary>
    /// Members are not kept in numeric order. 94 and 96 sit above the gift package members, which
    /// take 90 to 93 and 95, so a free number has to be found by value across the whole enum. C#
    /// accepts two members with the same value without an error, and a clash only shows when a
    /// switch gets two identical case labels.
    /// </summary>
    SC_Equipment_Repeat = 94,//装备战斗结果 通过武器战斗结果用
    CS_Equipment_Reset = 96,//装备洗练重置请求
    SC_GIFT_PACKAGE = 90, //服务器下发礼包信息
    SC_GIFT_PACKAGE_REQ = 91, //服务器下发礼包请求
    CS_GIFT_PACKAGE_RSP = 92, //客户端发送礼包响应
    CS_GIFT_PACKAGE_BUY_COUNT_RESET = 93, //客户端发送礼包重置购买次数
    CS_GIFT_PACKAGE_QUERY = 95, //客户端申请礼包状态

    // 客户端上报机型信息[100,110)
    CS_CLIENT_INFO = 100, //客户端发送机型信息
    CS_CLIENT_IDENTIFY_INFO = 101,    //客户端发送实名认证信息
    CS_CHAR_ACTIVE  = 102,    //客户端发送首冲信息
    CS_SKILL_CONFIG = 103, //客户端发送技能配置信息

    CS_REQ_REPEAT_BATTLE = 104, //请求繁殖
    SC_RLT_REPEAT_BATTLE = 105, //通知客户端繁殖结果
    CS_REQ_ADD_REPEAT_BATTLE_COUNT = 106, //客户端请求增加繁殖次数
    CS_TROOPS_MWEAPON_EUIP = 107, //客户端发送装备武器信息
    CS_BUZHEN_TYPE = 108, //客户端发送竞技场出战方式

    CS_PLAN_NAME_CONFIG = 109, //客户端发请求修改方案名


    /// <summary>
    /// Each awakening reply is its request plus one, 110/111 through 117/118, with SC_CARD_UPDATE
    /// taking 116 between the pairs.
    /// </summary>
    CS_CARD_JUEXING_ACTIVE = 110, //请求激活觉醒位
    SC_CARD_JUEXING_ACTIVE = 111, // 激活结果
    CS_CARD_JUEXING_EATE_CARD = 112, // 请求吃卡
    SC_CARD_JUEXING_EATE_CARD = 113, // 吃卡结果
    CS_CARD_JUEXING_CHOICE_TALENT = 114, //请求觉醒卡牌设置天赋
    SC_CARD_JUEXING_CHOICE_TALENT = 115, //觉醒卡牌设置天赋结果
    SC_CARD_UPDATE = 116,// 推送卡片更新
    CS_CARD_JUEXING_CLEAR_TALENT = 117, //请求觉醒卡牌清理天赋
    SC_CARD_JUEXING_CLEAR_TALENT = 118, //觉醒卡牌清理天赋结果

    CS_PLAN_RUNE_CONFIG = 120, //请求符文方案
    // 决赛圈通知协议
    SS_CUP_TEAM_NOTIFI = 150,

    // 10次决赛圈挑战
    CS_CUP_TEAM_CHALL = 160,
    // 10次决赛圈挑战留言
    CS_CUP_TEAM_ADD_NOTE = 161,
    // 10次决赛圈挑战竞猜
    CS_CUP_TEAM_GUESS = 162,
    // 领取10次决赛圈奖励
    CS_CUP_TEAM_GET_REWARD = 164,
    // 检测是否被挑战过
    CS_CUP_TEAM_BE_ATTACKED = 165,

    //========================================================================================================
    // 多服协议
    //========================================================================================================

    // 简单状态机内部用
    // GS->GTS
    SS_NOTIFY_GLOBAL_NEW_MASTER = 192,              // 服务器通知队伍中的新队长
    SS_NOTIFY_GLOBAL_KICK_OFF = 193,                // 服务器通知队伍中的某玩家被移出
    SS_NOTIFY_GLOBAL_ENTER_AUTO_STATE = 194,        // 服务器通知队伍中的某玩家已进入自动状态
    SS_NOTIFY_GLOBAL_LEAVE_AUTO_STATE = 195,        // 服务器通知队伍中的某玩家已退出自动状态


    // CC->GT
    CS_REQ_GLOBAL_GET_ALL_PREPARING_ROOMS = 197,    // 客户端请求 跨服/组队 中所有游戏大厅的信息
    SC_GLOBAL_GET_ALL_PREPARING_ROOMS = 198,        // 服务器返回 跨服/组队 中所有游戏大厅的信息

    CS_REQ_GLOBAL_GET_ALL_INVITE_LIST = 199,        // 客户端请求 跨服/组队 中"好友''好汉"邀请信息
    SC_GLOBAL_GET_ALL_INVITE_LIST = 200,            // 服务器返回 跨服/组队 中"好友''好汉"邀请信息

    SC_NOTIFY_GLOBAL_ROOM_INFO = 201,               // 服务器通知房间成员信息(返回客户端请求的房间信息，有队员新加入或退出时推送)

    // ↓↓↓↓↓ 大厅相关   ↓↓↓↓↓
    CS_REQ_GLOBAL_CREATE_ROOM = 202,                // 客户端请求创建一个游戏大厅
    SC_GLOBAL_CREATE_ROOM = 203,                    // 服务器返回 成功/失败创建一个游戏大厅

    CS_REQ_GLOBAL_ADD_TO_ROOM = 204,                // 客户端请求加入一个大厅
    SC_GLOBAL_ADD_TO_ROOM = 205,                    // 服务器返回 成功/失败加入一个大厅

    CS_REQ_GLOBAL_KICKOFF_FROM_ROOM = 206,          // 客户端请求将某玩家移出大厅
    SC_GLOBAL_KICKOFF_FROM_ROOM = 207,              // 服务器返回 成功/失败将某玩家移出大厅

    CS_REQ_GLOBAL_INVITE_TO_ROOM = 208,             // 客户端请求邀请某玩家进入大厅
    SC_GLOBAL_INVITE_TO_ROOM = 209,                 // 服务器返回 成功/失败邀请某玩家进入大厅

    CS_REQ_GLOBAL_ANSWER_TO_ENTER_ROOM = 210,       // 客户端请求回应是否进入大厅
    SC_GLOBAL_ANSWER_TO_ENTER_ROOM = 211,           // 服务器回应 成功/失败回应是否进入大厅

    CS_REQ_GLOBAL_QUIT_ROOM = 212,                  // 客户端请求退出大厅
    SC_GLOBAL_QUIT_ROOM = 213,                      // 服务器返回 成功/失败退出大厅

    CS_REQ_GLOBAL_CHANGE_MASTER = 214,              // 客户端请求改变队长
    SC_GLOBAL_CHANGE_MASTER = 215,                  // 服务器返回 成功/失败改变队长

    CS_REQ_GLOBAL_GO_MATCHING = 216,                // 客户端请求开始匹配
    SC_GLOBAL_GO_MATCHING = 217,                    // 服务器返回 成功/失败开始匹配

    CS_REQ_GLOBAL_CANCEL_MATCHING = 218,            // 客户端请求取消匹配
    SC_GLOBAL_CANCEL_MATCHING = 219,                // 服务器返回 成功/失败取消匹配

    /// <summary>
    /// The four SS_ numbers 220 to 223 run straight on from the client pair 218 and 219, so this
    /// band has no spare number before 224.
    /// </summary>
    SS_REQ_GLOBAL_GO_MATCHING = 220,                // GW->GT  队长请求开始匹配
    SS_GLOBAL_GO_MATCHING = 221,                    // GT->GS  队长成功开始匹配
    SS_REQ_GLOBAL_CANCEL_MATCHING = 222,            // GW->GT  队长请求取消匹配
    SS_GLOBAL_CANCEL_MATCHING = 223,                // GT->GS  队长成功取消匹配
    // ↑↑↑↑↑ 大厅相关   ↑↑↑↑↑

    CS_REQ_GLOBAL_WAR_INFO = 224,                   // 客户端请求战事信息
    SC_GLOBAL_WAR_INFO = 225,                       // 服务器返回战事信息

    // ↓↓↓↓↓ 战争(城战)模式主界面相关   ↓↓↓↓↓
    CS_REQ_GLOBAL_WAR_ACT = 226,                    // 客户端请求战事操作
    SC_GLOBAL_WAR_ACT = 227,                        // 服务器返回战事操作

    /// <summary>
    /// The SC_VIEW_BUILDING named in this comment is 709 in the guild war section, not a member of
    /// this block.
    /// </summary>
    SC_GLOBAL_WAR_VIEW_BUILDING = 228,              // 服务器返回玩家观察到的建筑列表(达到 SC_VIEW_BUILDING 的70%人数时才显示)

    SC_NOTIFY_GLOBAL_WAR_BUILDING_STATE = 229,      // 服务器通知建筑状态变化
    SC_NOTIFY_GLOBAL_WAR_PLAYER_STATE = 230,        // 服务器通知玩家状态变化
    SC_NOTIFY_GLOBAL_WAR_STAGE = 231,               // 服务器通知战事的阶段变化

    SS_REQ_GLOBAL_WAR_ACT = 232,                    // GW_GT  玩家发起战事操作(选建筑，惩罚别人等)
    SS_NOTIFY_GLOBAL_WAR_BUILDING_STATE = 233,      // GTS_GT 服务器通知建筑状态变化
    SS_NOTIFY_GLOBAL_WAR_PLAYER_STATE = 234,        // GTS_GT 服务器通知玩家状态变化
    SS_NOTIFY_GLOBAL_WAR_STAGE = 235,               // GTS_GT 服务器更改战事的阶段
    // ↑↑↑↑↑ 战争(城战)模式主界面相关   ↑↑↑↑↑

    CS_REQ_GLOBAL_WAR_PLAYER_RANKING = 236,         // 客户端请求玩家本地排行榜
    SC_GLOBAL_WAR_PLAYER_RANKING = 237,             // 服务器返回玩家本地排行榜

    CS_REQ_GLOBAL_WAR_BATTLE_FEED = 238,            // 客户端请求战报
    SC_GLOBAL_WAR_BATTLE_FEED = 239,                // 服务器返回战报

    CS_REQ_GLOBAL_WAR_STAGE = 240,                  // 客户端请求战事的阶段(似乎没用)

    SS_NOTIFY_GLOBAL_WAR_PLAYER_BATTLE = 241,       // GTS_GT 服务器通知玩家战斗状态
    SC_NOTIFY_GLOBAL_WAR_PLAYER_BATTLE = 242,       // 服务器通知玩家战斗状态

    SS_NOTIFY_GLOBAL_WAR_BUILDING_CONQUERE_STATE = 243, // GTS_GT 服务器通知占领状态变化
    SC_NOTIFY_GLOBAL_WAR_BUILDING_CONQUERE_STATE = 244, // 服务器通知占领状态变化

    SS_NOTIFY_GLOBAL_WAR_BATTLE_RLT = 245,          // GTS_GT 服务器通知战事战斗结果
    SC_NOTIFY_GLOBAL_WAR_BATTLE_RLT = 246,          // 服务器通知战事战斗结果

    SS_NOTIFY_GLOBAL_WAR_FEED = 247,                // GTS_GT 服务器通知战报
    SC_NOTIFY_GLOBAL_WAR_FEED = 248,                // 服务器通知战报

    CS_REQ_GLOBAL_BUY_BATTLE_COUNT = 249,           // 客户端通知增加战斗次数
    SS_REQ_GLOBAL_BUY_BATTLE_COUNT = 250,           // GT->GS 通知增加战斗次数

    CS_REQ_GLOBAL_WAR_MASTER_CMD = 251,             // 客户端请求 繁體 操作
    SC_GLOBAL_WAR_MASTER_CMD = 252,                 // 服务器返回 繁體 操作

    CS_REQ_GLOBAL_WAR_ROOM_INFO = 253,              // 客户端请求可观战房间列表

    SS_NOTIFY_GLOBAL_WAR_PAIR_STAGE = 254,          // GTS_PIAR 服务器返回节点的阶段
    SS_NOTIFY_GLOBAL_WAR_OPEN_FLAG = 255,           // GTS_PIAR 服务器通知军旗状态变化

    SC_NOTIFY_GLOBAL_WAR_OPEN_FLAG = 256,           // GTS 服务器通知军旗状态变化
    SS_REQ_GLOBAL_WAR_MASTER_CMD = 257,             // GT_GTS 請求 繁體 操作
    SS_NOTIFY_GLOBAL_WAR_MASTER_CMD = 258,          // GTS_GT 通知 繁體 变化

    CS_REQ_GLOBAL_WAR_CAN_INVITED_FRIENDS = 259,    // 战争(城战)玩家获取可邀请好友 神妙表情 好友有多余按照等级从小到大
    SC_GLOBAL_WAR_CAN_INVITED_FRIENDS = 260,        // 战争(城战)玩家返回可邀请好友

    // 战争(城战) 清除疲劳值
    CS_REQ_GLOBAL_CLEAR_TIRED_LAYER = 261,          // 战争(城战)玩家 清除疲劳值
    SS_REQ_GLOBAL_CLEAR_TIRED_LAYER = 262,          // 战争(城战)玩家 清除疲劳值 GME_GTS_PIAR->GTS

    SS_TOP_TEAM_REGION_CMD = 265,                   // GTS_GT 10强争霸区域/角色切换

    CS_TOP_TEAM_BUY_BET_CHANCE = 266,               // 客户端请求 10强争霸 购买投注机会
    SC_TOP_TEAM_BUY_BET_CHANCE = 267,               // 服务器返回 10强争霸 购买投注机会

    CS_TOP_TEAM_LIKE = 268,                         // 客户端请求 10强争霸 鼓掌
    SC_TOP_TEAM_LIKE = 269,                         // 服务器返回 10强争霸 鼓掌

    CS_BRC_TIP_PLAYER = 290,                        // 客户端请求 广播tips
    SC_BRC_TIP_PLAYER = 291,                        // 服务器返回 广播tips

    CS_BRC_GET_REWARD = 292,                        // 客户端请求领取广播奖励
    SC_BRC_GET_REWARD = 293,                        // 服务器返回领取广播奖励

    SC_DATA_GUIDE = 300,                            // 服务器检测是否需要跳过新手引导
    CS_FINISH_GUIDE = 301,                          // 请求服务器设置新手引导完成

    //MAIL邮件消息
    SC_MAIL_READ = 321,             //邮件已读
    SC_MAIL_GET_AFFIX = 322,        //领取邮件附件
    SC_MAIL_BASE_INFO = 350,        //请求邮件基础信息
    CS_MAIL_DETAIL_INFO = 351,      //请求邮件详细信息
    SC_MAIL_DETAIL_INFO = 352,      //收到邮件详细信息
    CS_MAIL_GET_AFFIX = 353,        //收到邮件附件
    /// <summary>
    /// Each SM_MAIL_ member has an MS_MAIL_ partner seven higher, e.g. ENTER 354 and 361, GETALL
    /// 360 and 367.
    /// </summary>
    SM_MAIL_ENTER = 354,            //用与确认邮件系统启动
    SM_MAIL_LEAVE = 355,            //用与确认邮件系统退出
    SM_MAIL_REWARD = 356,           //用与领取邮件奖励
    SM_MAIL_ADD = 357,              //用于添加邮件
    SM_MAIL_REMOVE = 358,           //用于删除邮件
    SM_MAIL_REQ = 359,              //用于请求邮件
    SM_MAIL_GETALL = 360,           //用于一键领取全部
    MS_MAIL_ENTER = 361,            //用与确认邮件系统启动
    MS_MAIL_LEAVE = 362,            //用与确认邮件系统退出
    MS_MAIL_REWARD = 363,           //用与领取邮件奖励
    MS_MAIL_ADD = 364,              //用于添加邮件
    MS_MAIL_REMOVE = 365,           //用于删除邮件
    MS_MAIL_REQ = 366,              //用于请求邮件
    MS_MAIL_GETALL = 367,           //用于一键领取全部
    /// <summary>
    /// GM_MAIL_DOREWARD 368 and GM_MAIL_REMOVE 369 pair with the MG_ confirmations two higher, 370
    /// and 371.
    /// </summary>
    GM_MAIL_DOREWARD = 368,         //用与领取邮件奖励
    GM_MAIL_REMOVE = 369,           //用与删除邮件
    MG_MAIL_DOREWARD = 370,         //用于领取邮件奖励的确认消息
    MG_MAIL_REMOVE = 371,           //用于删除邮件的确认消息
    /// <summary>
    /// The GM_MAIL_FILE_ steps 372 to 374 pair with MG_MAIL_FILE_ steps three higher, 375 to 377.
    /// Both sets keep the order create, data, end.
    /// </summary>
    GM_MAIL_FILE_CREATE = 372,      //创建邮件文件
    GM_MAIL_FILE_DATA = 373,        //邮件文件数据
    GM_MAIL_FILE_END = 374,         //邮件文件结束
    MG_MAIL_FILE_CREATE = 375,      //后台开始创建邮件文件的消息
    MG_MAIL_FILE_DATA = 376,        //后台邮件文件数据
    MG_MAIL_FILE_END = 377,         //后台邮件文件结束消息
    GM_DEAL_RESULT = 378,         //提交台湾的领取物品结果
    MG_DEAL_RESULT = 379,         //回复台湾的领取物品结果
    GM_CARD_QUERY      = 380,         //台湾运维查询卡片名字信息
    GM_CARD_QUERY_RESULT = 381,         //台湾运维查询卡片名字信息
    GM_DIAMOND_QUERY      = 382,         //台湾运维查询钻石名字信息
    GM_DIAMOND_QUERY_RESULT      = 383,         //台湾运维查询钻石名字信息
    GM_PLAYER_ASSET_QUERY      = 384,         //台湾运维查询玩家其他资产
    GM_PLAYER_ASSET_QUERY_RESULT      = 385,         //台湾运维查询玩家其他资产
    GM_ACCOUNT_SERVER_PLAYER_QUERY = 386,       //台湾运维查询玩家所在平台和服务器
    GM_ACCOUNT_SERVER_PLAYER_QUERY_RESULT = 387, //台湾运维查询玩家所在平台和服务器
    /// <summary>
    /// 388 and 389 are separate numbers from SM_MAIL_REWARD (356) and SM_MAIL_REQ (359), so the
    /// multi-item forms are told apart by number alone.
    /// </summary>
    SM_MAIL_REWARD_NEW = 388,           //用与领取邮件奖励多次附件
    SM_MAIL_REQ_NEW = 389,              //用于请求邮件多条

    //探险活动
    CS_ADVENTURE_REQUEST = 401, //请求探险
    SC_ADVENTURE_RESULT = 402,    //探险结果
    SC_TIME_ADVENTURE_INIT = 403, //探险活动数据
    SC_ADVENTURE_ARCHIVE = 404, //探险存储进度同步消息

    // 好友模块
    CS_FRIEND_REQ = 451,        //请求添加好友
    SC_FRIEND_REQ = 452,          //通知好友请求
    CS_FRIEND_CONFIRM = 453,      //确认好友请求
    SC_FRIEND_CONFIRM = 454,      //通知好友请求结果
    CS_FRIEND_ADD_JUNLIN = 455, //请求添加好友军令
    CS_FRIEND_REMOVE = 456,       //请求删除好友
    SC_FRIEND_ASSET = 457,          //好友资产变化
    SC_FRIEND_REQ_LIST = 458,     //返回好友请求列表
    CS_FRIEND_REQ_PLAYERID = 459, //请求好友角色id
    CS_STRANGER_SKILL = 460, //请求角色可用技能列表
    SC_STRANGER_SKILL = 461, //回复角色可用技能列表
    CS_FRIEND_REQ_SKILL = 462, //请求好友技能
    CS_FRIEND_REQ_INFO = 463, //请求好友角色数据
    CHAT_MSG = 464, //客户端发送聊天请求
    SS_CHAT_MSG = 465, //服务器推送聊天消息
    CS_REQ_SET_INVITE_INFO = 466,//15.邀请信息数据填入请求(客户端->游戏服务器)
    SC_INVITE_ASSET_INFO = 467,  // 游戏服务器->客户端 有人注册后返回我邀请人数的通知
    SS_INVITE_PLAYER_INFO = 468,//14.返回角色邀请码充值协议(游戏服务器->游戏服务器)
    CS_INVITE_GET_REWARD = 469,//客户端向服务器请求领奖
    CS_EVALUATE = 470,  //1.评价我们的游戏
    CS_SHARE_GAME = 471,//2.分享游戏
    CS_INVITE_FRIEND = 472,//3.邀请有缘好友
    SS_INVITE_PLAYER_INFO_ENTER = 473,  //返回角色进入游戏邀请码充值协议(游戏服务器->游戏服务器)
    CS_CHALL_FRIEND_KK = 474,  //挑战好友KK数据  
    CS_OUTREWARD_REQ = 475,     //1.玩家请求领取礼品
    SS_INVITE_PLAYER_INFO_ENTER_NEW = 476,  //返回角色进入游戏邀请码充值协议(游戏服务器->游戏服务器)
    CS_REQ_REFUSE_FRIEND = 477,     //客户端请求记得拒绝玩家ID

    CS_PLAYER_SET_SHOW_CARD = 478, //客户端请求设置展示的卡牌
    SC_PLAYER_SET_SHOW_CARD = 479, //服务器返回设置展示的卡牌
    CS_CHAT_EVENT = 480, // 客户端上报聚宝屋事件

    // 资源田 500-550
    CS_RES_PRODUCE_OPEN_UNIT = 500,     //开启资源田
    SC_RES_PRODUCE_SYNC_STAT = 501,     //玩家资源信息
    CS_RES_PRODUCE_GET_RES = 502,       //获取领取资源
    CS_RES_PRODUCE_DO_PLUNDER = 504,       //进行掠夺
    SC_ENEMY_ASSET = 505,               //仇敌列表
    CS_RES_GET_ENEMY_REWARD = 506,      //复仇奖励
    CS_RES_PRODUCE_START_TASK = 507, //购买资源
    CS_RES_PRODUCE_FINISH_TASK = 508,   //立即完成
    CS_RES_PRODUCE_REFRESH_TASK= 509,   //刷新资源 


    //竞技场 550-570
    SC_ARENA_ASSET = 550,//竞技场资产信息
    CS_ARENA_FIND_TARGET = 551,// 查找目标
    SC_ARENA_BATTLE_INFO = 552,// 找到目标
    CS_ARENA_DO_BATTLE = 553,      // 开始战斗
    CS_ARENA_ADD_BATTLE_COUNT = 554,    // 增加挑战次数
    CS_ARENA_GET_REWARD = 555,      // 获取阶段奖励
    CS_ARENA_GET_TOTAL_RANK = 556,      // 获取排行榜
    SC_ARENA_TOTAL_RANK = 557,    // 获取排行榜返回
    CS_ARENA_CANCEL = 558,      // 取消竞技场查找对手
    CS_ARENA_EVENT = 559,           //竞技场事件
    SC_ARENA_LAST_TOTAL_RANK = 560,  //获取上赛季竞技场排行榜返回
    SC_ARENA_BATTLE_RECORD = 561,   //获取对战的返回

    // 资源掠夺对战 570-640
    CS_PVP_FIND_RES_TARGET = 570,               // c->m 查找对手
    SS_RES_ATTACKER2TARGET_REWARD = 571,        // ss 进攻者->目标 资源掠夺奖励
    SC_PVP_RANK_INFO = 604,             //竞技场阵型信息（没用到
    SC_BATTLE_INFO = 605,//资源掠夺双方战斗信息
    /// <summary>
    /// 600 is listed after 604 and 605. The block comment's 570-640 band holds 570, 571 and 600 to
    /// 612, leaving 572 to 599 and 601 to 603 unused.
    /// </summary>
    SC_PVP_INFO = 600,                                  // s->c 对战信息(最好两个都发，但如果是匹配到的玩家只发被攻击者的)
    SS_PVP_M_T = 606,                                   // ss m->t 资源掠夺的查找信息
    SS_PVP_T_A = 607,                                   // ss t->m 找到目标
    SS_PVP_A_M = 608,                                   // ss m->a 匹配到的目标回复进入door
    SC_PVP_A_BUZHEN = 609,                              // s->c 返回布阵信息
    CS_PVP_A_BUZHEN = 610,                              // c->s 请求布阵信息
    SS_REMOTE_BATTLE_REQ = 611,
    SS_REMOTE_BATTLE_RSP = 612,

    // 跨服竞技场 640-660
    CS_COMPETITOR_TEAM_QUERY = 640,                     // 查询战队信息(是否有战队)
    CS_COMPETITOR_TEAM_JOIN = 641,                      // 加入战队
    CS_COMPETITOR_TEAM_LEAVE = 642,                     // 离开战队
    CS_COMPETITOR_TEAM_CREATE = 643,                    // 创建战队
    SC_COMPETITOR_TEAM_SAME_NAME = 644,                 // 创建战队返回同名
    CS_COMPETITOR_FIND_TARGET = 650,                    // 查找对手
    CS_COMPETITOR_DO_BATTLE_TARGET = 651,               // 开始战斗
    SC_COMPETITOR_TOTAL_RANK = 652,                     // 获取排行榜返回
    SC_COMPETITOR_BATTLE_INFO = 653,                    // 开始战斗的返回
    SC_COMPETITOR_TOTAL_INFO = 654,                     // 获取自己的排行资料
    CS_COMPETITOR_REQ_RANK_INFO = 655,                  // 请求查看排行榜
    CS_COMPETITOR_REQ_BATTLE_INFO = 656,                // 请求查看战报
    CS_COMPETITOR_CANCEL_FIND_TARGET = 657,             // 取消匹配
    SC_COMPETITOR_TEAM_QUERY = 658,                 // 查询战队信息返回

    // 历练系统 660-679
    CS_TRANING_BOOK_LEVEL_UP = 660, // 请求升级书籍
    CS_TRANING_BOOK_USE = 661, // 请求摆放书籍
    CS_TRANING_BOOK_UNUSE = 662,//请求取消书籍
    CS_TRANING_TECH_UNLOCK = 663, // 请求解锁历练栏位
    CS_TRANING_TECH_USE = 664, // 请求摆放历练队列里的卡牌
    SC_TRANING_BOOK_INFO = 665,
    SC_TRANING_CARD_INFO = 666,
    CS_TRANING_BOOK_DECOMPOSE = 667, // 请求分解历练书籍

    //回归系统 679-690
    CS_PLAYER_RETURN_INFO = 679,//回归活动信息请求
    SC_PLAYER_RETURN_INFO = 680,//返回回归活动信息
    CS_PLAYER_RETURN_GET_REWARD = 681,//领取回归活动奖励
    CS_PLAYER_RETURN_SET_CALLER = 682,//设置召回者名称(唤醒码)
    SC_PLAYER_RETURN_SET_CALLER = 683,//服务器返回是否设置信息成功
    SS_PLAYER_REQ_CALLER = 684,
    SS_PLAYER_REP_CALLER = 685,
    SC_PLAYER_SET_CALLER_QUERY = 686,//服务器询问：该玩家是否有召唤者
    CS_PLAYER_SET_CALLER_CONFIRM = 687,//客户端返回询问消息

    // 战斗配置系统 消息段
    CS_BATTLE_TROOPS_LOAD = 688,
    SC_BATTLE_TROOPS_LOAD = 689,

    CS_BATTLE_TROOPS_COPY = 690,    // 战斗配置拷贝
    SC_BATTLE_TROOPS_COPY = 691,

    CS_BATTLE_TROOPS_SET = 692,     // 战斗配置保存
    SC_BATTLE_TROOPS_SET = 693,

    CS_BATTLE_TROOPS_CHANGE_ORDER = 694,    // 战斗配置出场序列调整
    SC_BATTLE_TROOPS_CHANGE_ORDER = 695,
    // 通用消息协议
    SC_GAME_EVENT = 700,                        // s->c 游戏通知事件

    // 占位协议
    //海选赛
    CS_REQ_GET_ALL_GUILD_WAR_BID_INFO = 701,
    SC_GET_ALL_GUILD_WAR_BID_INFO = 702,
    CS_REQ_BID_FOR_GUILD_WAR = 703,
    SC_BID_FOR_GUILD_WAR = 704,

    // 军团战相关
    CS_REQ_GUILD_WAR_INFO = 705,
    SC_GUILD_WAR_INFO = 706,
    CS_REQ_GUILD_WAR_ACT = 707,
    SC_GUILD_WAR_ACT = 708,

    SC_VIEW_BUILDING = 709,
    SC_NOTIFY_BUILDING_STATE = 710,
    SC_NOTIFY_GUILD_WAR_PLAYER_STATE = 711,
    SC_NOTIFY_GUILD_WAR_STAGE = 712,

    SS_REQ_GUILD_WAR_ACT = 713,                         // 给全局S
    SS_NOTIFY_BUILDING_STATE = 714,                     // 全局S->我S
    SS_NOTIFY_GUILD_WAR_PLAYER_STATE = 715,             // 全局S->我S
    SS_NOTIFY_GUILD_WAR_STAGE = 716,                    // 全局S->我

    CS_REQ_GROUP_SERVER_GUILDS = 717,                   // c->s 请求本服军团信息
    SC_GROUP_SERVER_GUILDS = 718,                       // s->c 返回本服军团信息

    CS_REQ_GLOBAL_GUILD_INFO = 719,                     // c->s 请求跨服军团信息
    SC_GLOBAL_GUILD_INFO = 720,                         // s->c 返回跨服军团信息

    // 军团赛对阵
    CS_REQ_GUILD_WAR_PAIR_INFO = 721,                   // c->s 请求对阵信息
    SC_GUILD_WAR_SELF_PAIR_INFO = 722,                  // 返回自己对阵信息
    SC_GUILD_WAR_GROUP_ALL_PAIRS_INFO = 723,            // 返回组对阵信息

    // 军团战战斗相关
    CS_REQ_GUILD_WAR_GUILD_BATTLE_INFO = 724,           // c->s 请求军团战报
    SC_GUILD_WAR_GUILD_BATTLE_INFO = 725,               // s->c返回军团对战信息

    CS_REQ_GUILD_WAR_GLOBAL_GUILD_RANKING = 726,        // c->s 请求跨服军团排名
    SC_GUILD_WAR_GLOBAL_GUILD_RANKING = 727,            // s->c 返回跨服军团排名

    CS_REQ_GUILD_WAR_GLOBAL_PLAYER_RANKING = 728,

    SC_GUILD_WAR_GLOBAL_PLAYER_RANKING = 729,

    CS_REQ_GUILD_WAR_ROUND_GUILD_PLAYER_RANKING = 730,

    SCGUILD_WAR_ROUND_GUILD_PLAYER_RANKING = 731,

    CS_REQ_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING = 732,

    SC_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING = 733,

    CS_REQ_GUILD_WAR_ROUND_BATTLE_FEED = 734,

    SC_GUILD_WAR_ROUND_BATTLE_FEED = 735,

    CS_REQ_GUILD_WAR_GROUP_ALL_PAIRS_INFO = 736,        // c->s 请求军团战所有组对阵

    CS_REQ_GUILD_WAR_VIEW_HEART_BEAT = 737,             // c->s 查看军团战心跳
    CS_REQ_GUILD_WAR_STAGE = 738,                       // c->s 请求阶段(逻辑有变，客户端缺失修改)

    SS_NOTIFY_PLAYER_BATTLE = 739,                      // ... 玩家开始战斗
    SC_NOTIFY_PLAYER_BATTLE = 740,                      // ... 玩家开始战斗

    SS_NOTIFY_BUILDING_CONQUERE_STATE = 741,            // ... 建筑占领状态变化

    SC_NOTIFY_BUILDING_CONQUERE_STATE = 742,            // ... 建筑占领状态变化

    SS_NOTIFY_GUILD_WAR_BATTLE_RLT = 743,               // ... 战斗结果

    SC_NOTIFY_GUILD_WAR_BATTLE_RLT = 744,               // ... 战斗结果

    SS_NOTIFY_GUILD_WAR_GUILD_RANKING = 745,            // ... 军团排名信息

    SS_NOTIFY_GUILD_WAR_FEED = 746,                     // ... 战报

    SC_NOTIFY_GUILD_WAR_FEED = 747,                     // ... 战报

    CS_REQ_BUY_BATTLE_COUNT = 748,                      // 购买战斗次数
    SS_REQ_BUY_BATTLE_COUNT = 749,                      // 点买战斗次数

    // *** 神兵(武器)系统相关 ***
    CS_MWEAPON_UPGRADE = 750,                           // 升级
    SC_MWEAPON_UPGRADE = 751,                           // 升级结果

    CS_MWEAPON_DECOMPOSE = 752,                         // 此请求用来分解武器
    SC_MWEAPON_DECOMPOSE = 753,                         // 此请求用来分解武器

    CS_MWEAPON_RECAST = 754,                            // 此请求用来重铸武器
    SC_MWEAPON_RECAST = 755,                            // 此请求用来重铸武器

    SC_MWEAPON_ADD = 756,                               // 增加武器

    SC_MWEAPON_SYNC_WEAPON = 757,                       // 同步武器(到客户端)

    SC_MWEAPON_SYNC_MATERIAL = 758,                     // 同步材料(到客户端)

    SC_MWEAPON_ADD_MATERIAL = 759,                      // 增加武器材料通知

    SC_MWEAPON_BATTLE_REWARD = 760,                     // 点装副本相关


    // 神兵抽将活动跳
    CS_MWEAPON_LOTTERY = 761,
    SC_MWEAPON_LOTTERY = 762,

    // 神兵强化
    CS_MWEAPON_ENHANCE = 763,
    SC_MWEAPON_ENHANCE = 764,

    // 神兵灵魂
    CS_MWEAPON_SMRITI = 765,
    SC_MWEAPON_SMRITI = 766,

    // 神兵锁定
    CS_MWEAPON_LOCK = 767,
    SC_MWEAPON_LOCK = 768,

    // 洗练
    CS_MWEAPON_SMELT = 769,
    SC_MWEAPON_SMELT = 770,

    // 洗练重置
    CS_MWEAPON_RESET_SMELT = 771,
    SC_MWEAPON_RESET_SMELT = 772,

    // 战争(城战) 清除疲劳值
    CS_REQ_CLEAR_TIRED_LAYER = 798,                     // 战争(城战)玩家 清除疲劳值
    SS_REQ_CLEAR_TIRED_LAYER = 799,                     // 战争(城战)玩家 清除疲劳值 GME_GT->GT->GS 

    /// <summary>
    /// 780 and 781 are listed after 798 and 799. The numbers 773 to 779, 782 to 797 and 800 are
    /// unused.
    /// </summary>
    CS_REQ_GUILD_WAR_MASTER_CMD = 780,                  // c->s 军团战集结号指令 人没死之前只能搭乘一次 tips 
    SC_GUILD_WAR_MASTER_CMD = 781,                      // s->c 军团战集结号指令

    // 战斗模式下S->C的战斗信息 统一消息号
    CS_REQUEST_BATTLE = 801,                            //c->s 请求议战开始
    SS_BATTLE_WARRIORS = 802,

    SC_PRO_BATTLE_INFO = 803,                           // s->c 战斗信息（七个人的）

    // 实时战斗
    CS_REAL_BATTLE_INFO = 804,                          // 获取实时信息
    CS_TASK_REAL_BATTLE_INFO = 805,                     // 获取实时信息
    CS_PLUNDER_REAL_BATTLE_INFO = 806,                  // 获取实时信息
    CS_REALTIME_FIGHT =807,                             // 开始实时战斗请求
    SC_REALTIME_FIGHT=808,                              // 开始实时战斗回应
    CS_REALTIME_CONTROL=809,                            // 操控实时战斗请求
    SC_REALTIME_UPDATE=810,                             // 推送战斗结果

    // 随身械集市
    CS_SMARKET_INFO = 850,          // 随身市场主界面
    SC_SMARKET_INFO = 851,
    CS_SMARKET_REFRESH = 852,       // 随身市场刷新时间
    CS_SMARKET_BUY = 853,           // 水泥市场请求购买道具
    SC_SMARKET_BUY = 854,           // 水泥市场购买返回
    CS_SMARKET_LOCK_ITEM = 855,     // 水泥市场锁定/解锁道具
    SC_SMARKET_LOCK_ITEM = 856,
    CS_SMARKET_BUY_ALL = 857,       // 一键购买道具
    SC_SMARKET_BUY_ALL = 858,

    CS_TOPLIST_QUERY       = 870,   //前十排行榜查询
    SC_TOPLIST_REP         = 871,   //回复排行榜信息
    SS_TOPLIST_SEASON_CHANGE =  872,   //赛季更换
    // 运营活动
    CS_REQUEST_ACTIVITY_INFO = 901, //获取对应活动信息
    SC_ACTIVITY_INFO = 902,         //返回运营活动信息
    SC_PLAYER_ACTIVITY_ASSET = 903, //返回玩家对应的活动
    CS_ACTIVITY_EVENT = 904, // 玩家参与活动请求
    SC_PLAYER_ACCUMULATION_ACTIVITY_ASSET = 905, //返回玩家充值资产

    //=========================
    // 献祭寻宝:玩家
    CS_REQ_CARD_TRANSFER_TO_BLOOD_INFO = 920,       // 客户端请求 献祭寻宝主界面信息
    SC_CARD_TRANSFER_TO_BLOOD_INFO = 921,           // 服务器返回 献祭寻宝主界面信息
    CS_REQ_CARD_TRANSFER_TO_BLOOD = 922,            // 客户端请求 开始献祭寻宝
    SC_CARD_TRANSFER_TO_BLOOD = 923,                // 服务器返回 献祭寻宝结果
    CS_REQ_CARD_TRANSFER_TO_BLOOD_TOP_RANKING = 924,// 客户端请求 献祭寻宝双榜单
    SC_CARD_TRANSFER_TO_BLOOD_TOP_RANKING = 925,    // 服务器返回 献祭寻宝双榜单
    CS_REQ_HAMMER_BEAT_BLOOD = 926,                 // 客户端请求 血包
    SC_HAMMER_BEAT_BLOOD = 927,                     // 服务器返回 血包
    CS_REQ_CARD_TRANSFER_TO_BLOOD_FEED = 928,       // 客户端请求 献祭寻宝个人战绩
    SC_CARD_TRANSFER_TO_BLOOD_FEED = 929,           // 服务器返回 献祭寻宝个人战绩

    //=========================
    // 事件活动
    CS_REQ_COMPLETE_EVENT_BATCH = 938,              // 客户端批量提交事件请求
    SC_COMPLETE_EVENT_BATCH = 939,                  // 服务器返回批量提交事件的结果
    CS_REQ_ACCREDIT_CARD = 940,                     // 客户端请求授权卡牌
    SC_ACCREDIT_CARDS_INFO = 941,                   // 服务器推送授权卡牌数据
    CS_REQ_COMPLETE_EVENT = 942,                    // 客户端请求完成一个事件
    CS_REQ_COMPLETE_EVENT_REWARD = 943,             // 客户端请求累计事件的奖励
    SC_COMPLETE_EVENT_REWARD = 944,                 // 服务器通知客户端累计事件的奖励
    SC_NOTIFY_EVENT_SHOW = 945,                     // 服务器返回特定事件的显示值
    CS_REQ_ACCREDIT_CARDS_INFO = 946,               // 客户端请求授权卡列表信息

    CS_REQ_ACCREDIT_EVENT_LIST = 947,                   // 客户端请求授权事件列表
    SC_ACCREDIT_EVENT_LIST = 948,                       // 服务器推送授权事件列表

    CS_REQ_ACTION_POINT = 949,                      // 客户端请求换取1天授权事件行动力

    //========================
    // 随机Boss 公会战
    CS_REQ_GUILD_LIST = 950,                        // req列表
    SC_GUILD_LIST = 951,                            // 服务器技术上

    /// <summary>
    /// From 950 to 999 every request is even and its reply is that number plus one, e.g. 952 and
    /// 953, 998 and 999.
    /// </summary>
    CS_REQ_CREATE_GUILD = 952,                      // 服务器创建公会
    SC_CREATE_GUILD = 953,

    CS_REQ_APPLY_GUILD = 954,                       // 服务器申请加入公会
    SC_APPLY_GUILD = 955,

    CS_REQ_GUILD_BASE_INIFO = 956,                  // 服务器请求公会本身信息
    SC_GUILD_BASE_INFO = 957,

    CS_REQ_GUILD_MEMBER_LIST = 958,                 // 请求公会成员信息
    SC_GUILD_MEMBER_LIST = 959,

    CS_REQ_DONATE_TO_GUILD = 960,                   // 给公会献祭
    SC_DONATE_TO_GUILD = 961,

    CS_REQ_QUIT_GUILD = 962,                        // 离开公会
    SC_QUIT_GUILD = 963,

    CS_REQ_MODIFY_GUILD_DESC = 964,                 // 修改公会宣言
    SC_MODIFY_GUILD_DESC = 965,

    CS_REQ_DISMISS_GUILD = 966,                     // 解散公会  -- 自己创建的公会才能处理
    SC_DISMISS_GUILD = 967,

    CS_REQ_PASS_GUILD_APPLICANT = 968,              // 批准公会申请加入
    SC_PASS_GUILD_APPLICANT = 969,

    CS_REQ_REFUSE_ALL_APPLICANT = 970,              // 一键拒绝申请者
    SC_REFUSE_ALL_APPLICANT = 971,

    CS_REQ_GET_GUILD_TECH = 972,                    // 研发公会科技
    SC_GET_GUILD_TECH = 973,

    CS_REQ_VISIT_GUILD_MEMBER = 974,                // 神秘拜访公会成员
    SC_VISIT_GUILD_MEMBER = 975,

    CS_REQ_KICKOFF_GUILD_MEMBER = 976,              // 请求将公会成员踢出
    SC_KICKOFF_GUILD_MEMBER = 977,

    CS_REQ_VICE_MASTER_TITLE_CHANGE = 978,          // 请求副会长变换称号
    SC_VICE_MASTER_TITLE_CHANGE = 979,

    CS_REQ_GUILD_ACTIVITY_INFO = 980,               // 请求公会活动信息
    SC_GUILD_ACTIVITY_INFO = 981,

    CS_REQ_INVEST_JUNLING_JUBAOPEN = 982,           // 请求公会聚宝神秘盒子
    SC_INVEST_JUNLING_JUBAOPEN = 983,

    CS_REQ_GAIN_REWARD_JUBAOPEN = 984,              // 请求公会聚宝盒领取投票奖励
    SC_GAIN_REWARD_JUBAOPEN = 985,

    CS_REQ_GUILD_APPLICANTS = 986,                  // 获取公会申请人列表
    SC_GUILD_APPLICANTS = 987,

    CS_REQ_GUILD_NEWS = 988,                        // 请求公会动态信息
    SC_GUILD_NEWS = 989,

    CS_REQ_GUILD_MEMBER_INFO = 990,                 // 请求公会成员数据
    SC_GUILD_MEMBER_INFO = 991,

    CS_REQ_MODIFY_GUILD_NOTICE = 992,               // 请求修改公会公告
    SC_MODIFY_GUILD_NOTICE = 993,

    CS_REQ_GUILD_HUANGJIN_RANKING = 994,            // 请求公会皇金榜
    SC_GUILD_HUANGJIN_RANKING = 995,

    CS_REQ_MODIFY_GUILD_LABELS = 996,               // 请求修改公会宣言
    SC_MODIFY_GUILD_LABELS = 997,

    CS_REQ_MODIFY_GUILD_NAME = 998,                 // 请求修改公会宣言
    SC_MODIFY_GUILD_NAME = 999,
    //=========================
    // 网关 邦定的协议
    N_CS_LOGIN = 1000, // 验证帐号登陆
    /// <summary>
    /// The gateway band uses 1000 to 1006. Nothing is defined between 1007 and 1161.
    /// </summary>
    N_LC_RTL_LOGIN = 1001, // 验证指定[网关-登录服务器]的帐号返回
    N_CS_LOGOUT = 1002,
    N_SC_VESION_ERROR = 1003, // 验证指定游戏版本是否一致

    N_SC_SERVER_BUSY = 1004, // 服务器等候连接数已满请稍后再试

    // GT->LS 联网验证帐号
    N_SS_LOGIN_CHECK = 1005,

    // LS->GT 联网验证帐号 返回
    N_SS_RLT_LOGIN_CHECK = 1006,

    /// <summary>
    /// CC_ values step by 4 from 1162, e.g. 1170, 1174, 1178. 1166, 1298, 1306 and 1310 are
    /// skipped, and every CC_ member lies between CC_EVT_BEGIN (1162) and CC_EVT_END (1800).
    /// </summary>
    CC_EVT_BEGIN = 1162,
    CC_QUERY_CITY_TEAMS = 1170,
    CC_UPDATE_SEASON_STATE = 1174,
    CC_REWARD_ZHANGONG = 1178,

    CC_CLOSE_UI = 1182,
    CC_QUERY_INFO = 1186,
    CC_GO_SELF_CITY = 1190,

    CC_CREATE_TEAM = 1194,
    CC_JOIN_TEAM = 1198,
    CC_DISBAND_TEAM = 1202,

    CC_CREATE_QIXIE = 1206,
    CC_BUY_RESOURCE = 1210,

    CC_ZHU_CHENG = 1214,
    CC_UPT_ZHANLI = 1218,
    CC_JOIN_GROUP = 1222,

    CC_SYNC_PLAYER = 1226,
    CC_SYNC_CITY = 1230,
    CC_KICK_TEAM_MEMBER = 1234,
    CC_PERIOD_ADD_SZ = 1238,

    CC_PERIOD_ADD_RES = 1242,
    CC_BUY_BINGLI = 1246,
    CC_CHAT_MSG = 1250,
    CC_QUERY_PLAYBACK = 1254,
    CC_MODIFY_QIXIE = 1258,

    CC_NEW_BATTLE = 1262,
    CC_BATTLE_FINISH = 1266,
    CC_ATTACK_SZ = 1270,

    CC_TOP_INFO = 1274,
    CC_QUERY_EVENT = 1278,
    CC_EVENT_REWARD = 1282,
    CC_SYNC_OPEN_EVENT = 1286,
    CC_QUERY_FINAL_REWARD = 1290,
    CC_FACTION_OUT = 1294,

    CC_BUY_BUFF = 1302,
    CC_AUTO_BUY_BINGLI = 1314,
    CC_CANCEL_AUTO_BUY_BINGLI =1318,
    CC_QUERY_SELF_BATTLE_RECORDS = 1322,     //自己的战报查询
    CC_RAO_XI_QUERY = 1326,
    CC_RAO_XI_GO = 1330,
    CC_RAO_XI_REACH = 1334,
    CC_RAO_XI_TALK = 1338,
    CC_MS_HDL_RESOURCE = 1342,
    CC_RAO_XI_REWARD = 1346,
    CC_INFO_CITY_QUERY = 1350,                  //信息查询
    CC_NOTIFY_CLIENT = 1354,                    //通知客户端协议
    CC_OFFICER_ELECT_KING =1358,  //王选举申请
    CC_OFFICER_VOTE_CANDIDATE = 1362,//玩家投票给皇帝候选人
    CC_OFFICER_IMPEACH_KING = 1366,//弹劾皇帝
    CC_OFFICER_APPOINT = 1370,//任命官员
    CC_OFFICER_TAG_CITY=1374,//拍城池

    CC_OFFICER_SET_DECLARE = 1378,//设定宣言
    CC_SHANZEI_ALLY =1382,//申请结盟
    CC_SHANZEI_ASSIST=1386,//发起oss协助请求
    CC_SHANZEI_JOIN =1390,//加入

    CC_CITY_CONSTRUCT =1394,//城池建设
    CC_SYNC_FACTION_INFO = 1398,
    CC_TEAM_GO_NOW = 1402,
    CC_QUERY_DAILY_EVENTS = 1406,
    CC_SHANZEI_FACTION_INFO = 1410,
    CC_SHANZEI_JOIN_BOOK = 1414,
    CC_NOTIFY_KING_INFO = 1418,
    /// <summary>
    /// 1800 is well above the last CC_ value, 1418. A new CC_ number on the same step of 4 (1422,
    /// 1426, … 1796) would still fall inside the span.
    /// </summary>
    CC_EVT_END = 1800,

    // 军团交流模块协议
    CS_REQ_GET_GUILD_MSG_FLAG = 1900,          // 请求获取军团留言板标志
    SC_GET_GUILD_MSG_FLAG = 1901,              // 返回军团留言板标志
    CS_REQ_GET_GUILD_MSG = 1902,               // 请求获取军团留言板信息
    SC_GET_GUILD_MSG = 1903,                   // 返回军团留言板信息
    CS_REQ_MODIFY_GUILD_MSG = 1904,            // 请求修改军团留言板信息
    SC_MODIFY_GUILD_MSG = 1905,                // 返回修改军团留言板信息
    CS_REQ_GET_GUILD_MEMBER_MSG = 1906,        // 请求获取军团成员信息
    SC_GET_GUILD_MEMBER_MSG = 1907,            // 返回获取军团成员信息
    CS_REQ_GUILD_VISIT_BACK = 1908,            // 客户端请求军团访问回馈
    // 混装抽将活动
    CS_REQ_MIXER_LOTTERY = 1940,               // 请求混装抽取
    SC_ACQ_MIXER_LOTTERY = 1941,               // 返回混装抽取结果
    //转盘抽奖活动混装抽将活动
    CS_REQ_SHEET_LOTTERY_INFO = 1945,               // 客户端请求转盘抽奖信息
    SC_SEND_SHEET_LOTTERY_INFO = 1946,    //客户端 服务器返回转盘抽奖信息
    CS_REQ_SHEET_LOTTERY = 1947,               // 客户端请求转盘抽奖
    SC_SHEET_LOTTERY = 1948,              //服务器返回转盘抽奖结果
    CS_REQ_SHEET_REFRESH     = 1949,           // 客户端请求刷新转盘

    //新玩家和新服活动
    CS_NEW_PLAYER_ACTI_INFO   = 1951,           //客户端请求新玩家		
    SC_NEW_PLAYER_ACTI_INFO   = 1952,           // 服务器返回活动信息
    CS_NEW_PLAYER_ACTI_REWARD = 1953,           // 请求领取奖励
    CS_NEW_SERVER_ACTI_INFO   = 1954,           // 客户端请求服务器更新新服活动事件
    SC_NEW_SERVER_ACTI_INFO   = 1955,           // 服务器返回信息

    // 国服功夫活动
    CS_KUNGFU_EVENT = 1960, //功夫活动事件
    SC_KUNGFU_INFO    = 1961,
    SC_KUNGFU_RANK   = 1962,
    CS_SIMPLE_TROOPS          = 1963,                   // 情况编队
    // 跨服->本服消息号
    SS_TRANSFER_EVENT         = 1965,

    // 好汉节
    CS_GET_HOLIDAY_INFO       = 1971,                                       // 查询信息  
    SC_GET_HOLIDAY_INFO       = 1972,                                       // 查询返回  
    CS_HOLIDAY_GET_GUILD_REWARD = 1973,                                     // 领取军团好汉令  
    CS_HOLIDAY_GET_SERVER_REWARD = 1974,                                    // 领取全服好汉令  
    SC_BATTLE_RESOURCE_REWARD = 1975 ,                                      // 通知客户端竞技场领取的 补偿     
    SC_DATA_HOLIDAY_TASKS     = 1976,                                       // 新活动，好汉节(战功战令)
    CS_BUY_CHALLENGE_COUNT    = 1977,                                       // 增加玩家挑战次数
    /// <summary>
    /// Both members are marked as no longer used but keep their numbers, which keeps 1978 and 1979
    /// from being handed out to a new message.
    /// </summary>
    CS_GET_GIFTBOX_REWARD     = 1978,                                       // 领取礼盒奖励的请求（已废弃）
    SC_GIFTBOX_INFO           = 1979,                                       // 通知客户端需要领取礼盒（已废弃）
    SC_NORMAL_REWARD_INFO     = 1980,                                       // 通知客户端领取礼盒奖励
    
    // 符文系统
    CS_RUNE_EVENT  = 1981,                                                  // 用户请求开启符文剧情
    SC_RUNE_LEVEL_INFO = 1982,                                              // 用户请求开启符文剧情
    CS_RUNE_DO_BATTLE = 1983,                                               // 请求进攻符文关卡
    SC_RUNE_LEVEL_BATTLE_INFO = 1984,                                       // 服务器通知符文信息
    SC_RUNE_LEVEL_SHOW_INFO   = 1985,                                       // 返回符文关卡角色等信息

    //充值超值礼包1
    CS_CASH_GIFT_BAG_BUY      =1986,                                        // 购买
    CS_CASH_GIFT_BAG_QUERY    =1987,                                        // 查询
    SC_CASH_GIFT_BAG_INFO     =1988,                                        // 结果返回
    CS_CASH_GIFT_GET_REWARD   =1989,                                        // 领取奖励

    // 符文附属
    CS_RUNE_OP_REQ            = 1991,                                       // 客户端请求装备符文
    SC_ITEM_ASSET             = 1992,                                       // 同步消耗品
    SC_ITEM_ADD               = 1993,                                       // 增加消耗品
    SC_ITEM_DELETE            = 1994,                                       // 删除消耗品



    //===========================================================================================
    //===========================================================================================
    //内部协议 
    //===========================================================================================

    //游戏通用内部协议
    N_SESSION_TYPE = 2000,		//ss通信协议
    /// <summary>
    /// The general internal band ends at 2010. Nothing is defined from 2011 to 3000.
    /// </summary>
    N_HEART_BEAT = 2001,        //心跳请求 
    N_CLOSE_CLIENT_SOCKET = 2002, //玩家 
    N_SS_USER_DISCONNECT = 2003,  //用户断线ss消息 
    N_SERVER_INIT = 2004, 		//所有服务上线 
    N_REQ_SYNC_PING = 2005,		//心跳请求
    N_RLT_SYNC_PING = 2006,		//心跳返回 
    N_USER_LOGOUT = 2007,        //玩家登出
    N_KICK_PLAYER = 2008,		//踢人
    N_ENTER_GAME = 2009,		//玩家登陆游戏，互斥服务之间，防止多重登陆
    N_LEAVE_GAME = 2010,		//玩家退出游戏，互斥服务之间，防止多重登陆

    /// <summary>
    /// The N_GD_ band uses 3001 to 3008 and 3010 to 3013, with 3009 unused. The _BY_ID forms (3011,
    /// 3012, 3013) have their own numbers, apart from 3001, 3004 and 3007.
    /// </summary>
    N_GD_REQ_GET_PLAYER_DATA = 3001, //N_GD_ (没登录时)第一次请求玩家数据
    N_GD_RLT_GET_PLAYER_DATA = 3002,
    N_GD_REQ_SAVE_PLAYER_DATA = 3003,
    N_GD_REQ_PRE_LOAD_PLAYER_DATA = 3004,
    N_GD_RLT_PRE_LOAD_PLAYER_DATA = 3005,
    N_GD_REQ_SAVE_BATTLE_DATA = 3006,
    N_GD_REQ_LOAD_BATTLE_DATA = 3007,
    N_GD_RLT_LOAD_BATTLE_DATA = 3008,

    N_SERVER_INIT_DB_BY_ID = 3010, //根据服务器id去加载某个数据库，

    N_GD_REQ_GET_PLAYER_DATA_BY_ID = 3011,
    N_GD_REQ_PRE_LOAD_PLAYER_DATA_BY_ID = 3012,

    N_GD_REQ_LOAD_BATTLE_DATA_BY_ID = 3013,

    BS_REQ_INDTIFY = 4001, 										// cid集成用
    BS_RLT_INDTIFY = 4002,
    BS_REQ_INDTIFY_ACTIVATE = 4003,								// 执法平台激活数据
    BS_RLT_INDTIFY_ACTIVATE = 4004,

    N_GD_REQ_CHECK_REDEEMCODE = 5001,			// GD<->ALL conf
    N_GD_RLT_CHECK_REDEEMCODE = 5002,
    N_GD_REQ_REDEEMCODE_TYPE_USED = 5003,
    N_GD_RLT_REDEEMCODE_TYPE_USED = 5004,

    // 运维后台M->G，第十四套协议
    MG_REQ_GET_INFO = 6001,          // 从GT发往非GD的服务器，索要状态信息
    GM_RLT_GET_GAME_INFO = 6002,     // M接收到GT发往的游戏状态信息
    GM_RLT_GET_GAME_DETAIL_INFO = 6003,// 发送该协议的游戏服务器对应的玩家数据信息
    GM_RLT_GET_CMM_INFO = 6004,     // M接收到GT发往的游戏状态信息
    GM_RLT_GET_CMM_DETAIL_INFO = 6005,// 发送该协议的游戏服务器对应的玩家数据信息

     MG_PG_REQ_PAYINFO     =  7001, //平台号+卡号+充值金额
     MG_PG_RLT_PAYINFO = 7002, // 台湾返回充值老虎机
     MG_PG_REQ_PAYORDER = 7003, // 运维提交充值订单的提交
     MG_PG_RLT_PAYSUCCESS = 7004,//台湾回复充值成功的返回
     MG_CG_REQ_BUY = 7005,
     MG_CG_RLT_BUY = 7006,
     /// <summary>
     /// The _NEW forms 7007 and 7008 are separate numbers from 7003 and 7004.
     /// </summary>
     MG_PG_REQ_PAYORDER_NEW = 7007, // 运维提交充值订单的提交
     MG_PG_RLT_PAYSUCCESS_NEW = 7008, //台湾回复充值成功的返回

    // M(含数据库)->非GD发送至GD(含数据库)，进行加密登录验证CDKEY
    GM_GAME_REQ_CONNECT = 8001,      // 连接认证请求
    GM_CS_REQ_LOGIN = 8002,          // 加密认证请求
    GM_SC_RLT_LOGIN = 8003,          // 加密认证回复
    GM_CS_REQ_UPDATE = 8004,         // 加密认证请求
    GM_SC_RLT_UPDATE = 8005,         // 加密认证回复
    GM_REQ_SERVER_UPDATE = 8006,     // 请求 主服 资源更新配置文件 STL 修订版
    GM_RLT_SERVER_UPDATE = 8007,     // 返回 主服 资源更新配置文件 HASH 修订版
    GM_SC_CHARSET = 8008,            // 配置文件 平台到 常驻服务器 及 游戏服务器配置文件
    GM_CS_REQ_CMD = 8009,            // 客户端-RCMD 指令

    // Login<->GwS 弃用段
    CS_VERIFY = 9000,                // 登录帐号
    SS_VERIFY = 9001,                // 验证账户

    // GwS<->GT
    CS_CHANGENAME_REQUEST = 9002,        // 用户更改名字
    CS_CHALLENGE_TOGGLE = 9003,      // 挑战界面切换(弃用段)


    CS_DO_SIGN_REQUEST    = 9020,        //玩家提出补签请求
    SC_SEND_DAILY_SIGN_INFO = 9021,       //服务器通知玩家签到信息
    // 装备强化大师
    CS_BATTLEARRAY_ENHANCE = 10001, //装备强化大师(强化)
    SC_BATTLEARRAY_INFO = 10002, //装备强化大师(信息)
    CS_BATTLEARRAY_QUERY = 10003, //装备强化大师(查询)

    // 宝库
    CS_TREASURE_LOTTERY_REQ	= 10010,            // 宝库 抽取卡牌(请求)
    SC_TREASURE_LOTTERY_RSP	= 10011,            // 宝库 抽取卡牌(应答)

    //玩家形象
    CS_REQ_AVATAR_INFO      = 10014,            // 玩家 形象系统 请求查看自己相关
    SC_AVATAR_INFO          = 10015,            // 玩家 形象系统 请求应答
    CS_CHANGE_SELF_AVATAR   = 10016,            // 玩家 形象系统 请求更换
    SC_SELF_AVATAR          = 10017,            // 玩家 形象系统 拉取自己的形象
    CS_AVATAR_HINT          = 10018,            // 玩家 形象系统 请求链接IP
    SC_AVATAR_HINT          = 10019,            // 玩家 形象系统 应答链接IP

    /// <summary>
    /// This group uses four consecutive numbers in the order CS, SC, SM, MS (10020 to 10023).
    /// TOPARENA at 10050 and TEAM at 10070 follow the same shape.
    /// </summary>
    CS_DATE                 = 10020,            // C->S  循沐约会 给套装约会
    SC_DATE                 = 10021,            // S->C  循沐约会 返回当前选择
    SM_DATE                 = 10022,            // S->M  同步当前情况，返回状态
    MS_DATE                 = 10023,            // M->S  同步套装名称

    /// <summary>
    /// INHERIT (10030) and CHAT_MSG (464) carry no direction prefix, so their direction cannot be
    /// read from the name.
    /// </summary>
    INHERIT                 = 10030,            // 客户端请求将角色客户端的资源迁移到GT

    SC_KICK                 = 10040,            // s  ->c  服务器踢下线通知
    SS_KICK                 = 10041,            // s  ->s  服务器踢下线通知，从GT到各服务器

    //武神殿相关
    CS_TOPARENA             = 10050,            // C->S 武神殿 请求参战
    SC_TOPARENA             = 10051,            // S->C 武神殿 请求参战返回
    SM_TOPARENA             = 10052,            // S->M 武神殿 同步自己的情况
    MS_TOPARENA             = 10053,            // M->S 武神殿 同步名称时间等

    // GsS之间的好友协议
    SS_FRIEND_REQ           = 10060,        //请求添加好友
    SS_FRIEND_CONFIRM       = 10061,        //确认添加好友
    SS_FRIEND_CONFIRM_CBK   = 10062,        //确认添加好友返回
    SS_FRIEND_REMOVE        = 10063,        //移除好友
    SS_FRIEND_ADD_JUNLIN    = 10064,        //添加军令
    SS_FRIEND_ADD_JUNLIN_CBK = 10065,        //添加军令返回

    // 游侠组队
    CS_TEAM                 = 10070,            // 请求指引
    SC_TEAM                 = 10071,            // 请求指引返回
    SM_TEAM                 = 10072,            // 萌新征收，推送当前人数
    MS_TEAM                 = 10073,            // 同步人数

    // 游侠
    CS_BANDIT               = 10074,            // 领取奖励
    SC_BANDIT               = 10075,            // 返回领取信息
    MS_BANDIT               = 10076,            // M->s 发放领取奖励

    // 名将(卡牌)修学院
    CS_SCHOOL               = 10080,            // 请求名将修学院-乳名将协议
    SC_CARD_SCHOOL_INFO     = 10081,            // 回复名将-单个名将修学院
    SC_SCHOOL_INFO          = 10082,            // 回复名将-所有
    /// <summary>
    /// 10083 to 10085 are unused between SC_SCHOOL_INFO and this member.
    /// </summary>
    SC_JIGSAW_INFO          = 10086,            // 回复名将修学院拼图协议

    // 问答家宴
    SC_ANSWER = 10090,           //回复问答活动信息
    SC_BANQUET = 10091,          //回复家宴活动信息
    SC_CELEBRAT = 10092,             //回复庆典任务数据

    // 三国谋略(命运之轮)
    SC_CARD_REBEL_FATE_LOTTERY_RESOURCE     = 10100,    //返回玩家剩余积分
    CS_CARD_REBEL_FATE_LOTTERY_RESOURCE     = 10101,    //请求玩家获得积分
    CS_CARD_REBEL_FATE_RESET                = 10102,    //名将重置结果
    SC_CARD_REBEL_FATE_RESET                = 10103,    //名将重置结果
    CS_CARD_REBEL_FATE_TALENT               = 10104,    //请求配置天赋
    SC_CARD_REBEL_FATE_TALENT               = 10105,    //返回配置天赋

    //战斗方案新协议
    CS_SET_SYSTEM_USING_PLAN                = 10111,    //请求设置方案
    SC_SYSTEM_USING_PLAN                    = 10112,    //返回设置方案
    CS_UNLOCK_TROOP_PLAN                    = 10113,    //请求解锁方案
    //佣兵系统新协议
    CS_MERCENARY                            = 10115,    //佣兵系统
    SC_MERCENARY_LIST                       = 10116,    //返回玩家拥有佣兵列表
    SC_MERCENARY_INFO                       = 10117,    //返回可佣兵信息
    // 开关控制
    // gd->gs
    SC_OPEN_STATUS_PUSH                     = 10301,//开发中功能开关
    SC_FRESH_STATUS_PUSH                    = 10302,//限时活动开关
    SC_REMAIN_TIMES_PUSH                    = 10303,//剩余尝试次数
    CS_LUCKBAG_COST                         = 10304,
    SC_LUCKBAG_COST_RE                      = 10305,

    // Replies the card and task systems wait for under these names. The lock and advance replies
    // are the numbers above; the others have no number elsewhere and take the client's own.
    SC_CARD_LOCK_ANSWER                     = SC_CARD_LOCK,
    SC_CARD_ADVANCED_ANSWER                 = SC_CARD_ADV_RESULT,
    SC_CARD_UPGRADE_ANSWER                  = 30101,
    SC_CARD_ADVSTAR_ANSWER                  = 30102,
    SC_CARDSTONE_UPGRADE_ANSWER             = 30103,
    SC_CARD_SMRITI_ANSWER                   = 30104,
    SC_DATA_EX_TASKS                        = 30105,

    // Other names the systems use for the numbers above.
    SC_CHARACTOR_CREATE_RESULT              = SC_CREATE_CHAR_RESULT,
    SC_ADVENTURETIME_INIT                   = SC_TIME_ADVENTURE_INIT,
    SC_RSP_GET_ALL_GUILD_WAR_BID_INFO       = SC_GET_ALL_GUILD_WAR_BID_INFO,
    SC_RSP_BID_FOR_GUILD_WAR                = SC_BID_FOR_GUILD_WAR,
    SC_RSP_GROUP_SERVER_GUILDS              = SC_GROUP_SERVER_GUILDS,
    SC_RSP_GLOBAL_GUILD_INFO                = SC_GLOBAL_GUILD_INFO,
    SC_RSP_GUILD_WAR_PAIR_INFO              = SC_GUILD_WAR_SELF_PAIR_INFO,
    SC_RSP_GUILD_WAR_GROUP_ALL_PAIRS_INFO   = SC_GUILD_WAR_GROUP_ALL_PAIRS_INFO,
    SC_RSP_GUILD_WAR_GLOBAL_GUILD_RANKING   = SC_GUILD_WAR_GLOBAL_GUILD_RANKING,
    SC_RSP_GUILD_WAR_GLOBAL_PLAYER_RANKING  = SC_GUILD_WAR_GLOBAL_PLAYER_RANKING,
    SC_RSP_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING = SC_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING,
    SC_RSP_GUILD_WAR_ROUND_BATTLE_FEED      = SC_GUILD_WAR_ROUND_BATTLE_FEED,
    SC_REQ_GUILD_NEWS                       = SC_GUILD_NEWS,
    SC_TROOPS_MWEAPON_ADD                   = SC_MWEAPON_ADD,
    SC_TROOPS_MWEAPON_SYNC                  = SC_MWEAPON_SYNC_WEAPON,
    SC_LOTTERY_MIXER_RSP                    = SC_ACQ_MIXER_LOTTERY,
    SC_SHEET_INFO                           = SC_SEND_SHEET_LOTTERY_INFO,
    SC_SHEET_LOTTERY_CARD                   = SC_SHEET_LOTTERY,
    SC_HOLIDAY_INFO                         = SC_GET_HOLIDAY_INFO,
    SC_RUNE_INFO                            = SC_RUNE_LEVEL_INFO,
    SC_RUNE_SHOW                            = SC_RUNE_LEVEL_SHOW_INFO,
    SC_BAG_SYNC                             = SC_ITEM_ASSET,
    SC_BAG_ADD                              = SC_ITEM_ADD,
    SC_BAG_DECOMPOSE                        = SC_ITEM_DELETE,

    SC_RUNE_DO_EVENT                        = SC_RUNE_LEVEL_BATTLE_INFO,
    SC_NOTIFY_BATTLE_RLT                    = SC_NOTIFY_GUILD_WAR_FEED,
    SC_FRIEND_DETAIL_INFO                   = SC_FRIEND_ASSET,
    SC_PVP_READY                            = SC_PVP_A_BUZHEN,
    CS_ANS_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING = SC_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING,

    // Names the systems use that have no number elsewhere; the client's own.
    SC_CC_NOTICE                            = 30111,
    CS_RES_BUY_MONEY                        = 30112,

};
