/*
 * Models one owned magic weapon: its GUID, CSV row and formula ID, three attribute slots of each
 * kind, master-smelt value pairs, and lock, decompose and kungfu flags. Name, quality and type
 * come from CSV tables, and the kungfu flag picks the kungfu card table or the magic weapon table.
 * Passive skill queries first get per-slot levels from SYSMagicWeapon, then resolve each ultra
 * attribute ID with the level for the same slot into a CSVPassiveSkill row. Slot accessors check
 * the index and return a default instead of throwing.
 */
using System;

public class MagicWeapon
{
    /// <summary>
    /// Sets the length of each per-slot array when an instance is created; validAttrIndex checks
    /// indexes against it.
    /// </summary>
    public static int MW_ATTR_MAX = 3;
    public static int MW_MATERIAL_COUNT = 200; // 狂暴素材狂暴，附加该值为已经强化的魔武等级
    /// <summary>
    /// Marks an empty ultra slot; GetPassiveSkillCount stops at it and GetUltraAttr returns it for
    /// a bad index.
    /// </summary>
    public static int MW_INVALID_ATTR_TYPE = 65535;
    public int[] m_arrBaseAttrs = new int[MW_ATTR_MAX]; // 基础属性（成长）
    public int[] m_arrUltraAttrs = new int[MW_ATTR_MAX]; // 狂暴属性,被动技能ID
    public int[] m_arrUltraExps = new int[MW_ATTR_MAX]; // 狂暴属性（经验）
    public int[] m_arrAlphaFlag = new int[MW_ATTR_MAX]; // 狂暴属性是否激活的标志 1激活 0 不激活
    public stValueGroup m_smeltAttrs = new stValueGroup(); // 大师强化属性
    int m_nGUID = 0;
    int m_nCsvID = 0;
    int m_nFormulaID = 0; // 魔武配方ID, 配方ID上层界面表示为碎片ID
    int m_nEnhanceLev = 0; // 强化进度
    bool m_bLocked = false; // 是否锁定
    bool m_bDecomposed = false; // 是否可分解
    bool m_bKungfu = false;// 是否武学图
    #region InnerEnv
    public MagicWeapon(int iGuid, int iCsvID, int iFormulaID, bool iLocked = false, bool bDecomposed = false, bool bKungfu = false)
    {
        m_nGUID = iGuid;
        m_nCsvID = iCsvID;
        m_nFormulaID = iFormulaID;
        m_bLocked = iLocked;
        m_bDecomposed = bDecomposed;
        m_bKungfu = bKungfu;
    }
    #endregion
    #region Util
    public int Guid
    {
        get { return m_nGUID; }
    }
    public int CsvID
    {
        get { return m_nCsvID; }
        set { m_nCsvID = value; }
    }
    public int FormulaID
    {
        get { return m_nFormulaID; }
        set { m_nFormulaID = value; }
    }
    /// <summary>
    /// Builds a weapon with the same GUID and flags, copies the base, ultra and ultra-exp arrays
    /// element by element so the copy shares none of them, and pushes each smelt pair found by
    /// index into the new group.
    /// </summary>
    public MagicWeapon Clone()
    {
        MagicWeapon newObj = new MagicWeapon(m_nGUID, m_nCsvID, m_nFormulaID, m_bLocked, m_bDecomposed, m_bKungfu);
        for (int i = 0; i < m_arrBaseAttrs.Length; i++)
            newObj.m_arrBaseAttrs[i] = m_arrBaseAttrs[i];
        for (int i = 0; i < m_arrUltraAttrs.Length; i++)
            newObj.m_arrUltraAttrs[i] = m_arrUltraAttrs[i];
        for (int i = 0; i < m_arrUltraExps.Length; i++)
            newObj.m_arrUltraExps[i] = m_arrUltraExps[i];
        for (int i = 0; i < m_smeltAttrs.count(); i++)
        {
            stValuePair pair = m_smeltAttrs.find_pair_by_index(i);
            if (pair != null)
                newObj.m_smeltAttrs.push_back_pair(pair.m_key, pair.m_value);
        }
        return newObj;
    }
    bool validAttrIndex(int iIndex)
    {
        return iIndex >= 0 && iIndex < MW_ATTR_MAX;
    }
    /// <summary>
    /// Counts the leading slots before the first empty marker: [5, 65535, 7] gives 1. New arrays
    /// are filled with zeros, not the marker, so a weapon whose slots were never set counts 3.
    /// </summary>
    public int GetPassiveSkillCount()
    {
        int ret = 0;
        for (int i = 0; i < m_arrUltraAttrs.Length; i++)
        {
            if (m_arrUltraAttrs[i] == MW_INVALID_ATTR_TYPE)
                break;
            ret++;
        }
        return ret;
    }
    /// <summary>
    /// Checks slots in index order and returns the name of the first skill row whose nPassive is
    /// nonzero, or an empty string if no slot has one.
    /// </summary>
    public string GetPassiveSkillName()
    {
        int[] arrAttrLev;
        SYSMagicWeapon.Instance().CalcWeaponAttrLev(this, out arrAttrLev);
        for (int i = 0; i < m_arrUltraAttrs.Length; i++)
        {
            CSVPassiveSkill.Item pCSVPItem = SYSMagicWeapon.Instance().GetSkill(m_arrUltraAttrs[i], arrAttrLev[i]);
            if (pCSVPItem != null && pCSVPItem.nPassive != 0)
                return pCSVPItem.strName;
        }
        return string.Empty;
    }
    /// <summary>
    /// Unlike the overload without parameters, this ignores nPassive and returns the name of any
    /// row it finds; an index outside either array gives an empty string.
    /// </summary>
    public string GetPassiveSkillName(int nIndex)
    {
        int[] arrAttrLev;
        SYSMagicWeapon.Instance().CalcWeaponAttrLev(this, out arrAttrLev);
        if (nIndex < 0 || nIndex >= m_arrUltraAttrs.Length)
            return string.Empty;
        if (nIndex < 0 || nIndex >= arrAttrLev.Length)
            return string.Empty;
        CSVPassiveSkill.Item pCSVPItem = SYSMagicWeapon.Instance().GetSkill(m_arrUltraAttrs[nIndex], arrAttrLev[nIndex]);
        if (pCSVPItem != null)
            return pCSVPItem.strName;
        return string.Empty;
    }
    /// <summary>
    /// Uses the same lookup as GetPassiveSkillName(int) but returns the row id, or -1 for a bad
    /// index or a missing row.
    /// </summary>
    public int GetPassiveSkillId(int nIndex)
    {
        int[] arrAttrLev;
        SYSMagicWeapon.Instance().CalcWeaponAttrLev(this, out arrAttrLev);
        if (nIndex < 0 || nIndex >= m_arrUltraAttrs.Length)
            return -1;
        if (nIndex < 0 || nIndex >= arrAttrLev.Length)
            return -1;
        CSVPassiveSkill.Item pCSVPItem = SYSMagicWeapon.Instance().GetSkill(m_arrUltraAttrs[nIndex], arrAttrLev[nIndex]);
        if (pCSVPItem != null)
            return pCSVPItem.id;
        return -1;
    }
    public int GetBaseAttr(int iIndex)
    {
        if (validAttrIndex(iIndex))
            return m_arrBaseAttrs[iIndex];
        return 0;
    }
    public void SetBaseAttr(int iIndex, int iValue)
    {
        if (validAttrIndex(iIndex))
            m_arrBaseAttrs[iIndex] = iValue;
    }
    public int GetUltraAttr(int iIndex)
    {
        if (validAttrIndex(iIndex))
            return m_arrUltraAttrs[iIndex];
        return MW_INVALID_ATTR_TYPE;
    }
    public int GetUltraExp(int iIndex)
    {
        if (validAttrIndex(iIndex))
            return m_arrUltraExps[iIndex];
        return 0;
    }
    public void SetUltraAttr(int iIndex, int iAttrID)
    {
        if (validAttrIndex(iIndex))
            m_arrUltraAttrs[iIndex] = iAttrID;
    }
    public void SetUltraExp(int iIndex, int iExp)
    {
        if (validAttrIndex(iIndex))
            m_arrUltraExps[iIndex] = iExp;
    }
    /// <summary>
    /// A nonzero formula ID takes priority over the kungfu flag and is looked up in the formula
    /// table; otherwise the CSV ID is looked up in the kungfu card or magic weapon table. Returns
    /// null, not an empty string, when no row is found.
    /// </summary>
    public string GetName()
    {
        if (m_nFormulaID != 0)
        {
            CSVMagicWeaponFormula.Item pCSVMItem = CSVMagicWeaponFormula.Instance().GetItem(m_nFormulaID);
            if (pCSVMItem != null) return pCSVMItem.strName;
        }
        else if (m_bKungfu)
        {
            CSVKungfuWeaponCard.Item pCSVMItem = CSVKungfuWeaponCard.Instance().GetItem(m_nCsvID);
            if (pCSVMItem != null) return pCSVMItem.strName;
        }
        else
        {
            CSVMagicWeapon.Item pCSVMItem = CSVMagicWeapon.Instance().GetItem(m_nCsvID);
            if (pCSVMItem != null) return pCSVMItem.strName;
        }
        return null;
    }
    /// <summary>
    /// Kungfu weapons always report quality 4 without a table lookup; others read the magic weapon
    /// row and fall back to 0.
    /// </summary>
    public int GetQuality()
    {
        if (m_bKungfu)
        {
            return 4;
        }

        CSVMagicWeapon.Item pCSVMItem = CSVMagicWeapon.Instance().GetItem(m_nCsvID);
        if (pCSVMItem != null) return pCSVMItem.nQuality;
        return 0;
    }
    /// <summary>
    /// Returns 0 when the table chosen by the kungfu flag has no row for the CSV ID.
    /// </summary>
    public int GetWeaponType()
    {
        if (m_bKungfu)
        {
            CSVKungfuWeaponCard.Item card = CSVKungfuWeaponCard.Instance().GetItem(m_nCsvID);
            if(card != null)
            {
                return card.iType;
            }
        }
        else
        {
            CSVMagicWeapon.Item pCSVMItem = CSVMagicWeapon.Instance().GetItem(m_nCsvID);
            if (pCSVMItem != null) return pCSVMItem.nType;
        }
        return 0;
    }
    public void SetEnhanceLev(int nlevel)
    {
        m_nEnhanceLev = nlevel;
    }
    public int GetEnhanceLev()
    {
        return m_nEnhanceLev;
    }
    public bool GetLockState()
    {
        return m_bLocked;
    }
    public void SetLockState(bool flag)
    {
        m_bLocked = flag;
    }
    public bool GetDescomposeState()
    {
        return m_bDecomposed;
    }
    public bool GetKungfu()
    {
        return m_bKungfu;
    }
    #endregion
}
