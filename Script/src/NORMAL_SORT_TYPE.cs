/// <summary>
/// Sort orders.
/// </summary>
public enum NORMAL_SORT_TYPE
{
    NST_BIG_IN_FRONT,
    NST_SML_IN_FRONT,
}
