/*
 * Builds a graph of map connections from the area path table and finds the entry position for
 * travelling from one map toward another. Init reads rows from id 1 upward into CAreaPathItem
 * edges and groups them by source map in m_MapEnterInfoList. GetEnterPos clears the visited list
 * and calls GetEnterID. GetEnterID returns a direct edge if one exists and otherwise searches
 * depth-first through neighbours, returning the id of the first hop; that row's coordinates become
 * the position.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One table row: a link from the current map to a target map.
/// </summary>
public class CAreaPathItem
{
    public int m_iID;
    public int m_iCurMapID;
    public int m_iTargetMapID;
}

/// <summary>
/// All links leaving one map.
/// </summary>
public class CMapEnterInfo
{
    public int m_iCurMapID;
    public List<CAreaPathItem> m_MapPathItemList = new List<CAreaPathItem>();
}

public class SYSAreaPathSystem
{
    private static SYSAreaPathSystem ms_kAreaPathSystem;
    public int m_kGotoDestMapID;
    public int m_iGotoDestNpcId;        // npc id
    public ENPCTYPE m_eGotoDesNpcType;     // npc type
    public List<CAreaPathItem> m_MapPathItemList = new List<CAreaPathItem>();
    public List<CMapEnterInfo> m_MapEnterInfoList = new List<CMapEnterInfo>();
    /// <summary>
    /// Maps already expanded during the current search; cleared by GetEnterPos so each search
    /// starts fresh.
    /// </summary>
    public List<int> m_MapHoldList = new List<int>();

    private SYSAreaPathSystem()
    {
    }

    public static SYSAreaPathSystem Instance()
    {
        if (ms_kAreaPathSystem == null)
        {
            ms_kAreaPathSystem = new SYSAreaPathSystem();
        }

        return ms_kAreaPathSystem;
    }

    public void Init()
    {
        // Reads ids 1 to 99 and stops at the first missing id; calling Init twice adds every row
        // again.
        for (int i = 1; i < 100; i++)
        {
            CSVAreaPath.Item kCSV = CSVAreaPath.Instance().GetItem(i);
            if (kCSV == null)
            {
                break;
            }

            CAreaPathItem kPathItem = new CAreaPathItem();
            kPathItem.m_iID = kCSV.id;
            kPathItem.m_iCurMapID = kCSV.nCurMapID;
            kPathItem.m_iTargetMapID = kCSV.nTargetMapID;
            this.m_MapPathItemList.Add(kPathItem);
            AddItemToMapEnterInfo(kPathItem);
        }        
    }

    public void Exit()
    {
    }

    /// <summary>
    /// A linear search finds the group for the source map, or a new group is created for it.
    /// </summary>
    void AddItemToMapEnterInfo(CAreaPathItem kPathItem)
    {
        int iCount = this.m_MapEnterInfoList.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (m_MapEnterInfoList[i].m_iCurMapID == kPathItem.m_iCurMapID)
            {
                m_MapEnterInfoList[i].m_MapPathItemList.Add(kPathItem);
                return;
            }
        }

        CMapEnterInfo kMapEnter = new CMapEnterInfo();
        kMapEnter.m_iCurMapID = kPathItem.m_iCurMapID;
        kMapEnter.m_MapPathItemList.Add(kPathItem);
        this.m_MapEnterInfoList.Add( kMapEnter );
    }

    /// <summary>
    /// Returns Vector3.zero when the found id has no table row, including when no route exists.
    /// </summary>
    public Vector3 GetEnterPos(int iCurMapID, int iTargetMapID)
    {
        this.m_MapHoldList.Clear();
        int iEnterID = GetEnterID(iCurMapID, iTargetMapID);
        CSVAreaPath.Item kCSV = CSVAreaPath.Instance().GetItem(iEnterID);
        if (kCSV == null)
        {
            return Vector3.zero;
        }

        Vector3 enterPos = new Vector3(kCSV.fX, kCSV.fY, kCSV.fZ);
        return enterPos;
    }

    /// <summary>
    /// Example: with links A to B and B to C, searching A to C finds no direct link, marks A,
    /// recurses from B, finds B to C, and returns the id of the A to B link as the first hop.
    /// </summary>
    int GetEnterID( int iCurMapID, int iTargetMapID)
    {
        int iCount = m_MapEnterInfoList.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (m_MapEnterInfoList[i].m_iCurMapID != iCurMapID)
            {
                continue;
            }
            
            // find need map
            int iID = GetEnterID( m_MapEnterInfoList[i], iTargetMapID);
            if (iID >= 0)
            {
                return iID;
            }

            // A map is expanded only once per search, which stops the recursion from looping on
            // cyclic links.
            if (!IsHoldMap(iCurMapID))
            {
                m_MapHoldList.Add(iCurMapID);
            }
            else
            {
                continue;
            }

            List<CAreaPathItem> pathItemList = m_MapEnterInfoList[i].m_MapPathItemList;
            int iPathItemCount = pathItemList.Count;
            for(int iTem = 0; iTem < iPathItemCount; iTem++)
            {
                int iNewCurMapID = pathItemList[iTem].m_iTargetMapID;
                int iPathID = GetEnterID( iNewCurMapID, iTargetMapID );
                if (iPathID > 0)
                {
                    return pathItemList[iTem].m_iID;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the id of the first link in the group whose target is iTargetMapID, or -1.
    /// </summary>
    int GetEnterID( CMapEnterInfo m_kInfo, int iTargetMapID)
    {
        int iCount = m_kInfo.m_MapPathItemList.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (m_kInfo.m_MapPathItemList[i].m_iTargetMapID == iTargetMapID)
            {
                return m_kInfo.m_MapPathItemList[i].m_iID;
            }
        }
        return -1;
    }

    bool IsHoldMap(int iMapID)
    {
        int iCount = m_MapHoldList.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (m_MapHoldList[i] == iMapID)
            {
                return true;
            }
        }
        return false;
    }
}
