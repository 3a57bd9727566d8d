using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A city of the guild war map: its center and the stakes where fights inside it take place.
/// </summary>
public class CityPoint
{
    public int m_iID;
    public Vector3 m_kCenterPos;
    private List<BattlePair> m_kBattlePairs = new List<BattlePair>();

    public void AddBattlePos(Vector3 point1, Vector3 point2)
    {
        BattlePair kPair = new BattlePair();
        kPair.id = m_kBattlePairs.Count + 1;
        kPair.attack = point1;
        kPair.defence = point2;
        m_kBattlePairs.Add(kPair);
    }

    public BattlePair GetRandomPos()
    {
        if (m_kBattlePairs.Count == 0)
            return null;
        return m_kBattlePairs[Random.Range(0, m_kBattlePairs.Count)];
    }

    public BattlePair GetBattlePos(int id)
    {
        if (id < 1 || id > m_kBattlePairs.Count)
            return null;
        return m_kBattlePairs[id - 1];
    }
}
