/// <summary>
/// Help topics of team battles.
/// </summary>
public enum TEAMBATTLE_HELPTIPS
{
    Helptip_TeamBattle,
}
