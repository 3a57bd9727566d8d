/// <summary>
/// The player's own state in the yellow battle; m_fLeftRestTime is the seconds of rest left.
/// </summary>
public class YellowBattlePlayerInfo
{
    public int m_nFatigue;
    public int m_nKillWarriors;
    public int m_fLeftRestTime;
}
