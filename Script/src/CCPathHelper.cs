/*
 * PathHelper gives each node ID a dense index in first-seen order. A dictionary maps ID to index
 * and a list maps index to ID, so the two lookups stay in step, and Clear resets them together
 * with the path dictionary and the PathFinder. CCMoveTeamPath pairs a start/end key with a list of
 * points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PathHelper
{
    Dictionary<Int32, Int32> m_node2Index = new Dictionary<int, int>();
    List<Int32> m_index2Node = new List<int>();

    public Dictionary<Int32, List<Int32>> m_pathDict = new Dictionary<int, List<int>>();

    public PathFinder m_pathFinder = new PathFinder();

    public void Clear()
    {
        m_pathFinder.Init();
        m_node2Index.Clear();
        m_index2Node.Clear();
        m_pathDict.Clear();
    }

    /// <summary>
    /// 获取node索引
    /// </summary>
    /// <param name="nodeID">nodeid</param>
    /// <param name="create">没有是否创建</param>
    /// <returns></returns>
    public Int32 GetNodeIndex(Int32 nodeID, Boolean create = false)
    {
        if (m_node2Index.ContainsKey(nodeID))
            return m_node2Index[nodeID];
        if (!create)
            return -1;
        // The new index is the current count, so node IDs 105 then 7 get indices 0 and 1, which
        // match their positions in the list.
        Int32 id = m_node2Index.Count;
        m_node2Index[nodeID] = id;
        m_index2Node.Add(nodeID);
        return id;
    }

    public Int32 GetIndexNode(Int32 index)
    {
        if (index >= 0 && index < m_index2Node.Count)
            return m_index2Node[index];
        return 0;
    }
}

public class CCMoveTeamPath
{
    /// key[0] 开始点 key[1]结束点
    public int[] key = new int[2];
    public List<Vector3> pathList;

    public CCMoveTeamPath()
    {
    }

    public CCMoveTeamPath(int[] _key, List<Vector3> _pathList)
    {
        key = _key;
        pathList = _pathList;
    }
}
