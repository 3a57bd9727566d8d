/// <summary>
/// One member of the player's world cup team as the team panel lists it.
/// </summary>
public class WorldCupMember
{
    public string name;
    public string rank;
    public string state;
}
