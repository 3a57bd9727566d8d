internal enum ELimitIndex {
	/// <summary>
	/// LI_Begin and LI_Troop share the value 1, so converting 1 to a name gives either one. Regular
	/// limits run from 1 to 31.
	/// </summary>
	LI_Begin = 1,
	LI_Troop = 1, ///< 兵力*
	LI_Tech = 2, ///< 科技*
	LI_Manor = 3, ///< 庄园*
	LI_Card = 4, ///< 武将武将列表*
	LI_PVP = 5, ///< PVP掠夺*
	LI_CardUpgrade = 6, ///<修炼*
	LI_CardDecompose = 7, ///< 武将分解 *
	LI_CardLottery = 8, ///< 兵种抽卡 *
	LI_BossBattle = 9, ///< 黄巾入侵功能 *
	LI_Attendant = 10, ///< 虚拟形象 *
	LI_Welfare = 11, ///< 福利系统 *
	LI_Hero = 12, ///< 武将详情 *
	LI_Advance = 13, ///< 武将升阶 *
	LI_Friend = 14, ///< 关系系统 *
	LI_Mail = 15, ///< 信鸽传书系统 *
	LI_Arena = 16, ///< 太学系统 *
	LI_Stone = 17, ///< 炼豆系统 *
	LI_Smriti = 18, ///< 逐梦功能 *
	LI_Chat = 19, ///< 聊天系统 *
	LI_AdvStar = 20, ///< 武将进阶 *
	LI_Weapon = 21, ///< 神兵系统 *
	LI_Guild = 22, ///< 军团系统 *
	LI_Dispatch = 23, ///< 出任系统 *
	LI_KakaoRank = 24, ///< 卡卡排行榜系统 *
	LI_Robot = 25, ///< 机器人系统 *
	LI_WeaponUpgrade = 26, ///< 神兵升级系统 *
	LI_Equipment = 27, ///< 官服装备系统 *
	LI_Training = 28, ///< 武将培养系统 *
	LI_JueXing = 29, ///< 武将觉醒系统 *
	LI_Rune_System = 30, ///< 符文系统 *
	LI_RebelFate = 31, ///< 叛军系统
	/// <summary>
	/// LI_Count (32) is one past the last regular limit. LI_Count_Max (40) leaves room for up to 8
	/// more before the extra range at 1000.
	/// </summary>
	LI_Count = 32,
	LI_Count_Max = 40,
	/// <summary>
	/// LI_WildIndex_Begin and LI_Harmonious share 1000. The extra range runs up to LI_WildIndex_End
	/// (1037), which is exclusive.
	/// </summary>
	LI_WildIndex_Begin = 1000,
	LI_Harmonious = 1000, ///< 金手指检测 *
	LI_Key = 1001, ///< 创建角色输入cdkey按钮 *
	LI_Invit = 1002, ///< 邀请码兑换按钮 *
	LI_Goods = 1003, ///< 购物商城 *
	LI_ChangeName = 1004, ///< 修改用户名 *
	LI_PauseBattle = 1005, ///< 回合制是否提供暂停按钮 *
	LI_Toplist = 1006, ///< 排行榜 *
	LI_CupCountry = 1007, ///< 世界杯 *
	/// <summary>
	/// 1008 is skipped here; 1022 and 1025 are also unassigned in this range.
	/// </summary>
	LI_GiftPackage = 1009, ///< 礼品包 *
	LI_PlayerReturn = 1010, ///< 召唤回归 *
	LI_ResourceDetail = 1011, ///< 资源详情 *
	LI_ChatRecord = 1012, ///< 聊天记录界面 *
	LI_TopTeam = 1013, ///< 队伍排行榜 *
	LI_DailySign = 1014, ///< 每日签到奖励界面 *
	LI_ShieldPay = 1015,
	LI_BattleRecordCenter = 1016, ///< 自动寻找关卡替代者 *
	LI_Share = 1017, ///< 分享功能 *
	LI_NewPlayerActi = 1018, ///< 新手活动 *
	LI_NewSerActi = 1019, ///< 新服活动 *
	LI_HolidayScene = 1020, ///< 维度限制 *
	LI_Kungfu = 1021, ///< 军营修炼 *
	LI_Battle_Speed = 1023, ///< 战前选择是否需要加速战斗 *
	LI_RuneLevel = 1024, ///< 符文层数 *
	LI_Card_Discuss = 1026, ///< 武将评论 *
	LI_BattleArray = 1027, ///< 阵法系统 *
	LI_Date = 1028, ///< 真爱宣言系统限制 *
	LI_Inherit = 1029, ///< 继承功能限制
	LI_Avatar = 1030, ///< 虚拟形象 *
	LI_TopArena = 1031, ///< 乱舞英雄活动
	LI_Bandit = 1032, ///< 黄巾贼
	LI_School = 1033, ///< 武将特训营
	LI_Mercenary = 1034, ///< 雇佣系统
	LI_DisanxiAdvStar = 1035, ///< 基友进阶
	LI_Border = 1036, ///< 挑战头像框（战力）
	LI_WildIndex_End = 1037,
}
