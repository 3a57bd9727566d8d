/// <summary>
/// Bag kinds.
/// </summary>
public enum BagTypeDef
{
    B_RUNE,
}
