/// <summary>
/// Two enums numbered from zero, each COUNT member equals its entry count (3), and NONE is -1.
/// </summary>
public enum eCCQixieType
{
    E_CC_QX_YUNTI,
    E_CC_QX_TOUSHI,
    E_CC_QX_CHONGCHE,
    E_CC_QX_COUNT,
    NONE = -1,
}

public enum eCCResType
{
    E_CC_RES_TIE,
    E_CC_RES_MU,
    E_CC_RES_SHI,
    E_CC_RES_COUNT,
}
