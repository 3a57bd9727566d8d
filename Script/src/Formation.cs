/*
 * Holds one formation's soldier slots: the constructor reads the offsets for the given type from
 * the CSVFormation table, and each change of commander position or facing turns those offsets into
 * world positions. Slot 0 is the commander at the origin, and table rows follow from index 1.
 * UpdateGloabalData builds a rotation from +Z to the commander direction plus a translation to the
 * commander position, then applies them to the first m_nPosInUse slots. GetPosG reads the cached
 * world positions set by the last constructor or SetCammanderPosAndDir call.
 */
using UnityEngine;
using System.Collections.Generic;

public class Formation
{
    public enum eFormationType
    {
        FT_QI = 0,
        FT_QIANG,
        FT_GONG,
    }

    private Vector3 m_kCommanderPosG;
    private Vector3 m_kCommanderDirG;

    /// <summary>
    /// Offsets in the commander's own frame, where +Z is the facing direction. Entries are never
    /// changed after construction.
    /// </summary>
    private List<Vector3> m_lsSoldirePosL;
    /// <summary>
    /// World positions with the same indexing as the local list.
    /// </summary>
    private List<Vector3> m_lsSoldirePosG;

    Matrix4x4 m_kMat = new Matrix4x4();
    Quaternion m_kQ = new Quaternion();
    /// <summary>
    /// Number of slots, counted from index 0, that UpdateGloabalData transforms. It must not exceed
    /// the slot count, or the loop indexes past the lists.
    /// </summary>
    int m_nPosInUse = 0;

    public Formation(eFormationType eType, Vector3 vPos, Vector3 vDir,
                     int nPosInUse, bool bBuzhen)
    {
        m_nPosInUse = nPosInUse;
        m_lsSoldirePosL = new List<Vector3>();
        m_lsSoldirePosG = new List<Vector3>();

        // The commander slot is a zero offset, so it always maps exactly onto the commander
        // position.
        m_lsSoldirePosL.Add(Vector3.zero);
        m_lsSoldirePosG.Add(Vector3.zero);
        Vector3 kPos;
        if (eType == eFormationType.FT_QI)
        {
            // Only rows whose nMiliType equals the enum's int value (0, 1 or 2) are taken. They
            // are added in the order the table's dictionary enumerates them.
            foreach (KeyValuePair<int, CSVFormation.Item> i in CSVFormation.Instance().m_kItems)
            {
                CSVFormation.Item kEntry = i.Value;
                if (kEntry.nMiliType != (int)eType)
                {
                    continue;
                }
                // bBuzhen selects the alternate fExX/fExZ offsets. Y is always 0, so slots lie on
                // the commander's ground plane.
                if (true == bBuzhen)
                {
                    kPos = new Vector3(kEntry.fExX, 0.0f, kEntry.fExZ);
                }
                else
                {
                    kPos = new Vector3(kEntry.fX, 0.0f, kEntry.fZ);
                }
                m_lsSoldirePosL.Add(kPos);
                // The global list is seeded with the local offset, so slots past m_nPosInUse still
                // hold a value, which is never transformed.
                m_lsSoldirePosG.Add(kPos);
            }
        }
        else if (eType == eFormationType.FT_QIANG)
        {
            foreach (KeyValuePair<int, CSVFormation.Item> i in CSVFormation.Instance().m_kItems)
            {
                CSVFormation.Item kEntry = i.Value;
                if (kEntry.nMiliType != (int)eType)
                {
                    continue;
                }
                if (true == bBuzhen)
                {
                    kPos = new Vector3(kEntry.fExX, 0.0f, kEntry.fExZ);
                }
                else
                {
                    kPos = new Vector3(kEntry.fX, 0.0f, kEntry.fZ);
                }
                m_lsSoldirePosL.Add(kPos);
                m_lsSoldirePosG.Add(kPos);
            }
        }
        else if (eType == eFormationType.FT_GONG)
        {
            foreach (KeyValuePair<int, CSVFormation.Item> i in CSVFormation.Instance().m_kItems)
            {
                CSVFormation.Item kEntry = i.Value;
                if (kEntry.nMiliType != (int)eType)
                {
                    continue;
                }
                if (true == bBuzhen)
                {
                    kPos = new Vector3(kEntry.fExX, 0.0f, kEntry.fExZ);
                }
                else
                {
                    kPos = new Vector3(kEntry.fX, 0.0f, kEntry.fZ);
                }
                m_lsSoldirePosL.Add(kPos);
                m_lsSoldirePosG.Add(kPos);
            }
        }

        m_kCommanderPosG = vPos;
        m_kCommanderDirG = vDir;
        UpdateGloabalData();
    }

    public void SetCammanderPosAndDir(Vector3 kPos, Vector3 kDir)
    {
        m_kCommanderPosG = kPos;
        m_kCommanderDirG = kDir;
        UpdateGloabalData();
    }

    void UpdateGloabalData()
    {
        // Example: with direction (1,0,0) the rotation is 90° about Y. A local offset (0,0,2) then
        // lands 2 units along +X from the commander.
        m_kQ.SetFromToRotation(Vector3.forward, m_kCommanderDirG);
        m_kMat.SetTRS(m_kCommanderPosG, m_kQ, Vector3.one);

        for (int i = 0; i < m_nPosInUse; ++i)
        {
            m_lsSoldirePosG[i] = m_kMat.MultiplyPoint(m_lsSoldirePosL[i]);
        }
    }

    public Vector3 GetPosG(int nIndex) { return m_lsSoldirePosG[nIndex]; }
}
