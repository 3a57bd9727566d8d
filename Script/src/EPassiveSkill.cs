/// <summary>
/// 与Server/PB/aiskill.proto保持同步
/// </summary>
public enum EPassiveSkill {
	/// <summary>
	/// This must match aiskill.proto. ES_None is -1 so that 0 can be a real skill. Skill numbers
	/// have gaps (7, 8, 11, 20, 66, 67, 1025), so values cannot be iterated with a simple loop.
	/// </summary>
	ES_None = -1, // /< 扩展用 *
	ES_FanQiang = 0, // /< 反枪兵 *
	ES_FanGong = 1, // /< 反弓兵 *
	ES_FanQi = 2, // /< 反骑兵 *
	ES_SheShen = 3, // /< 舍身 *
	ES_JinShen = 4, // /< 近身 *
	ES_Meili = 5, // /< 魅力 *
	ES_ShenSuan = 6, // /< 神算 *
	ES_JianRen = 9, // /< 坚韧 *
	ES_YongWu = 10, // /< 勇武 *
	ES_XiongShi = 12, // /< 雄势 *
	ES_WuXia = 13, // /< 武侠
	ES_ShenSu = 14, // /< 神速 *
	ES_Shenyou = 15, // /< 神佑 *
	ES_Chidun = 16, // /< 遅钝 *
	ES_Baoji = 17, // /< 暴击 *
	ES_Shipo = 18, // /< 识破 *
	ES_BeiShui = 19, // /< 背水 *
	ES_Qiangji = 21, // /< 枪击BUFF *
	ES_QiangjiResist = 22, // /< 枪击抵抗 *
	ES_Zhanpo = 23, // /< 斩魄BUFF *
	ES_ZhanpoResist = 24, // /< 斩魂抵抗 *
	ES_Yingji = 25, // /< 迎击BUFF *
	ES_YingjiResist = 26, // /< 迎击抵抗 *
	ES_Guanshe = 27, // /< 贯射BUFF *
	ES_GuansheResist = 28, // /< 贯射抵抗 *
	ES_Jianluan = 29, // /< 剑乱BUFF *
	ES_JianluanResist = 30, // /< 剑乱抵抗 *
	ES_Tuji = 31, // /< 突击BUFF *
	ES_TujiResist = 32, // /< 突击抵抗 *
	ES_Chongfeng = 33, // /< 冲锋BUFF *
	ES_ChongfengResist = 34, // /< 冲锋抵抗 *
	ES_NormalAttackResist = 35, // /< 平A减伤 *
	ES_DamageResist = 36, // /< 抵抗率 *
	ES_HandAreaAttrDamage = 37, // /< 内伤 *
	ES_GongAttrDamage = 38, // /< 内伤 *
	ES_AreaGongDamageRaise = 39, // /< 内伤 *
	ES_BloodSuck = 40, // /< 内伤 *
	ES_Yiji = 41, ///< 遗计 *
	ES_MoveUnlimit = 42, ///< 不受地形限制*
	ES_SpeedProtect = 43, ///< 移动失败保护 *
	ES_Jianghun = 44, ///< 激活将魂 *
	ES_MoreStronger = 45, ///< 小宇宙爆发 *
	ES_NormalAttackRand1 = 46, ///< 平A换一个目标 *
	ES_NormalDamageUp = 47, ///< 普通攻击伤害 *
	ES_Cover = 48, ///< 掩护 *
	ES_DamageDown1 = 49, ///< 伤害减少 *
	ES_DamageDown2 = 50, ///< 伤害减少 *
	ES_Reflect = 51, ///< 压制 *
	ES_DebuffDown1 = 52, ///< debuff时间减少 *
	ES_SkillTimeUp1 = 53, ///< buff持续时间增加 *
	ES_AttrTrans = 54, ///< 属性转换 *
	ES_NormalAttackAoe1 = 55, ///< 平A AOE1 *
	ES_NormalAttackFix1 = 56, ///< 平A 伤害保底和增益 *
	ES_LifeShare = 57, ///< 生命犠牲 *
	ES_ChongShi = 58, //< 宠侍

