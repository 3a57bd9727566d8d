using UnityEngine;

// 枚举值的顺序非常重要
// PRIORITY_WARRIOR_COUNT 代表敌方武将数量
// PRIORITY_LEVEL_COUNT 代表场面武将数量
public enum ESkillPriority
{
    /// <summary>
    /// These are priority values, not counts.
    /// </summary>
    PRIORITY_WARRIOR_COUNT = 3,
    PRIORITY_LEVEL_COUNT = 5,
}

// 枚举值的顺序非常重要
public enum ESkillRange
{
    /// <summary>
    /// Value 22 is unused. SR_Special0 is handled specially in LogicalSkill.cs.
    /// </summary>
    SR_None = 0,
    SR_Self = 1,
    SR_Radius = 2,                  // 半径
    SR_OneSide = 3,                 // 一边的所有人
    SR_BothSides = 4,               // 两边的所有人
    SR_Closest = 5,                 // 最近的一个人
    SR_Farthes = 6,                 // 最远的一个人
    SR_HighestForce = 7,            // 武力最高的一个人
    SR_ClosestRadius = 8,           // 最近的一个人的半径
    SR_FarthestRadius = 9,          // 最远的一个人的半径
    SR_HighestForceRadius = 10,     // 武力最高的一个人的半径
    SR_SpearOnly = 11,              // 仅长枪兵
    SR_ArcherOnly = 12,             // 仅弓箭兵
    SR_CavalryOnly = 13,            // 仅骑兵
    SR_NationWei = 14,              // 仅魏国将领
    SR_NationShu = 15,              // 仅蜀国将领
    SR_NationWu = 16,               // 仅吴国将领
    SR_NationOther = 17,            // 其他势力将领
    SR_TopIntelligence = 18,        // 智力最高...
    SR_TopIntelligenceRadius = 19,  // 智力最高...的半径
    SR_Male = 20,                   // 男性武将
    SR_Female = 21,                 // 女性武将
    SR_AllNation = 22,              // 所有势力将领 (rune suit bonus for every country)
    SR_BingHighest = 23,            // 兵力最高
    SR_BingHighestRadius = 24,  // 兵力最高+半径
    SR_Special0 = 25,           // 特殊技能0，一般用于需要特殊判定的技能，需要在LogicalSkill.cs中进行修改。攻方的中军在前。
}

public enum ETrapEffect
{
    /// <summary>
    /// 任何地形效果的初始化类型
    /// </summary>
    TE_Trap_Start = 0,

    /// <summary>
    /// 地形造成伤害类型
    /// </summary>
    TE_Trap_Damage,

    /// <summary>
    /// 地形造成Buff类型
    /// </summary>
    TE_Trap_Buff,

    /// <summary>
    /// 地形造成属性类型
    /// </summary>
    TE_Trap_Ability,

    /// <summary>
    /// 地形战斗
    /// </summary>
    TE_Trap_Battle,

    /// <summary>
    /// 动态地形的创建类型
    /// </summary>
    TE_Trap_Create,

    /// <summary>
    /// 地形治疗类型
    /// </summary>
    TE_Trap_Cure,

    /// <summary>
    /// Equals the number of trap effect kinds, 7.
    /// </summary>
    TE_Count,
}

// 技能类型
public enum ESkillTypeBit
{
    /// <summary>
    /// Bit flags, so kinds can be combined, for example Cure|Damage = 12.
    /// </summary>
    STB_None = 0,
    STB_Strenthen = 1,
    STB_Weaken = 2,
    STB_Cure = 4,
    STB_Damage = 8,
}

public enum ESkillUIEffectType
{
    /// <summary>
    /// Implicit values. SUI_Count is 5.
    /// </summary>
    SUI_NoramlAttack, // 普攻
    SUI_SpecialAttack, // 技能攻击
    SUI_Skill,  // 计谋
    SUI_LossOfLife,     // 伤血
    SUI_Other,  // 其他
    SUI_Count,
}

// 阵营
public enum ESide
{
    /// <summary>
    /// Red is 0, blue is 1, neutral is 2, and SIDE_Count is 3.
    /// </summary>
    SIDE_Red = 0,
    SIDE_Blue,
    SIDE_Neutral,
    SIDE_Count,
    SIDE_Max = SIDE_Count,
    SIDE_Bot = SIDE_Neutral,
}

// 文字颜色
public enum ETextColor
{
    /// <summary>
    /// Values 5 to 9 are unused. Button colours start at 10.
    /// </summary>
    ETC_White = 0,
    ETC_Yellow = 1,
    ETC_Gray = 2,
    ETC_Red = 3,
    ETC_Green = 4,
    ETC_ButtonGreen = 10,
    ETC_ButtonYellow = 11,
}

public enum ETimeZone
{
    /// <summary>
    /// Default is 0.
    /// </summary>
    ETZ_Default = 0,
    ETZ_Unit,
    ETZ_Europe,
}
