/*
 * Keeps player state behind Singleton<GameGlobalData>: location, world position, last map and city
 * map IDs, path-finding state, and a selected level paired with an auto-decompose flag. Init must
 * run before SetPlayerLocation, because Init creates the location object that the setter changes
 * in place; until then GetPlayerLocation returns null. Both map setters refuse ID 12, and both map
 * getters log if they find it stored.
 */
using UnityEngine;

public class GameGlobalData : Singleton <GameGlobalData>
{
    public class PlayerLocation
    {
        public ELocationType m_eType;
        public int m_nValue;
        public PlayerLocation( ELocationType eType, int nValue)
        {
            m_eType = eType;
            m_nValue = nValue;
        }
    }
    PlayerLocation m_kLocation;
    Vector3 m_kPlayerPos = Vector3.zero;
    int m_iLastMapID;
	int m_iLastCityMapID;
    public bool m_bFindPathState;
    /// <summary>
    /// Stays -1 until SetSelectedLevel is called.
    /// </summary>
    int m_nSelectedLevelInTuituUI = -1;
    bool m_autoDecomposeMWeapon;


    public GameGlobalData()
    {
    }
    public void Init()
    {
        m_kLocation = new PlayerLocation(ELocationType.LT_LoginScene, 0);
    }
    public PlayerLocation GetPlayerLocation()
    {
        return m_kLocation;
    }

    /// <summary>
    /// Changes the shared PlayerLocation instead of replacing it, so a reference already returned
    /// by GetPlayerLocation shows the new values.
    /// </summary>
    public  void SetPlayerLocation(ELocationType eType, int nValue)
    {
        m_kLocation.m_eType = eType;
        m_kLocation.m_nValue = nValue;
    }
    public  int GetSelectedLevel()
    {
        return m_nSelectedLevelInTuituUI;
    }
    public  bool IsAutoDecomposeMWeapon()
    {
        return m_autoDecomposeMWeapon;
    }
    /// <summary>
    /// Each call also sets the auto-decompose flag, to false unless it is passed:
    /// SetSelectedLevel(3) after SetSelectedLevel(2, true) leaves the flag false.
    /// </summary>
    public  void SetSelectedLevel(int nSelected, bool audoDecomposeMWeapon = false)
    {
        m_nSelectedLevelInTuituUI = nSelected;
        m_autoDecomposeMWeapon = audoDecomposeMWeapon;
    }

    public  void SetPlayerPos(Vector3 kPos)
    {
        m_kPlayerPos = kPos;
    }
    public Vector3 GetPlayerPos()
    {
        return m_kPlayerPos;
    }

    public int GetLastMapID()
    {
        if (m_iLastMapID == 12 )
        {
            Debug.Log("error, LVL_ScenesTransition should not be stored!!!");
        }
        return m_iLastMapID;
    }
    public void SetLastMapID(int iMapId)
    {
        // Passing 12 is ignored and the previous ID is kept; the field starts at 0.
        if( iMapId != 12 )
            m_iLastMapID = iMapId;
    }
    public int GetLastCityMapID()
    {
        if (m_iLastCityMapID == 12 )
        {
            Debug.Log("error, LVL_ScenesTransition should not be stored!!!");

        }
        return m_iLastCityMapID;
    }
    public void SetLastCityMapID(int iMapId)
    {
        if( iMapId != 12 )
            m_iLastCityMapID = iMapId;
    }

    public bool GetFindPathState()
    {
        return m_bFindPathState;
    }
    public void SetFindPathState( bool value)
    {
        m_bFindPathState = value;
    }

    void Update()
    {
    }
}
