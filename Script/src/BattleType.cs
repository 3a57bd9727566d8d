/// <summary>
/// Which war a guild battle record belongs to, as the record server's battle-type parameter.
/// </summary>
public enum BattleType
{
    BT_Group,
    BT_Global,
}
