/// <summary>
/// Cup-country medal ranks; ECOCR_MAX is their count.
/// </summary>
public enum ECUPCOUNTRY_RANK
{
    ECOCR_GOLD,
    ECOCR_SIVER,
    ECOCR_COPPER,
    ECOCR_MAX,
}
