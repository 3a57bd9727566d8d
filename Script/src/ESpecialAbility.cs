/// <summary>
/// 特殊的武将属性【不具有属性计算的武将能力】
/// </summary>
public enum ESpecialAbility
{
    /// <summary>
    /// 一般没有 .
    /// </summary>
    ESAB_None = 0,

    /// <summary>
    /// 无法发动特技：禁攻的效果
    /// </summary>
    ESAB_CantCastSkill,

    /// <summary>
    /// 无法移动除非被击退等强制位移技能是例外 ：定身的效果
    /// </summary>
    ESAB_CantMove,

    /// <summary>
    /// 无敌： 在一段时间内无法 对这个对象产生任何可以造成伤害的效果 ，治疗除外。
    /// </summary>
    ESAB_CantBeAttack,

    /// <summary>
    /// 无法对这个对象进行挑衅、定身、禁攻的一切技能共计等同 「sls治疗技能可以释放」
    /// </summary>
    ESAB_CantBeSkill,

    /// <summary>
    /// Equals the number of abilities before it, which is 5.
    /// </summary>
    ESAB_Count
}
