using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Another player's move in the cup country, broadcast with MN_CC_OtherPlayerMove: who moves, the
/// route's point lists and the time the move started.
/// </summary>
public class CCGoSelfCityModel
{
    public int m_kPlayerID;
    public string m_kPlayerName;
    public List<List<Vector3>> m_kMovePointList;
    public float m_kGoSelfCityGoTime;
}
