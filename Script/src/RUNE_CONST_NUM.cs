//符文常量定义
public enum RUNE_CONST_NUM
{
    /// <summary>
    /// Limits are stored as enum members, so reading one as a number needs an int cast.
    /// </summary>
    MAX_RUNE_NUM = 200,
    MAX_RUNE_POS  = 6,
    MAX_RUNE_STAR =5,

}
