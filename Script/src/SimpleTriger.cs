/*
 * Edge trigger: Update calls the player's PositionTriger once each time the given position enters
 * a horizontal radius of 2.0 around the center, but only while the current scene matches m_iMapID.
 */
using UnityEngine;


public class SimpleTriger
{
    public enum eTrigerType
    {
        TT_TUITU,
    }

    public static readonly float m_fRadius = 2.0f;

    public bool             m_bPreInTriger;
    public bool             m_bNowInTriger;
    public Vector3          m_kTrigerCenter;
    public eTrigerType      m_eType;
    public int              m_iMapID;   
    
    private CityPlayer      m_kPlayer;

    public SimpleTriger( int iMapID, Vector3 kCenter, eTrigerType eType,CityPlayer kPlayer)
    {
        m_iMapID = iMapID;
        m_kTrigerCenter = kCenter;
        m_eType = eType;
        m_kPlayer = kPlayer;
    }

    public void Update( Vector3 kCurPos)
    {
        int iMapID = (int)Game.Instance().GetCurScene();
        if (iMapID != m_iMapID)
        {
            // Resetting here means that returning to this map while already inside fires again.
            m_bPreInTriger = false;
            return;
        }

        float fDis = CityHelper.GetHorizontalDistance(kCurPos, m_kTrigerCenter);
        // Strictly less than: at 1.5 it fires on the first frame and not again while inside; 2.0
        // counts as outside and re-arms the trigger.
        if (fDis < m_fRadius)
        {
            if (!m_bPreInTriger)
            {
                m_kPlayer.PositionTriger(m_eType);
                m_bPreInTriger = true;
            }
        }
        else
        {
            m_bPreInTriger = false;
        }
    }
}