	ES_PaoShe = 59, //< [炮射]

	ES_XuShi = 60, //< [蓄势]

	ES_TianZi = 61, //< [天字]

	ES_DengChangShiFang = 62, //< [登场释放]

	ES_PuGongShiFang = 63, //< [普攻释放]

	ES_DealAllDamage = 64, //< [受击增益群体输出]

	ES_ReceiveAllDamage = 65, //< [受到群体伤害时减免伤害]
	ES_InitSpeed = 68, //< [设置初始速度]

	ES_SpeedChange = 69, //< [设置移动速度]
	ES_MoralRecover = 70, //< [增加气势回复量]

	ES_MoralAdd = 71, //< [增加气势더]

	ES_AttackRange = 72, //< [增加攻击范围]
	ES_TriggerSkill = 73, //< [触发被动技]
	ES_Area = 74, //< [领域]
	EPST_StaticArea = ES_Area,
	/// <summary>
	/// The third-series passives occupy 300 to 319 inclusive, which gives 20 ids. Both ends are
	/// real values.
	/// </summary>
	ES_DisanxiStart = 300, //< 第三系被动技能开始 *
	ES_DisanxiEnd = 319, //< 第三系被动技能结束 *
	/// <summary>
	/// 512 is an offset, not a skill.
	/// </summary>
	ES_PassiveMax = 512, ///< 消耗星魂偏移 *
	/// <summary>
	/// Attribute entries are offsets from 1000. For example, ES_Hujia is 1000 + 1.
	/// </summary>
	ES_Attribute_Base = 1000, ///< 属性偏移 *
	ES_Hujia = 1001, ///< 护甲 *
	ES_Pojia = 1002, ///< 破甲 *
	ES_Kangxing = 1003, ///< 抗性 *
	ES_Pofa = 1004, ///< 破法 *
	ES_Tiebi = 1005, ///< 铁臂 *
	ES_Chuantou = 1006, ///< 穿透 *
	ES_NormalAttack = 1007, ///< 普通攻击 *
	ES_SpecialAttack = 1008, ///< 特殊攻击
	ES_SkillAttack = 1009, ///< 技能攻击 *
	ES_RoundAttack = 1010, ///< 反击起到回合一样 *
	ES_MoraleCost = 1011, ///< 消耗 *
	ES_Auto = 1012, ///< 自动释放 *
	ES_Dead = 1013, ///< 死亡 *
	ES_RoundIntel = 1014, ///< 有智力就有回合数 *
	ES_WuLi = 1015, ///< 武力 *
	ES_ZhiLi = 1016, ///< 智力 *
	ES_BingLi = 1017, ///< 兵力 *
	ES_HuDun1 = 1018, ///< 兵力 *
	ES_HuDun2 = 1019, ///< 兵力 *
	ES_NormalAttack_DamageUp = 1020, // / 《攻》+X% 以内伤方式扣血 *
	ES_NormalAttack_HpUp = 1021, // / 《攻》+X% 以加血方式加血 *
	ES_SkillRadius = 1022, ///< 技能半径
	ES_SanWei = 1023, ///< DLL使用 *
	ES_BackBuzhen = 1024,
	ES_FrontBuzhen = 1026,
	ES_TROOP_NUM_RESTRICT = 1027, ///< 兵力上限 *
	/// <summary>
	/// ES_Count (1028) is one past the last value.
	/// </summary>
	ES_Count = 1028,
	// The weapon screens' names: the flat stat (+10000 its percentage form); troop limit as max hp.
	ES_WuLiMax = ES_WuLi,
	ES_ZhiLiMax = ES_ZhiLi,
	ES_BingLiMax = ES_BingLi,
	ES_MaxHp = ES_TROOP_NUM_RESTRICT,
}
