/// <summary>
/// Table-side enums the screens switch on.
/// </summary>
public class ProtoTable
{
    /// <summary>
    /// Where a rune tip is opened from: the rune bag (UIRuneMain's position -1) or a troop slot.
    /// </summary>
    public enum EUIRuneFrom
    {
        RUNE_TROOP = 0,
        RUNE_BUDUI = 1,
    }
}
