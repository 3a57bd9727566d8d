/// <summary>
/// Troop plan kinds.
/// </summary>
public enum EBuduiType
{
    BuduiType_TopArena,
}
