/// <summary>
/// Rune operations sent as event types.
/// </summary>
public enum ERuneOp
{
    ERUNEOP_UPGRADE,
    ERUNEOP_REFINE,
    ERUNEOP_ENCHANT,
    ERUNEOP_LOCK,
    ERUNEOP_DECOMPOSE,
}
