/// <summary>
/// Soldier kinds, numbered as EMiliType's base troops.
/// </summary>
public enum ESoldierType
{
    ST_Spear,
}
