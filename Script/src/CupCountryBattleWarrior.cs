/// <summary>
/// One warrior on the nation war field as its troop bar shows it: owner, troops left and at start,
/// military type and slot.
/// </summary>
public class CupCountryBattleWarrior
{
    public class WarriorData
    {
        public int m_playerId;
        public int m_nBingli;
        public int m_nMaxBingli;
    }

    private WarriorData m_kData = new WarriorData();
    private int m_nMiliType;
    private int m_nIndex;

    public WarriorData GetWarriorData()
    {
        return m_kData;
    }

    public int GetWarriorMiliType()
    {
        return m_nMiliType;
    }

    public int GetIndex()
    {
        return m_nIndex;
    }
}
