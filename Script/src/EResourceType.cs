/// <summary>
/// Item ids within RG_NORMAL.
/// </summary>
public enum EResourceType
{
    RT_ADVENTURE_PHYSICAL,
    ERT_RuneExp = 62,
}
