/// <summary>
/// Goods kinds.
/// </summary>
public enum GoodsType
{
    TYPE_MISC,
}
