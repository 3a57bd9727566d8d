using System.Collections.Generic;

/// <summary>
/// Warrior id ranges: ids up to ms_nMaxCardID are cards (CSVCard), higher ones are level warriors
/// (CSVLevelWarriors).
/// </summary>
public class WarriorDef
{
    public static int ms_nMaxCardID
    {
        get
        {
            int nMax = 0;
            foreach (int id in CSVCard.Instance().m_kItems.Keys)
            {
                if (id > nMax)
                    nMax = id;
            }
            return nMax;
        }
    }
}
