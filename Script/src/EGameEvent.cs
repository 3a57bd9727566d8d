public enum EGameEvent {
	/// <summary>
	/// These are message codes shared with the server, so existing numbers must not be renumbered
	/// or reused. The gaps at 58-59, 83-84, 91, 99, 107-110 and 114-120 are unassigned.
	/// </summary>
	GE_None = 0,
	GE_HarvestResMsg = 1, //< 获取资源信息
	GE_PlunderResMsg = 2, //< 掠夺资源信息
	GE_LimitOpen = 3, //< 功能开放信息
	GE_LimitValue = 4, //< 功能限制信息
	GE_ZhanliLevelChange = 5, //< 战力和等级发生变化
	GE_AssetAddInfo = 6, ///< 玩家获取物品信息
	GE_Card = 7, //< 获得武将后给出的信息
	GE_BePlunderResMsg = 8, //< 被掠夺资源信息
	GE_Level = 9, //< 关卡信息
	GE_TuituReward = 10, //< 推图可获奖励信息
	GE_Revenge_Plunder = 11, ///< 仇敌
	GE_TempShop = 12, ///< 临时商点
	GE_Broadcast = 13, ///< 广播信息
	/// <summary>
	/// This code is distinct from GE_Server_Time (102), even though both concern server time.
	/// </summary>
	GE_ServerTime = 14, ///< 服务器时间信息
	GE_Activity = 15, ///< 常规活动信息
	GE_FriendReq = 16, ///< 好友请求信息
	GE_FriendConfirm = 17, ///< 好友添加信息
	GE_FriendAdd = 18, ///< 添加好友信息
	GE_FriendRemove = 19, ///< 删除好友信息
	GE_FriendSendGift = 20, ///< 送好友礼物信息
	GE_FriendReciveGift = 21, ///< 收取好友礼物信息
	GE_FriendAddValue = 22, ///< 提升亲密度信息
	GE_ShopGameGoods = 23, ///< 限时商店商品购买信息
	GE_ShopRedeem = 24, ///< 兑换商店兑换信息
	GE_ShopMoneyGoods = 25, ///< 钻石商店商品购买信息
	GE_BattleRestart = 26, ///< 设置重新开始战斗信息
	GE_BattleExtraInfo = 27, ///< 以战力差距为后备油为反馈开启玩家额外加成效果信息
	GE_ArenChance = 28, ///< 太学挑战信息
	GE_ArenGift = 29, ///< 太学武力恢复信息
	GE_ArenLevelUp = 30, ///< 太学升级信息
	GE_ArenInfo = 31, ///< 武将特色技信息
	GE_Notice = 32, ///< 提示信息
	GE_Mail = 33, ///< 新邮件通知信息
	GE_InvalidName = 34, ///< 名称审核结果信息
	GE_WorldChatBanned = 35, ///< 世界，公会聊天禁言信息
	GE_BattleException = 36, ///< 战前客户端检测到严重派系，直接断线时给予的消息号
	GE_ArenaInBattle = 37, ///< 太学挑战时反馈目标玩家在线信息
	GE_ArenaInBattleOverTime = 38, ///< 太学挑战时反馈目标玩家超时
	GE_FirstRecharge = 39, ///< 首次充值信息
	GE_CASUALFIGHTRESULT = 40, ///< 玩家单挑结果
	GE_PopMessageBox = 41, ///< 弹出自定义MessageBox
	GE_ModifyConstString = 42, ///< 修改固定字符串信息
	GE_InviteFriend = 43, ///< 邀请好友成功回调
	GE_Challenge = 44, ///< 挑战
	GE_ServerPrompt = 45, ///< 处理后的提示信息
	GE_RepeatBattle = 46, ///< 设置重复打信息
	GE_APPLY_JOIN_GUILD = 47, ///< 申请加入公会信息
	GE_PASS_GUILD_APPLICANT = 48, ///< 批准公会申请人信息
	GE_VISIT_GUILD_MEMBER = 49, ///< 查看公会成员信息
	GE_KICK_GUILD_MEMBER = 50, ///< 踢除公会成员信息
	GE_CHANGE_GUILD_VICE_MEMBER_TITLE = 51, ///< 改变公会副会长头衔信息
	GE_DONATE_TO_GUILD = 52, ///< 贡献公会信息
	GE_GUILD_INVEST_JUBAOPEN = 53, ///< 献出财宝活动信息
	GE_GUILD_REWARD_JUBAOPEN = 54, ///< 领取最终奖励信息
	GE_ACCREDIT_CARDS = 55, ///< 开箱卡片服务器回传信息，通用
	GE_COMPLETE_EVENT = 56, ///< 完成最后一个事件信息
	GE_COMPLETE_COUNT_REWARD = 57, ///< 完成要求的事件次数，获得奖励信息
	/// <summary>
	/// The numbers jump from 57 to 60 here; 58 and 59 are unassigned.
	/// </summary>
	GE_Competitor_Aesset = 60, ///< 不同资源数量变更信息
	GE_Competitor_State = 61, ///< 客户端记分牌改变状态获取新信息，来改变状态，更新状态信息
	GE_GUILD_REFUSE_ALL_APPLICANTS = 62, ///< 拒绝全部入会申请信息
	GE_CREATE_GUILD = 63, ///< 创建公会信息
	/// <summary>
	/// Codes 64 to 68 share one description but are five separate results.
	/// </summary>
	GE_Cupteam_Bet_OK = 64, ///< 足球竞猜活动信息
	GE_Cupteam_Bet_Expire = 65, ///< 足球竞猜活动信息
	GE_Cupteam_Chall_Miss = 66, ///< 足球竞猜活动信息
	GE_Cupteam_Chall_Expire = 67, ///< 足球竞猜活动信息
	GE_Cupteam_GetReward_OK = 68, ///< 足球竞猜活动信息
	GE_Competitor_Cancel = 69, ///< 按下记分牌上的取消按钮信息
	GE_GET_ACTION_POINT = 70, ///< 获得信物信息
	GE_GET_RENOWN = 71, ///< 获得声望信息
	GE_GET_UPT_FRIEND_VAL_KK = 72, ///< 增加赠送成功信息
	GE_LOTTERY_PROMPT = 73, ///< 分享抽卡获得武将的信息
	GE_PAY_MONEY_SUCCESS = 74, ///< 支付成功提示信息
	GE_BID_FOR_GUILD_WAR = 75, ///< 公会战竞标结果
	GE_GUILD_WAR_ACT_BUILDING = 76, ///< 让npc执行动作信息
	GE_GUILD_WAR_VIEW_PAIR = 77, ///< 查看公会战对别的公会的评价
	GE_GUILD_WAR_VIEW_RANKING = 78, ///< 查看公会战排行榜
	GE_GUILD_WAR_BUY_BATTLE_COUNT = 79, ///< 购买公会战挑战次数
	GE_GUILD_WAR_CMD = 80, ///< 公会战发命令
	GE_EQUIPMENT_ACTIVITY_RESULT = 81, ///< 装备活动扫荡
	GE_EQUIPMENT_ACTIVITY_REPEATRESULT = 82, ///< 装备活动重复打
	/// <summary>
	/// 83 and 84 are skipped, and 91 is unassigned inside this block.
	/// </summary>
	GE_GLOBAL_WAR = 85, ///< 带鶼战
	GE_GLOBAL_WAR_KICK = 86, ///< 踢出带鶼战
	GE_GLOBAL_WAR_INVITE = 87, ///< 邀请加入带鶼 
	GE_GLOBAL_WAR_QUIT = 88, ///< 退出带鶼战
	GE_GLOBAL_WAR_ANSWER_INVITE = 89, ///< 响应带鶼战
	GE_GLOBAL_WAR_BE_MASTER = 90, ///< 变更带鶼长
	GE_GLOBAL_WAR_CLOSE = 92, ///< 带鶼战解散
	GE_GLOBAL_WAR_PLAYER_INFO = 93, ///< 玩家战力变化
	GE_FRIEND_REQ_WITH_RESP = 94, ///< 好友信息
	GE_GLOBAL_WAR_ENRER_AUTO_STATE = 95, ///< 进入自动状态
	GE_GLOBAL_WAR_LEAVE_AUTO_STATE = 96, ///< 离开自动状态
	GE_GLOBAL_WAR_KICK_OFF = 97, ///< 通知带鶼已被T
	GE_GLOBAL_WAR_AUTO_BE_MASTER = 98, ///< 自动变更带鶼长
	GE_CHANGENAME_STATE = 100, ///< 通知客户端状态
	GE_Version_Info = 101, ///< 更新后提示玩家
	GE_Server_Time = 102, ///< 同步服务器时间
	GE_Mail_Remove = 103, ///< 邮件一键删除
	GE_PLAYER_RETURN_ZHANLI = 104, ///< 召唤的玩家是否符合战力差距领取礼包
	GE_PLAYER_RETURN_AFK_DAYS = 105, ///< 召唤的玩家是否符合离开天数差领取礼包
	GE_PLUNDER_NOT_FOUND_TARGET = 106, ///< 玩家掠夺目标资源不足时推送其他目标
	/// <summary>
	/// The lottery prompts use separate blocks: the mixer lottery uses the 110s and the sheet
	/// lottery uses the 120s.
	/// </summary>
	GE_MIXER_LOTTERY_NOT_OPEN = 111, ///< 混合抽卡提示活动未开放
	GE_MIXER_LOTTERY_NOT_ENOUGH_RES = 112, ///< 混合抽卡提示卡片不足
	GE_MIXER_LOTTERY_NOT_MATCH_CARD = 113, ///< 混合抽卡提示该卡无法进行逐梦
	GE_SHEET_LOTTERY_NOT_OPEN = 121, ///< 签表抽卡提示活动未开放
	GE_SHEET_LOTTERY_NOT_ENOUGH_RES = 122, ///< 签表抽卡提示卡片不足
	GE_JUNLING_LAST_REWARD_TIME = 123, ///< 该军令对应副本剩余时间
	GE_DELETE_RECORD_CHAT_MSG = 124, ///< 删除公开聊天记录
	GE_HOLIDAY_ACTIVITY_NOT_OPEN = 125, ///< 节日战未开启
	GE_HOLIDAY_CHALLENGE_COUNT_NOT_ENOUGH = 126, ///< 节日战挑战次数不足
	GE_HOLIDAY_CHALLENGE_LEVEL_NOT_OPEN = 127, ///< 节日战挑战关卡未开启
	GE_HOLIDAY_CHALLENGE_BUY_COUNT_LIMIT = 128, ///< 节日战挑战次数购买已达上限
	GE_HOLIDAY_CHALLENGE_BUY_COUNT_RES_LIMIT = 129, ///< 节日战挑战次数购买平台币不足
	GE_HOLIDAY_GIFTBOX_INVALID = 130, ///< 节日战礼盒事件消失
	GE_HOLIDAY_CHALLENGE_COUNT = 131, ///< 此次打斗之后，重打节日战次数
	GE_CASHGIFTBAG = 132, ///手续费不足
	GE_RESOURCE_NEARLY_FULL = 133, ///< 资源即将装满
	GE_SHANZEI_ZERO = 134, ///< 山贼资源归零通知
	GE_SHANZEI_GATHERED = 135, ///< 山贼掠夺完成通知
	GE_AVATAR_DECOMPOSE = 136, ///< 虚拟形象分解
	GE_AVATAR_ADD = 137, ///< 虚拟形象获得
	GE_NOT_LOCAL_PLAYER = 138, ///< 不是本人的隐患 一般是看别人信息界面打开过程中界面GUI突然被销毁发过来的
	GE_FRIEND_DELETED = 139, ///< 打别人被-T-了
	GE_EXTRA_USER_INFO = 140, ///< 额外的玩家列表
	EGE_GLOBALWAR_BUY_COUNT = 141, ///< 购买跨服战挑战次数
	EGE_GLOBALWAR_KILLCOUNT = 142, ///< 跨服战击杀排行
	EG_SHARE = 143, ///< 邀请分享
	EG_SHARE_FB = 144, ///< Facebook分享
}
