using System.Collections.Generic;

/// <summary>
/// Name, fighting power and card ids of a player met in the guild or cross-server war.
/// </summary>
public class PlayerInfo
{
    public int id;
    public string name;
    public int zhanli;
    public List<int> csvids;
}
