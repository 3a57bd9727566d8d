/*
 * Holds one warrior's stats together with the pending damage, cure and stat-change numbers used
 * for its display. Damage is kept per ESkillUIEffectType as a pair of entries, one with bOnce true
 * and one with it false, and cure as a single pair of the same kind; the getters choose an entry
 * by bOnce.
 */
using System;
using System.Collections.Generic;

public class WarriorData
{    
    public float m_fHPInit { get; set; }
    public float m_fHP { get; set; }
    public float m_fShieldPoint { get; set; }
    public float m_fTotalShieldPoint { get; set; }

    public float m_fForce {get; set;}
    public int m_nLifeRound;
    public int m_nJoinRound;
    public int m_nController;

    public float m_fIntel { get; set; }
    public float m_fSpeed { get; set; }

    public EMiliType m_eMiliType { get; set; }
    public int m_nZhanfa { get; set; }
    public string m_strName { get; set; }
    public string m_strBigIcon { get; set; }
    public int m_nSkillId { get; set; }
    public int m_nAdvLevel { get; set; }
    public int m_nLevel { get; set; }

    public class DamageData
    {
        public ESkillUIEffectType eType;
        public bool bOnce;
        public float fDamage;
        public int nStartFrame;
        public int nDirty;
        public bool bCDamageChanged;

        public DamageData(ESkillUIEffectType type, bool once)
        {
            eType = type;
            bOnce = once;
            fDamage = 0.0f;
            nDirty = 0;
            // nStartFrame starts at -1 here, while CureData starts it at 0.
            nStartFrame = -1;
            bCDamageChanged = false;
        }
        
        public void SetCDamageChanged(bool isCDamageChanged)
        {
            bCDamageChanged = isCDamageChanged;
        }
    }

    public class CureData
    {
        public bool bOnce;
        public float fCure;
        public int nStartFrame;
        public int nDirty;

        public CureData(bool once)
        {
            bOnce = once;
            fCure = 0.0f;
            nDirty = 0;
            nStartFrame = 0;
        }
    }

    public float m_fForceChange;
    public int m_nForceChangeDirtyFlag;

    public float m_fIntelligenceChange;
    public int m_nIntelligenceChangeDirtyFlag;
    public bool m_bCritDamage;
    public bool m_bChidun;
    public Dictionary<ESkillUIEffectType, List<DamageData>> m_DamageData = new Dictionary<ESkillUIEffectType, List<DamageData>>();
    public List<CureData> m_CureData = new List<CureData>();
    /// <summary>
    /// Five flags, all set to false by the constructor.
    /// </summary>
    public bool[] m_bSelfState = new bool[5];

    public WarriorData()
    {
        // m_fHPInit starts at -1 and m_fHP starts at 5.
        m_fHPInit = -1.0f;
        m_fHP = 5.0f;
        m_fShieldPoint = m_fTotalShieldPoint = 0.0f;

        // Every value of ESkillUIEffectType gets both bOnce entries, so GetDamageData finds a
        // match for any defined type.
        foreach (ESkillUIEffectType type in Enum.GetValues(typeof(ESkillUIEffectType)))
        {
            var Damages = new List<DamageData>();
            Damages.Add(new DamageData(type, true));
            Damages.Add(new DamageData(type, false));
            m_DamageData.Add(type, Damages);
        }

        m_nAdvLevel = 0;
        m_nLevel = 0;
        for (int i = 0; i < 5; ++i)
        {
            m_bSelfState[i] = false;
        }

        m_CureData.Add(new CureData(true));
        m_CureData.Add(new CureData(false));
    }

    /// <summary>
    /// Returns the entry in uiType's list whose bOnce matches. A value outside the enum has no key,
    /// so the dictionary lookup throws KeyNotFoundException. Null comes back only when the list
    /// holds no matching entry.
    /// </summary>
    public DamageData GetDamageData(ESkillUIEffectType uiType, bool bOnce)
    {
        foreach (var data in m_DamageData[uiType])
        {
            if (data.bOnce == bOnce)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// Same lookup over the two cure entries, so bOnce true and bOnce false each find one.
    /// </summary>
    public CureData GetCureData(bool bOnce)
    {
        foreach (var data in m_CureData)
        {
            if (data.bOnce == bOnce)
            {
                return data;
            }
        }

        return null;
    }
}
