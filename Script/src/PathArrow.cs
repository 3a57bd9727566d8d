using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arrows that show each warrior's marching path on the battlefield and the formation screen,
/// one arrow a warrior, reused between battles.
/// </summary>
public class PathArrow : MonoBehaviour
{
    private List<GameObject> m_kArrows = new List<GameObject>();
    private List<int> m_kPathIDs = new List<int>();

    public void ShowArrow(int nIndex, Vector3 kStartPos, int nPathID)
    {
        while (m_kArrows.Count <= nIndex)
        {
            GameObject kGo = new GameObject("PathArrow" + m_kArrows.Count);
            kGo.transform.parent = transform;
            m_kArrows.Add(kGo);
            m_kPathIDs.Add(0);
        }
        m_kArrows[nIndex].transform.position = kStartPos;
        m_kArrows[nIndex].SetActive(true);
        m_kPathIDs[nIndex] = nPathID;
    }
}
