using System.Security.Cryptography;

/// <summary>
/// 技能条件
/// </summary>
internal enum ESkillCondition
{
    /// <summary>
    /// ESC_Count is 17, one past the last condition.
    /// </summary>
    ESC_None = 0,
    ESC_WarriorCount = 1,   // 敌方武将数量
    ESC_HpPercent = 2,      // HP百分比
    ESC_MyMorale = 3,       // 己方士气
    ESC_EnemyMorale = 4,    // 敌方士气
    ESC_MoraleDifference = 5,   // 士气差
    ESC_MoveSpeed = 6,      // 移动速度
    ESC_AttackRange = 7,    // 攻击范围
    ESC_StoppingTime = 8,   // 静止时间
    ESC_OwnDie = 9,           // 己方的阵亡
    ESC_FriendDie = 10,         // 己方单体（包含自己）累计阵亡时候
    ESC_EnemyDie = 11,          // 敌方的阵亡
    ESC_MyAlives = 12,          // 己方存活人数
    ESC_EnemyAlives = 13,       // 敌方存活人数
    ESC_AlivesDifference = 14,  // 己方和敌方存活的人数之差
    ESC_DengChangShiFang = 15,   // 本帧数出现本技能的次数
    ESC_PuGongShiFang = 16,      // 本帧数武将发起普通攻击额次数
    ESC_Count = 17,             // 条件数量
}
