using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A road of the guild war map from one city to another: its points in order, its length, and
/// the fighting spots along it. m_bBack marks the reverse copy of a road.
/// </summary>
public class PathData
{
    public int m_iID;
    public bool m_bBack;
    public Vector3 m_kCenterPos;
    public float m_fLength;
    private SortedDictionary<int, Vector3> m_kPoints = new SortedDictionary<int, Vector3>();
    private List<BattlePair> m_kBattlePairs = new List<BattlePair>();

    public void AddPoint(int iIndex, Vector3 point)
    {
        m_kPoints[iIndex] = point;
    }

    public void AddBattlePoint(Vector3 point1, Vector3 point2)
    {
        BattlePair kPair = new BattlePair();
        kPair.id = m_kBattlePairs.Count + 1;
        kPair.attack = point1;
        kPair.defence = point2;
        m_kBattlePairs.Add(kPair);
    }

    public void CaculateLength()
    {
        m_fLength = 0;
        bool bFirst = true;
        Vector3 kLast = Vector3.zero;
        foreach (Vector3 point in m_kPoints.Values)
        {
            if (!bFirst)
                m_fLength += Vector3.Distance(kLast, point);
            kLast = point;
            bFirst = false;
        }
    }

    public BattlePair GetBattlePosRandom()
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
