/// <summary>
/// The player's guild in the yellow battle: name, members taking part and their kills.
/// </summary>
public class RewardGuildInfo
{
    public string m_sName = string.Empty;
    public int m_nJoinCount;
    public int m_nKilledWarriors;
}
