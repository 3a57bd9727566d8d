/// <summary>
/// Items within RG_NORMAL.
/// </summary>
public enum EResourceItemType
{
    ERIT_Flyer,
}
