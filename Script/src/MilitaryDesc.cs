/*
 * Plain data types that describe an army for battle setup. MiliBase records which side a unit
 * belongs to and its global index. MilitaryDesc keeps an ordered list of WarriorDesc entries that
 * callers add and then read back by position. WarriorDesc holds one warrior's setup values, such
 * as models, HP, spawn point, type, level, skill, power and join round, all stored straight from
 * its constructor. Its two static helpers look up a prefab name by EMiliType.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiliBase
{
    public MiliBase(ESide eMySide, int nIndex)
    {
        m_eMySide = eMySide;
        m_nGlobalIndex = nIndex;
    }

    public ESide GetSide() { return m_eMySide; }
    public int GetGlobalIndex() { return m_nGlobalIndex; }

    protected int m_nGlobalIndex;
    protected ESide m_eMySide;
}

/// <summary>
/// Group definitions are kept in the order AddGroupDef was called, and GetGroupDefAt indexes that
/// order.
/// </summary>
public class MilitaryDesc
{
    public MilitaryDesc()
    {
        m_lsGroupDefs = new List<WarriorDesc>();
    }

    public void AddGroupDef(WarriorDesc kGroupDef)
    {
        m_lsGroupDefs.Add(kGroupDef);
    }

    public int GetGroupDefCount() { return m_lsGroupDefs.Count; }
    public WarriorDesc GetGroupDefAt(int nIndex) { return m_lsGroupDefs[nIndex]; }

    private List<WarriorDesc> m_lsGroupDefs;
}

public class WarriorDesc
{
    public int m_nZhanfa;
    public string m_strCommanderModel;

    public float m_fHP;
    public Vector3 m_kSpawnPoint;
    public EMiliType m_eMiliType;
    public int m_csvid;
    public int m_nSkillID;
    public float m_fPower;
    public int m_nAdvLevel;
    public int m_nLevel;
    public bool m_bHasMatchWeapon;
    public int m_nAbility;
    public bool m_bCreature;
    public string m_strUnitModel;
    public int m_nSoldierLevel;
    public int m_nJoinRound;
  
    public int m_nController;

    /// <summary>
    /// Values are stored as given, with no checks. Soldier level defaults to 1, join round to 0 and
    /// controller to 0.
    /// </summary>
    public WarriorDesc(EMiliType eMiliType, string strCommanderModel, string strUnitModel, float fHP, Vector3 kSpawPoint, int nzhanfa, int csvid, int skillID, float fPower, int nAdvLevel, int nLevel, bool hasMatchWeapon, int ability, bool creature
        , int nSoldierLevel = 1, int nJoinRound = 0, int nController = 0)
    {
        m_eMiliType = eMiliType;
        m_strCommanderModel = strCommanderModel;
        m_fHP = fHP;

        m_kSpawnPoint = kSpawPoint;

        m_nZhanfa = nzhanfa;
        m_strUnitModel = strUnitModel;
        
        m_csvid = csvid;

        m_nSkillID = skillID;
        m_fPower = fPower;
        m_nAdvLevel = nAdvLevel;
        m_nLevel = nLevel;
        m_bHasMatchWeapon = hasMatchWeapon;
        m_nAbility = ability;
        m_bCreature = creature;
        m_nSoldierLevel = nSoldierLevel;
        m_nJoinRound = nJoinRound;
        m_nController = nController;
    }

    /// <summary>
    /// Both static helpers index the same MeshAnimation.MILITARY_PREFAB_NAMES array by the enum's
    /// int value, so they return the same name for a type.
    /// </summary>
    static public string GetBossModel(EMiliType eType)
    {
        return MeshAnimation.MILITARY_PREFAB_NAMES[(int)eType];
    }

    static public string GetSoldireModel(EMiliType eType)
    {
        return MeshAnimation.MILITARY_PREFAB_NAMES[(int)eType];
    }
}
