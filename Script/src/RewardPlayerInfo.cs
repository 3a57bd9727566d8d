/// <summary>
/// One row of the yellow battle's kill ranking.
/// </summary>
public class RewardPlayerInfo
{
    public string m_sName = string.Empty;
    public int m_nKilledWarriors;
}
