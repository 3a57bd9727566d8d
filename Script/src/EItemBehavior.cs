/// <summary>
/// Rune item behaviours.
/// </summary>
public enum EItemBehavior
{
    EIB_Attr,
}
