/*
 * Data record tying a buff id to a team object and two index keys.
 */
using UnityEngine;

public class BuffItem
{
    public int m_nMainIndex;
    public int m_nIndex;
    public GameObject m_kTeam;
    public int m_nBuffId;
}
