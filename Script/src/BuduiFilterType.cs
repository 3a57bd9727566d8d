/// <summary>
/// Three filter kinds, valued 0 to 2 in declared order.
/// </summary>
public enum BuduiFilterType
{
    E_NO_FILTER,
    E_MORAL,
    E_JUEXING,
}
