/// <summary>
/// Cup-country factions; also row ids of CSVCupCountryFaction.
/// </summary>
public enum ECCFaction
{
    Wei = 1,
    Shu = 2,
    Wu = 3,
    Qun = 4,
    E_CC_FT_WEI = 1,
    E_CC_FT_SHU = 2,
    E_CC_FT_WU = 3,
    E_CC_FT_QUN = 4,
    E_CC_FT_BESIEZED = 5,
    E_CCFACTION_SHANZEI = 6,
}
