/*
 * Keeps the client-side list of the player's magic weapons, keyed by guid, and derives their stats
 * from the CSV tables. Init registers the server reply handlers, which replace, merge, remove or
 * patch entries in m_kWeaponMap and then raise the DTI_MagicWeapon dirty flag so other systems can
 * refresh. The request methods only pack ids into a GameEvent and send it, so local state changes
 * only when the matching reply arrives. The remaining methods read a weapon plus the config tables
 * to compute attribute levels, experience, bonuses from enhancing and smelting, and a combined
 * power value, which GetWeaponZhanLiFromMap caches per guid.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using sanguoprotocol;

public class SYSMagicWeapon : Singleton<SYSMagicWeapon>
{
    public const int MAX_SKILL_COUNT = 3;
    public const int MAX_WEAPON_COUNT = 200;

    /// <summary>
    /// Config row 1, loaded in Init; CalcBaseExpByQuality reads its nQualityExp array, so Init must
    /// run before any experience calculation.
    /// </summary>
    public CSVMagicWeaponConf.Item m_mwConfig = null;

    /// <summary>
    /// Has no initializer, so it holds the int default of 0.
    /// </summary>
    public static readonly int INVALID_GUID;

    /// <summary>
    /// Decompose flags held only in memory and starting at 0; SetDecomposeFlag and GetDecomposeFlag
    /// choose one of the three by UI type.
    /// </summary>
    int m_nCardShopDecomposeFlag;
    int m_nTuituDecomposeFlag;
    int m_nRuneAutoDecompose;

    /// <summary>
    /// Weapons by guid, filled only by the sync and add handlers; GetMagicWeaponList hands out this
    /// same dictionary, so changes made by a caller change this state.
    /// </summary>
    Dictionary<int, MagicWeapon> m_kWeaponMap = new Dictionary<int, MagicWeapon>();
    /// <summary>
    /// Cache of combined power by guid, filled by GetWeaponZhanLiFromMap; the weapon handlers never
    /// clear it, so entries stay until ClearWeaponZhanLiMap runs.
    /// </summary>
    Dictionary<int, float> m_kWeaponZhanLiMap = new Dictionary<int, float>();

    /// <summary>
    /// Must run once before any weapon message arrives; each RegeditMsgFunc call binds a server
    /// protocol id to the handler that updates the local map.
    /// </summary>
    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_TROOPS_MWEAPON_SYNC, OnSyncWeapon);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_TROOPS_MWEAPON_ADD, OnAddWeapon);

        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MWEAPON_DECOMPOSE, OnDecompose);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MWEAPON_RECAST, OnRecast);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MWEAPON_ENHANCE, OnEnhance);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MWEAPON_SMRITI, OnSmriti);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MWEAPON_LOCK, OnRecLockWeapon);

        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MWEAPON_RESET_SMELT, OnResetSmelt);

        // Later reads of m_mwConfig assume this lookup found row 1.
        m_mwConfig = CSVMagicWeaponConf.Instance().GetItem(1);

        //客户端自定义的标签，其他系统可能会使用，不等待动态设置
        PlayerData.Instance().SetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon, 0);
        PlayerData.Instance().SetDataDirtyFlag(DataTypeIndex.DTI_MagicWeaponMaterial, 0);
    }

    public static UIWeaponList GetUIWeaponList()
    {
        UIWeaponList uiList = ResourceMgr.LoadResources("UI/UIWeaponListPrefab").GetComponent<UIWeaponList>();
        return uiList;
    }

    /// <summary>
    /// Each call adds a new BoxCollider of 450 by 110 centred at z -2 to the loaded item, so the
    /// row can take input without its prefab carrying a collider.
    /// </summary>
    public static UIMagicWeapon GetUIWeapon()
    {
        UIMagicWeapon uiWeapon = ResourceMgr.LoadResources("UI/UIWeaponItem_Prefab").GetComponent<UIMagicWeapon>();

        BoxCollider col = uiWeapon.gameObject.AddComponent<BoxCollider>();
        col.size = new Vector3(450, 110.0f, 1);
        col.center = new Vector3(0, 0, -2);

        return uiWeapon;
    }

    public static UIMagicWeapon GetUIWeaponIcon()
    {
        UIMagicWeapon uiWeapon = ResourceMgr.LoadResources("UI/UIWeaponIconPrefab").GetComponent<UIMagicWeapon>();
        return uiWeapon;
    }

    /// <summary>
    /// Every reply handled through this helper carries its data in the intparam list of a
    /// GameEvent.
    /// </summary>
    GameEvent parseResp(MemoryStream kStream)
    {
        GameEvent kEvent = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        return kEvent;
    }

    /// <summary>
    /// intparam is created here so the request methods can call Add right away.
    /// </summary>
    GameEvent generateEvent()
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        return kEvent;
    }



    /** 特殊武器  */

    public Dictionary<int, MagicWeapon> GetMagicWeaponList()
    {
        return m_kWeaponMap;
    }

    public MagicWeapon GetMagicWeapon(int iGuiD)
    {
        MagicWeapon weapon;
        // TryGetValue gives null for an unknown guid, so callers must check the result.
        if (m_kWeaponMap.TryGetValue(iGuiD, out weapon))
        {
            return weapon;
        }
        return null;
    }

    /// <summary>
    /// Builds a weapon that exists only on the client from a kungfu card row: guid 0, formula 0 and
    /// the last constructor flag set, so it is never stored in the map. The first ultra slot gets
    /// the card's passive skill type, and its exp is set to the threshold of that skill's level, so
    /// level calculations on this weapon return the skill's own level. When the skill or level row
    /// is missing, the weapon is returned with only the fields set so far.
    /// </summary>
    public MagicWeapon KungfuMagicWeapon(int nCsvID)
    {
        CSVKungfuWeaponCard.Item kungfuCsv = CSVKungfuWeaponCard.Instance().GetItem(nCsvID);
        if (kungfuCsv == null)
        {
            return null;
        }

        MagicWeapon weapon = new MagicWeapon(0, nCsvID, 0, false, false, true);
        weapon.SetBaseAttr(0, kungfuCsv.iWu);
        weapon.SetBaseAttr(1, kungfuCsv.iZhi);
        weapon.SetBaseAttr(2, kungfuCsv.iBing);

        CSVPassiveSkill.Item csvskill = CSVPassiveSkill.Instance().GetItem(kungfuCsv.iPassive);
        if (csvskill == null)
        {
            return weapon;
        }
        weapon.SetUltraAttr(0, csvskill.nType);

        CSVMagicWeaponLevel.Item levelCsv = CSVMagicWeaponLevel.Instance().GetItem(csvskill.nLevel);
        if (levelCsv == null)
        {
            return weapon;
        }
        weapon.SetUltraExp(0, levelCsv.nPassiveSkillExp);

        return weapon;
    }

    /// <summary>
    /// Lists the formulas the weapon can move to next. The weapon's CSV row gives type and quality,
    /// and a formula qualifies only if both match; a weapon whose FormulaID finds no row gets every
    /// level-1 formula, and otherwise it gets those one level higher with the same nSubType.
    /// Returns null when the guid or its CSV row is unknown, and an empty list when nothing
    /// matches.
    /// </summary>
    public List<CSVMagicWeaponFormula.Item> GetMatchFormulas(int iGuid)
    {
        MagicWeapon weapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(iGuid);
        if (weapon == null)
        {
            return null;
        }

        CSVMagicWeapon.Item csvWeapon = CSVMagicWeapon.Instance().GetItem(weapon.CsvID);
        if (csvWeapon == null)
        {
            return null;
        }

        List<CSVMagicWeaponFormula.Item> lstRes = new List<CSVMagicWeaponFormula.Item>();
        foreach (CSVMagicWeaponFormula.Item item in CSVMagicWeaponFormula.Instance().m_kItems.Values)
        {
            if (item.nType == csvWeapon.nType && item.nQuality == csvWeapon.nQuality)
            {
                // This lookup depends only on the weapon, so each pass of the loop finds the same
                // row.
                CSVMagicWeaponFormula.Item formula = CSVMagicWeaponFormula.Instance().GetItem(weapon.FormulaID);
                if ((formula == null && item.nLevel == 1)
                    || (formula != null && item.nLevel == (formula.nLevel + 1) && item.nSubType == formula.nSubType))
                {
                    lstRes.Add(item);
                }
            }
        }

        return lstRes;
    }

    /// <summary>
    /// Linear search over the passive skill table for the first row with this type and level; rows
    /// with id above 900000 are never returned. Returns null when no row matches, and every level
    /// calculation below depends on this lookup.
    /// </summary>
    public CSVPassiveSkill.Item GetSkill(int iAttrType, int iAttrLev)
    {
        foreach (var item in CSVPassiveSkill.Instance().m_kItems.Values)
        {
            if (item.id > 900000)
            {
                continue;
            }
            if (item.nType == iAttrType && item.nLevel == iAttrLev)
            {
                return item;
            }
        }
        return null;
    }

    //取得武将当前所配的武器列表下标
    public int GetMagicWeaponPosition(int iWeaponID, bool changeRole = false)
    {
        // Returns the troop slot index whose weapon guid matches, checking the active troops and
        // then, unless changeRole is set, the same slot in every saved plan except the one in use.
        // A weapon found only in another plan returns that plan's slot index. Returns -1 when no
        // slot holds the weapon.
        SCDataTroops troops = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
        for (int i = 0; i < troops.troops.Count; i++)
        {
            SCDataTroops.OneTroop troop = troops.troops[i];
            if (iWeaponID == troop.magicweaponguid)
            {
                return i;
            }

            if (!changeRole)
            {
                foreach (int planInd in Singleton<SYSBuduiSystem>.Instance().GetPlanTroops().Keys)
                {
                    if (planInd == Singleton<SYSBuduiSystem>.Instance().GetUsingPlan())
                    {
                        continue;
                    }
                    troop = Singleton<SYSBuduiSystem>.Instance().GetPlanTroop(planInd, i);
                    if (troop != null && iWeaponID == troop.magicweaponguid)
                    {
                        return i;
                    }
                }
            }
        }
        return -1;
    }

    //计算武器的总经验数
    public bool CalcWeaponTotalExp(MagicWeapon kWeapon, out Dictionary<int, int> kOutExps)
    {
        // Gives the experience of each ultra attribute type, summed over slots that share a type.
        // Each slot's exp is capped at the threshold of the weapon's max level and then the base
        // exp of its quality is added: with a cap of 500, stored exp of 700 and a quality exp of
        // 100, the slot gives 600. The loop stops at the first empty slot or missing level row,
        // and the method returns false when no slot counted.
        kOutExps = null;
        if (kWeapon == null)
        {
            return false;
        }

        CSVMagicWeapon.Item csv = CSVMagicWeapon.Instance().GetItem(kWeapon.CsvID);
        if (csv == null)
        {
            return false;
        }

        kOutExps = new Dictionary<int, int>();
        for (int i = 0; i < MagicWeapon.MW_ATTR_MAX; i++)
        {
            if (kWeapon.GetUltraAttr(i) == MagicWeapon.MW_INVALID_ATTR_TYPE)
            {
                break;
            }

            // Types below 1000 read nPassiveMaxLev and the passive exp column; all other types
            // read the attribute max level and attribute exp.
            bool isAttrSkill = kWeapon.GetUltraAttr(i) < 1000;
            int iMaxLev = isAttrSkill ? csv.nPassiveMaxLev : csv.nAttrMaxLev;
            CSVMagicWeaponLevel.Item levCsv = CSVMagicWeaponLevel.Instance().GetItem(iMaxLev);
            if (levCsv == null)
            {
                break;
            }

            int iExpLev = isAttrSkill ? levCsv.nPassiveSkillExp : levCsv.nAttrExp;

            int iCurExp = kWeapon.GetUltraExp(i) >= iExpLev ? iExpLev : kWeapon.GetUltraExp(i);

            int iResExp = iCurExp + CalcBaseExpByQuality(csv.nQuality);

            if (kOutExps.ContainsKey(kWeapon.GetUltraAttr(i)))
            {
                kOutExps[kWeapon.GetUltraAttr(i)] += iResExp;
            }
            else
            {
                kOutExps.Add(kWeapon.GetUltraAttr(i), iResExp);
            }
        }

        return kOutExps.Count > 0;
    }

    /// <summary>
    /// Sums the per-type values from the overload above; a weapon with no counted slots still gives
    /// the base exp of its quality, and 0 when its CSV row is missing.
    /// </summary>
    public int CalcWeaponTotalExp(MagicWeapon kWeapon)
    {
        Dictionary<int, int> attrExps;
        if (CalcWeaponTotalExp(kWeapon, out attrExps))
        {
            int totalExp = 0;
            foreach (int exp in attrExps.Values)
            {
                totalExp += exp;
            }
            return totalExp;
        }
        else
        {
            CSVMagicWeapon.Item csv = CSVMagicWeapon.Instance().GetItem(kWeapon.CsvID);
            if (csv == null)
            {
                return 0;
            }

            return CalcBaseExpByQuality(csv.nQuality);
        }


    }

    /// <summary>
    /// Quality is used directly as an index into nQualityExp, so only 1 to 5, further limited by
    /// the table's highest index, return a value; anything else gives 0.
    /// </summary>
    public int CalcBaseExpByQuality(int nQuality)
    {
        if (nQuality >= 1 && nQuality <= 5 && nQuality <= CSVMagicWeaponConf.Max_nQualityExpIndex)
        {
            return m_mwConfig.nQualityExp[nQuality];
        }

        return 0;
    }

    /// <summary>
    /// Finds the card's CSV id in the formula's arrTargets and returns the values at that same
    /// index from the three parallel arrays: base bonus, passive type and passive level. Returns
    /// false with all outputs at 0 when the formula id is 0, either row is missing, or the card is
    /// not a target.
    /// </summary>
    public bool GetAddAttrsWithOutEnhance(int iCardCsvID, int iWeaponFormulaID, out float fBaseAttr, out int iAttrType, out int iAddLev)
    {
        fBaseAttr = 0;
        iAttrType = 0;
        iAddLev = 0;

        if (iWeaponFormulaID == 0)
        {
            return false;
        }

        CSVCard.Item csvCard = CSVCard.Instance().GetItem(iCardCsvID);
        CSVMagicWeaponFormula.Item csvFormula = CSVMagicWeaponFormula.Instance().GetItem(iWeaponFormulaID);
        if (csvCard == null || csvFormula == null)
        {
            return false;
        }

        int iIndex = -1;
        for (int i = 0; i <= CSVMagicWeaponFormula.Max_arrTargetsIndex; i++)
        {
            if (csvFormula.arrTargets[i] == iCardCsvID)
            {
                iIndex = i;
                break;
            }
        }
        if (iIndex == -1)
        {
            return false;
        }

        fBaseAttr = csvFormula.arrBaseEnhance[iIndex];
        iAttrType = csvFormula.arrPassiveIDs[iIndex];
        iAddLev = csvFormula.arrPassiveLevs[iIndex];

        return true;
    }

    /// <summary>
    /// Attribute types are 1-based stat ids. A passive type fits a stat when it is that stat's
    /// plain type or its Max type plus 10000; GetAddAttrsBySinglePassiveSkill treats types above
    /// 10000 as scaling with the weapon's own stat.
    /// </summary>
    public bool CanAttrAddByPassive(int nAttrType, EPassiveSkill ePassiveType)
    {
        if (nAttrType == (int)SYSData.EDataType.PowerType)
        {
            if (ePassiveType == EPassiveSkill.ES_WuLi || ePassiveType == EPassiveSkill.ES_WuLiMax + 10000)
            {
                return true;
            }
        }
        if (nAttrType == (int)SYSData.EDataType.IntelType)
        {
            if (ePassiveType == EPassiveSkill.ES_ZhiLi || ePassiveType == EPassiveSkill.ES_ZhiLiMax + 10000)
            {
                return true;
            }
        }
        if (nAttrType == (int)SYSData.EDataType.StrengType)
        {
            if (ePassiveType == EPassiveSkill.ES_BingLi || ePassiveType == EPassiveSkill.ES_BingLiMax + 10000)
            {
                return true;
            }
        }
        return false;
    }

    public int GetAddAttrsByPassiveSkill(int nWeaponiGuiD, int nAttrType)
    {
        // Only stat ids from PowerType to 4 are valid, since callers index the 0-based attribute
        // arrays with nAttrType minus 1.
        if (nAttrType < (int)SYSData.EDataType.PowerType || nAttrType > 4)
        {
            return 0;
        }

        MagicWeapon kweapon = GetMagicWeapon(nWeaponiGuiD);
        if (kweapon == null)
        {
            return 0;
        }

        int totoalAddAttr = 0;

        // Adds the contribution of every smelt entry; entries whose type does not fit this stat
        // add 0.
        for (int i = 0; i < kweapon.m_smeltAttrs.count(); i++)
        {
            totoalAddAttr += GetAddAttrsBySinglePassiveSkill(kweapon, nAttrType, i);
        }

        return totoalAddAttr;
    }

    /// <summary>
    /// The entry's key is a smelt attribute CSV id, mapped to a passive type by TryGetPSkillType;
    /// unknown keys and types that do not fit the stat give 0.
    /// </summary>
    public int GetAddAttrsBySinglePassiveSkill(MagicWeapon weapon, int nAttrType, int nIndex)
    {
        int nAddAttr = 0;

        stValuePair kvp = weapon.m_smeltAttrs.find_pair_by_index(nIndex);
        int iPSkillType = 0;
        if (!TryGetPSkillType(kvp.m_key, out iPSkillType))
        {
            return 0;
        }

        if (!CanAttrAddByPassive(nAttrType, (EPassiveSkill)iPSkillType))
        {
            return 0;
        }

        // Above 10000 the value counts in ten-thousandths of the weapon's base plus enhance stat:
        // with base 200, enhance 50 and value 1500, the result is 250 * 1500 / 10000 = 37 after
        // integer division. Otherwise the value is added flat.
        if (iPSkillType > 10000)
        {
            int nWeaponBaseAttr = weapon.GetBaseAttr(nAttrType - 1) + GetEnhanceSingleAttr(weapon.GetWeaponType(), nAttrType, weapon.GetEnhanceLev());
            nAddAttr += (nWeaponBaseAttr * kvp.m_value / 10000);
        }
        else
        {
            nAddAttr += kvp.m_value;
        }

        return nAddAttr;
    }

    /// <summary>
    /// Reads the enhance row for the level, picks the column array by weapon type and indexes it by
    /// stat id minus 1. An unknown level, stat or weapon type gives 0.
    /// </summary>
    public int GetEnhanceSingleAttr(int iWeaponType, int eAttrType, int iEnhanceLev)
    {
        CSVMagicWeaponEnhance.Item enhanceCsv = CSVMagicWeaponEnhance.Instance().GetItem(iEnhanceLev);
        if (enhanceCsv == null)
        {
            return 0;
        }
        if (eAttrType < (int)SYSData.EDataType.PowerType || eAttrType > 4)
        {
            return 0;
        }
        int iAddValue = 0;
        switch (iWeaponType)
        {
            case (int)SYSData.EWeaponType.Common:
                iAddValue = enhanceCsv.arrCommon[eAttrType - 1];
                break;
            case (int)SYSData.EWeaponType.Knife:
                iAddValue = enhanceCsv.arrKnife[eAttrType - 1];
                break;
            case (int)SYSData.EWeaponType.Sword:
                iAddValue = enhanceCsv.arrSword[eAttrType - 1];
                break;
            case (int)SYSData.EWeaponType.Pike:
                iAddValue = enhanceCsv.arrSpear[eAttrType - 1];
                break;
            case (int)SYSData.EWeaponType.Bow:
                iAddValue = enhanceCsv.arrBow[eAttrType - 1];
                break;
            case (int)SYSData.EWeaponType.Fan:
                iAddValue = enhanceCsv.arrFdFan[eAttrType - 1];
                break;
            default:
                break;
        }

        return iAddValue;
    }

    /// <summary>
    /// True only when the lookup succeeds and the level reached by curExp is still below the
    /// weapon's cap for that attribute.
    /// </summary>
    public bool CanLevelUp(CSVMagicWeapon.Item weaponCsv, int attrType, int curExp)
    {
        int attrLev;
        int attrMaxLev;
        CSVPassiveSkill.Item attrCsv;

        return GetAttrInfo(weaponCsv, attrType, curExp, out attrLev, out attrMaxLev, out attrCsv)
                && attrLev < attrMaxLev;
    }

    /// <summary>
    /// Finds the attribute's level for the given exp. Level 1 of the type decides whether it is
    /// passive, which picks both the max level column and the exp column. The walk goes up from
    /// level 1 while curExp reaches each threshold: with thresholds of 0, 100 and 300 and exp 250
    /// the result is 2. The level starts at 1 even if the first threshold is not reached, and the
    /// walk stops at the first missing level row or at the cap.
    /// </summary>
    public bool GetAttrInfo(CSVMagicWeapon.Item weaponCsv, int attrType, int curExp, out int attrLev, out int attrMaxLev, out CSVPassiveSkill.Item attrCsv)
    {
        attrLev = 0;
        attrMaxLev = 0;
        attrCsv = null;

        if (weaponCsv == null)
        {
            return false;
        }

        if (attrType == MagicWeapon.MW_INVALID_ATTR_TYPE)
        {
            return false;
        }

        attrCsv = Singleton<SYSMagicWeapon>.Instance().GetSkill(attrType, 1);
        if (attrCsv == null)
        {
            return false;
        }

        attrMaxLev = attrCsv.nPassive != 0 ? weaponCsv.nPassiveMaxLev : weaponCsv.nAttrMaxLev;
        attrLev = 1;
        for (int i = 1; i < 100; i++)
        {
            CSVMagicWeaponLevel.Item levCsv = CSVMagicWeaponLevel.Instance().GetItem(i);
            if (levCsv == null)
            {
                break;
            }

            int expLevel = attrCsv.nPassive != 0 ? levCsv.nPassiveSkillExp : levCsv.nAttrExp;
            if (curExp < expLevel)
            {
                break;
            }
            attrLev = i;
            if (i >= attrMaxLev)
            {
                attrLev = attrMaxLev;
                break;
            }
        }

        return true;
    }

    /// <summary>
    /// Kungfu weapons only report a level for their first slot, taken straight from the card's
    /// passive skill row; the other slots stay 0.
    /// </summary>
    public bool GetKungfuWeaponAttrLev(int iCsvID, out int[] lev)
    {
        lev = null;
        CSVKungfuWeaponCard.Item csv = CSVKungfuWeaponCard.Instance().GetItem(iCsvID);
        if (csv == null)
        {
            return false;
        }

        lev = new int[MagicWeapon.MW_ATTR_MAX];
        CSVPassiveSkill.Item passiveSkill = CSVPassiveSkill.Instance().GetItem(csv.iPassive);
        lev[0] = passiveSkill.nLevel;
        return true;
    }

    /// <summary>
    /// Same level walk as GetAttrInfo, but for every slot and starting at 0, so exp below the first
    /// threshold gives level 0. Both input arrays must hold at least MW_ATTR_MAX entries.
    /// </summary>
    public bool CalcWeaponAttrLev(int iCsvID, int[] arrAttrTypes, int[] attrExps, out int[] lev)
    {
        lev = null;
        if (attrExps == null || arrAttrTypes == null)
        {
            return false;
        }

        CSVMagicWeapon.Item csv = CSVMagicWeapon.Instance().GetItem(iCsvID);
        if (csv == null)
        {
            return false;
        }

        lev = new int[MagicWeapon.MW_ATTR_MAX];

        for (int i = 0; i < MagicWeapon.MW_ATTR_MAX; i++)
        {
            int attrType = arrAttrTypes[i];
            lev[i] = 0;

            // The first empty slot or unknown type ends the loop, so the slots after it keep level
            // 0.
            if (attrType == MagicWeapon.MW_INVALID_ATTR_TYPE)
            {
                break;
            }

            CSVPassiveSkill.Item skillCsv = Singleton<SYSMagicWeapon>.Instance().GetSkill(attrType, 1);
            if (skillCsv == null)
            {
                break;
            }

            int iMaxLev = skillCsv.nPassive != 0 ? csv.nPassiveMaxLev : csv.nAttrMaxLev;
            if (skillCsv.nPassive != 0)
            {
                iMaxLev = csv.nPassiveMaxLev;
            }

            for (int j = 1; j < 100; j++)
            {
                CSVMagicWeaponLevel.Item levCsv = CSVMagicWeaponLevel.Instance().GetItem(j);
                if (levCsv == null)
                {
                    break;
                }

                int iExpLev = skillCsv.nPassive != 0 ? levCsv.nPassiveSkillExp : levCsv.nAttrExp;
                if (attrExps[i] < iExpLev)
                {
                    break;
                }
                lev[i] = j;
                if (j >= iMaxLev)
                {
                    lev[i] = iMaxLev;
                    break;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Kungfu weapons take levels from their card; all others take them from their stored ultra
    /// types and exps.
    /// </summary>
    public bool CalcWeaponAttrLev(MagicWeapon weapon, out int[] lev)
    {
        lev = null;

        if (weapon == null)
        {
            return false;
        }
        if (weapon.GetKungfu())
        {
            return GetKungfuWeaponAttrLev(weapon.CsvID, out lev);
        }
        return CalcWeaponAttrLev(weapon.CsvID, weapon.m_arrUltraAttrs, weapon.m_arrUltraExps, out lev);
    }

    /// <summary>
    /// Previews adding addExp to one attribute by running the array overload before and after on a
    /// one-slot array. With level thresholds 0, 100, 300 and 600, attrExp 50 and addExp 300, the
    /// level goes from 1 to 3: addLev 2, leftExp 350 - 300 = 50, nextLevExp 600. Returns false when
    /// the new level has no next level row or skill row.
    /// </summary>
    public bool CalcWeaponAttrLev(MagicWeapon weapon, int attrType, int attrExp, int addExp, out int addLev, out int leftExp, out int nextLevExp)
    {
        addLev = 0;
        leftExp = 0;
        nextLevExp = 0;

        CSVMagicWeapon.Item csv = CSVMagicWeapon.Instance().GetItem(weapon.CsvID);
        if (csv == null)
        {
            // A missing weapon row returns true with all outputs at 0.
            return true;
        }

        int[] arrType = new int[MagicWeapon.MW_ATTR_MAX];
        int[] arrExp = new int[MagicWeapon.MW_ATTR_MAX];
        arrType[0] = attrType;
        arrExp[0] = attrExp;

        int[] lev1;
        if (CalcWeaponAttrLev(weapon.CsvID, arrType, arrExp, out lev1))
        {
            arrExp[0] += addExp;

            int[] lev2;
            if (CalcWeaponAttrLev(weapon.CsvID, arrType, arrExp, out lev2))
            {
                CSVMagicWeaponLevel.Item levCsv = CSVMagicWeaponLevel.Instance().GetItem(lev2[0]);
                CSVMagicWeaponLevel.Item nextLevCsv = CSVMagicWeaponLevel.Instance().GetItem(lev2[0] + 1);
                CSVPassiveSkill.Item item = Singleton<SYSMagicWeapon>.Instance().GetSkill(attrType, lev2[0] + 1);
                if (levCsv != null && item != null && nextLevCsv != null)
                {
                    addLev = lev2[0] - lev1[0];
                    leftExp = addExp + attrExp - (item.nPassive != 0 ? levCsv.nPassiveSkillExp : levCsv.nAttrExp);
                    nextLevExp = item.nPassive != 0 ? nextLevCsv.nPassiveSkillExp : nextLevCsv.nAttrExp;

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Only sends the request and always returns true; the troop data changes only through the
    /// server's reply.
    /// </summary>
    public bool EquipWeapon(int iTroopPos, int iWeaponID)
    {
        GameEvent kEvent = generateEvent();
        kEvent.intparam.Add(iTroopPos);
        kEvent.intparam.Add(iWeaponID);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_TROOPS_MWEAPON_EUIP);
        return true;
    }

    /// <summary>
    /// Uses the same protocol as EquipWeapon with only the slot index in the payload.
    /// </summary>
    public bool DequipWeapon(int iTroopPos)
    {
        GameEvent kEvent = generateEvent();
        kEvent.intparam.Add(iTroopPos);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_TROOPS_MWEAPON_EUIP);
        return true;
    }

    /// <summary>
    /// A weapon of type 0 fits any card; other types must appear in the card's type list. Unknown
    /// guids and missing rows return false.
    /// </summary>
    public bool CanCardEquipWeapon(int[] arrTypes, int iWeaponID)
    {
        if (arrTypes == null)
        {
            return false;
        }
        MagicWeapon magicWeapon;
        if (!m_kWeaponMap.TryGetValue(iWeaponID, out magicWeapon))
        {
            return false;
        }
        CSVMagicWeapon.Item csv = CSVMagicWeapon.Instance().GetItem(magicWeapon.CsvID);
        if (csv == null)
        {
            return false;
        }

        if (csv.nType == 0)
        {
            return true;
        }

        for (int i = 0; i < arrTypes.Length; i++)
        {
            if (csv.nType == arrTypes[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Merges the weapons in the message into the map, replacing entries that share a guid.
    /// </summary>
    void OnAddWeapon(int iMsgType, MemoryStream kStream)
    {
        sanguoprotocol.SCDataMagicWeapons kResp = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCDataMagicWeapons)) as sanguoprotocol.SCDataMagicWeapons;

        AddWeapon(kResp);
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
    }

    void OnSyncWeapon(int iMsgType, MemoryStream kStream)
    {
        sanguoprotocol.SCDataMagicWeapons kResp = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCDataMagicWeapons)) as sanguoprotocol.SCDataMagicWeapons;

        // A sync is a full snapshot, so the map is emptied first and weapons missing from the
        // message are dropped.
        m_kWeaponMap.Clear();
        AddWeapon(kResp);
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
    }

    /// <summary>
    /// A null weapon list leaves the map as it was.
    /// </summary>
    void AddWeapon(sanguoprotocol.SCDataMagicWeapons weapons)
    {
        if (weapons.weapons == null)
        {
            return;
        }

        for (int i = 0; i < weapons.weapons.Count; i++)
        {
            OneMagicWeapon proto = weapons.weapons[i];
            MagicWeapon weapon = ParseWeapon(proto);

            // Removing first lets Add take the new object without throwing on a duplicate guid.
            if (m_kWeaponMap.ContainsKey(weapon.Guid))
            {
                m_kWeaponMap.Remove(weapon.Guid);
            }
            m_kWeaponMap.Add(weapon.Guid, weapon);
        }
    }

    /// <summary>
    /// Converts a protocol weapon into a MagicWeapon. A guid of 0 is passed as a constructor flag.
    /// The attribute lists are copied into the weapon's fixed arrays by index, so a list longer
    /// than its array throws.
    /// </summary>
    public MagicWeapon ParseWeapon(OneMagicWeapon protocol)
    {
        if (protocol == null)
        {
            return null;
        }

        MagicWeapon weapon = new MagicWeapon(protocol.guid, protocol.csvID, protocol.formulaID, protocol.locked, protocol.guid == 0, false);
        for (int i = 0; i < protocol.baseAttrs.Count; i++)
        {
            weapon.m_arrBaseAttrs[i] = protocol.baseAttrs[i];
        }
        for (int i = 0; i < protocol.ultraAttrs.Count; i++)
        {
            weapon.m_arrUltraAttrs[i] = protocol.ultraAttrs[i];
        }
        for (int i = 0; i < protocol.ultraExps.Count; i++)
        {
            weapon.m_arrUltraExps[i] = protocol.ultraExps[i];
        }
        weapon.SetEnhanceLev(protocol.enhanceLev);
        weapon.m_smeltAttrs = stValueGroup.parse_vg_from_msg(protocol.smeltAttrs);
        return weapon;
    }

    /// <summary>
    /// Builds the protocol form of a weapon from its guid, ids, attribute arrays, enhance level and
    /// smelt group.
    /// </summary>
    public OneMagicWeapon FillWeaponProto(MagicWeapon w)
    {
        if (w == null)
        {
            return null;
        }
        OneMagicWeapon proto = new OneMagicWeapon();
        proto.guid = w.Guid;
        proto.csvID = w.CsvID;
        proto.formulaID = w.FormulaID;
        proto.baseAttrs = new List<int>();
        proto.ultraAttrs = new List<int>();
        proto.ultraExps = new List<int>();
        proto.smeltAttrs = new ValueGroup();
        for (int i = 0; i < w.m_arrUltraAttrs.Length; i++)
        {
            proto.baseAttrs.Add(w.m_arrBaseAttrs[i]);
        }
        for (int i = 0; i < w.m_arrUltraAttrs.Length; i++)
        {
            proto.ultraAttrs.Add(w.m_arrUltraAttrs[i]);
        }
        for (int i = 0; i < w.m_arrUltraExps.Length; i++)
        {
            proto.ultraExps.Add(w.m_arrUltraExps[i]);
        }
        proto.enhanceLev = w.GetEnhanceLev();
        proto.smeltAttrs = stValueGroup.fill_msg_from_vg(w.m_smeltAttrs);
        return proto;
    }

    /// <summary>
    /// Looks at the first five troop slots for the commander card and returns its weapon guid, or 0
    /// when the card leads none of them.
    /// </summary>
    public int GetCardEquipedWeapon(int iCardID)
    {
        for (int i = 0; i < 5; i++)
        {
            SCDataTroops dataTroops = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
            int cardId = dataTroops.troops[i].commandercardguid;
            if (cardId == iCardID)
            {
                return dataTroops.troops[i].magicweaponguid;
            }
        }

        return 0;
    }

    /// <summary>
    /// Only raises the dirty flag and reads nothing from the message.
    /// </summary>
    void OnUpgrade(int iMsgType, MemoryStream kStream)
    {
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
    }

    /// <summary>
    /// intparam lists the guids that were decomposed; Dictionary.Remove ignores guids not in the
    /// map.
    /// </summary>
    private void OnDecompose(int iMsgType, MemoryStream kStream)
    {
        GameEvent kResp = parseResp(kStream);
        for (int i = 0; i < kResp.intparam.Count; i++)
        {
            m_kWeaponMap.Remove(kResp.intparam[i]);
        }
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
    }

    /// <summary>
    /// Payload is weapon guid, new formula id and new CSV id; a CSV id of 0 keeps the current one.
    /// </summary>
    private void OnRecast(int iMsgType, MemoryStream kStream)
    {

        GameEvent kResp = parseResp(kStream);
        if (kResp.intparam.Count < 3)
        {
            return;
        }

        int iWeaponID = kResp.intparam[0];
        int iFormulaID = kResp.intparam[1];
        int iCSVID = kResp.intparam[2];

        MagicWeapon w;
        if (!m_kWeaponMap.TryGetValue(iWeaponID, out w))
        {
            return;
        }
        w.FormulaID = iFormulaID;
        if (iCSVID != 0)
        {
            w.CsvID = iCSVID;
        }

        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
    }

    /// <summary>
    /// Payload is weapon guid, type and new enhance level; only the level is stored.
    /// </summary>
    private void OnEnhance(int iMsgType, MemoryStream kStream)
    {
        GameEvent kResp = parseResp(kStream);
        if (kResp.intparam.Count < 3)
        {
            return;
        }

        int iWeaponID = kResp.intparam[0];
        int nType = kResp.intparam[1];
        int nLevel = kResp.intparam[2];

        MagicWeapon w;
        if (!m_kWeaponMap.TryGetValue(iWeaponID, out w))
        {
            return;
        }

        w.SetEnhanceLev(nLevel);

        // A weapon that is still unlocked after enhancing gets a lock request sent at once; its
        // state changes when OnRecLockWeapon handles the reply.
        if (!w.GetLockState())
        {
            OnReqLockWeapon(w.Guid);
        }

        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
    }

    /// <summary>
    /// Exchanges enhance levels between two weapons. If the left weapon is not in the map nothing
    /// changes and the dirty flag is not raised; if only the right one is missing, the left keeps
    /// its new level.
    /// </summary>
    private void OnSmriti(int iMsgType, MemoryStream kStream)
    {
        GameEvent kResp = parseResp(kStream);
        if (kResp.intparam.Count < 4)
        {
            return;
        }

        int iLWeaponID = kResp.intparam[0];           //左
        int iRWeaponID = kResp.intparam[1];           //右
        // The left level is read from index 3 and the right from index 2.
        int nLLevel = kResp.intparam[3];
        int nRLevel = kResp.intparam[2];

        MagicWeapon w;
        if (!m_kWeaponMap.TryGetValue(iLWeaponID, out w))
        {
            return;
        }

        w.SetEnhanceLev(nLLevel);

        if (!m_kWeaponMap.TryGetValue(iRWeaponID, out w))
        {
            return;
        }

        w.SetEnhanceLev(nRLevel);

        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
    }

    /// <summary>
    /// Shows the success notice when the second value is 1; the payload must hold at least two
    /// entries.
    /// </summary>
    void OnResetSmelt(int iMsgType, MemoryStream kStream)
    {
        GameEvent kResp = parseResp(kStream);
        if (kResp.intparam[1] == 1)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Weapon_Smelt_Reset + ConstString.UI_Weapon_Notice_Success);
        }
    }

    /// <summary>
    /// Sends every guid in the list in one request; OnDecompose removes them once the server
    /// confirms.
    /// </summary>
    public void Decompose(List<int> kDecList)
    {
        GameEvent kEvent = generateEvent();
        kEvent.intparam.AddRange(kDecList);

        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_MWEAPON_DECOMPOSE);
    }

    public void Recast(int iTarWeaponID, int iFormulaID)
    {
        GameEvent kEvent = generateEvent();
        kEvent.intparam.Add(iTarWeaponID);
        kEvent.intparam.Add(iFormulaID);

        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_MWEAPON_RECAST);
    }

    /// <summary>
    /// A guid of 0 is ignored here, as in Enhance, Smelt and ResetSmelt.
    /// </summary>
    public void Upgrade(int iTarWeaponID, int nIndex)
    {
        if (iTarWeaponID == 0)
        {
            return;
        }

        GameEvent kEvent = generateEvent();
        kEvent.intparam.Add(iTarWeaponID);
        kEvent.intparam.Add(nIndex);

        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_MWEAPON_UPGRADE);
    }

    public void Enhance(int iTarWeaponID, int nType)
    {
        if (iTarWeaponID == 0)
        {
            return;
        }

        GameEvent kEvent = generateEvent();
        kEvent.intparam.Add(iTarWeaponID);
        kEvent.intparam.Add(nType);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_MWEAPON_ENHANCE);
    }

    public void Smelt(int iTarWeaponID, int nIndex)
    {
        if (iTarWeaponID == 0)
        {
            return;
        }

        GameEvent kEvent = generateEvent();
        kEvent.intparam.Add(iTarWeaponID);
        kEvent.intparam.Add(nIndex);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_MWEAPON_SMELT);
    }

    public void ResetSmelt(int iTarWeaponID, int nType)
    {
        if (iTarWeaponID == 0)
        {
            return;
        }

        GameEvent kEvent = generateEvent();
        kEvent.intparam.Add(iTarWeaponID);
        kEvent.intparam.Add(nType);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_MWEAPON_RESET_SMELT);
    }

    /// <summary>
    /// Returns an empty string as soon as one passive slot is below its max level, meaning the
    /// weapon can still gain exp. Returns UI_Weapon_Error02 when any lookup fails, and
    /// UI_Weapon_Cannot_Upgrade when every slot is at its cap or the weapon has no passive skills.
    /// </summary>
    public string IsExpFull(int nGuid)
    {
        MagicWeapon w = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(nGuid);
        if (w == null)
        {
            return ConstString.UI_Weapon_Error02;
        }

        CSVMagicWeapon.Item wCSV = CSVMagicWeapon.Instance().GetItem(w.CsvID);
        if (wCSV == null)
        {
            return ConstString.UI_Weapon_Error02;
        }

        int[] arrLevs;
        if (!Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(w, out arrLevs))
        {
            return ConstString.UI_Weapon_Error02;
        }

        int iPSkillCount = w.GetPassiveSkillCount();
        for (int i = 0; i < iPSkillCount; i++)
        {
            CSVPassiveSkill.Item itemCSV = Singleton<SYSMagicWeapon>.Instance().GetSkill(w.GetUltraAttr(i), arrLevs[i]);
            if (itemCSV == null)
            {
                return ConstString.UI_Weapon_Error02;
            }

            int iMaxLev = itemCSV.nPassive != 0 ? wCSV.nPassiveMaxLev : wCSV.nAttrMaxLev;
            int iLev = arrLevs[i];

            if (iLev < iMaxLev)
            {
                return string.Empty;
            }
        }

        return ConstString.UI_Weapon_Cannot_Upgrade;
    }

    /// <summary>
    /// Unknown types give an empty string.
    /// </summary>
    public string GetWeaponTypeName(int nType)
    {
        string name = string.Empty;
        switch (nType)
        {
            case (int)SYSData.EWeaponType.Common:
                name = ConstString.All;
                break;
            case (int)SYSData.EWeaponType.Knife:
                name = ConstString.WeaponType_1;
                break;
            case (int)SYSData.EWeaponType.Sword:
                name = ConstString.WeaponType_2;
                break;
            case (int)SYSData.EWeaponType.Pike:
                name = ConstString.WeaponType_3;
                break;
            case (int)SYSData.EWeaponType.Bow:
                name = ConstString.WeaponType_4;
                break;
            case (int)SYSData.EWeaponType.Fan:
                name = ConstString.WeaponType_5;
                break;

            default:
                break;
        }
        return name;
    }

    public string GetWeaponQualityName(int nType)
    {
        string name = string.Empty;
        switch (nType)
        {
            case (int)SYSData.EWeaponQuality.EWQ_white:
                name = ConstString.FilterQualityWhite;
                break;
            case (int)SYSData.EWeaponQuality.EWQ_green:
                name = ConstString.FilterQualityBlack;
                break;
            case (int)SYSData.EWeaponQuality.EWQ_blue:
                name = ConstString.FilterQualitySliver;
                break;
            case (int)SYSData.EWeaponQuality.EWQ_purple:
                name = ConstString.FilterQualityGold;
                break;
            case (int)SYSData.EWeaponQuality.EWQ_gold:
                name = ConstString.CardBrowse_QualityDiamond;
                break;
            default:
                break;
        }
        return name;
    }

    /// <summary>
    /// An unknown quality gives just the folder path with no texture name.
    /// </summary>
    public string GetQualityIcon(int nQuality)
    {
        string imgName = "UI/Weapon/";
        switch (nQuality)
        {
            case (int)SYSData.EQualityType.EQT_White:
                imgName += "WhiteFrame_Tex";
                break;
            case (int)SYSData.EQualityType.EQT_Green:
                imgName += "BlackFrame_Tex";
                break;
            case (int)SYSData.EQualityType.EQT_Blue:
                imgName += "SilverFrame_Tex";
                break;
            case (int)SYSData.EQualityType.EQT_Purple:
                imgName += "GoldenFrame_Tex";
                break;
            case (int)SYSData.EQualityType.EQT_Gold:
                imgName += "DiamondFrame_Tex";
                break;
            default:
                break;
        }
        return imgName;
    }

    /// <summary>
    /// Unknown types fall back to the All texture, unlike GetWeaponTypeName, which gives an empty
    /// string.
    /// </summary>
    public string GetTypeIcon(int nType)
    {
        string imgName = "UI/Weapon/";
        switch (nType)
        {
            case (int)SYSData.EWeaponType.Common:
                imgName += "All_Tex";
                break;
            case (int)SYSData.EWeaponType.Knife:
                imgName += "Knife_Tex";
                break;
            case (int)SYSData.EWeaponType.Sword:
                imgName += "Sword_Tex";
                break;
            case (int)SYSData.EWeaponType.Pike:
                imgName += "Pike_Tex";
                break;
            case (int)SYSData.EWeaponType.Bow:
                imgName += "Bow_Tex";
                break;
            case (int)SYSData.EWeaponType.Fan:
                imgName += "Fan_Tex";
                break;
            default:
                imgName += "All_Tex";
                break;
        }
        return imgName;
    }

    /// <summary>
    /// Reads the max of each base stat from strBaseAttr: parts split on '|' give the three stats in
    /// order, and a part split on '-' gives its second number, or its only number when there is no
    /// dash. For example "10-20|5|3-8" gives 20, 5 and 8. Rows with fewer parts than MW_ATTR_MAX
    /// leave all three at 0; a non-numeric part makes int.Parse throw.
    /// </summary>
    public void GetBaseAttrMax(int iWeaponCsvID, out int iWuliMax, out int iZhiliMax, out int iBingliMax)
    {
        iWuliMax = 0;
        iZhiliMax = 0;
        iBingliMax = 0;
        CSVMagicWeaponAttr.Item csv = CSVMagicWeaponAttr.Instance().GetItem(iWeaponCsvID);
        if (csv == null)
        {
            return;
        }

        string[] arrAttrs = csv.strBaseAttr.Split('|');
        if (arrAttrs.Length < MagicWeapon.MW_ATTR_MAX)
        {
            return;
        }

        int[] arrAttrMax = new int[3];
        for (int i = 0; i < MagicWeapon.MW_ATTR_MAX; i++)
        {
            string[] arrStrs = arrAttrs[i].Split('-');
            if (arrStrs.Length == 1)
            {
                arrAttrMax[i] = int.Parse(arrStrs[0]);
            }
            else if (arrStrs.Length >= 2)
            {
                arrAttrMax[i] = int.Parse(arrStrs[1]);
            }
        }

        iWuliMax = arrAttrMax[0];
        iZhiliMax = arrAttrMax[1];
        iBingliMax = arrAttrMax[2];
    }

    /// <summary>
    /// Returns three strings for a tooltip: name with type, the three base stats, and one line per
    /// passive skill with its level. Bracketed hex codes start coloured text and [-] ends it. A
    /// failed level calculation or skill lookup returns null and drops the parts already built.
    /// </summary>
    public List<string> GetWeaponTipDesc(MagicWeapon kweapon)
    {
        List<string> kstrInfo = new List<string>();
        string strName = "[FFCC33]" + string.Format(ConstString.UI_NameWithKuang, kweapon.GetName()) + "[-]   \n" + ConstString.UI_Weapon_Type + "  " + Singleton<SYSMagicWeapon>.Instance().GetWeaponTypeName(kweapon.GetWeaponType());
        kstrInfo.Add(strName);


        string strBaseAttr = string.Empty;
        strBaseAttr += "[FFCC33]" + ConstString.Force + ": [-]" + kweapon.GetBaseAttr(0) + "\n";
        strBaseAttr += "[FFCC33]" + ConstString.Intelligence + ": [-]" + kweapon.GetBaseAttr(1) + "\n";
        strBaseAttr += "[FFCC33]" + ConstString.Strength + ": [-]" + kweapon.GetBaseAttr(2);
        kstrInfo.Add(strBaseAttr);

        int[] arrLevs;
        if (!Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(kweapon, out arrLevs))
        {
            return null;
        }

        string strPassive = string.Empty;
        for (int i = 0; i < kweapon.GetPassiveSkillCount(); i++)
        {
            CSVPassiveSkill.Item itemCSV = Singleton<SYSMagicWeapon>.Instance().GetSkill(kweapon.GetUltraAttr(i), arrLevs[i]);
            if (itemCSV == null)
            {
                return null;
            }

            string strName1 = itemCSV.strName;
            int iLev1 = arrLevs[i];

            strPassive += "[FFCC33]" + strName1 + "  [-]" + "Lv. " + iLev1 + "\n";
        }

        kstrInfo.Add(strPassive);

        return kstrInfo;
    }

    /// <summary>
    /// Each passive type below 1000 has its own exp resource keyed by the type; all types of 1000
    /// or above share the resource keyed 1000.
    /// </summary>
    public int GetPSkillExpByType(int nType)
    {
        int nValue;
        if (nType < 1000)
        {
            nValue = Singleton<SYSInfoSystem>.Instance().GetResourceNum(ERewardType.RG_PSKILL_EXP, nType);
        }
        else
        {
            nValue = Singleton<SYSInfoSystem>.Instance().GetResourceNum(ERewardType.RG_PSKILL_EXP, 1000);
        }

        return nValue;
    }

    /// <summary>
    /// Swaps the two weapons' enhance levels, but only when the left one's level is not below the
    /// right one's; otherwise both outputs are 0. Left at 8 and right at 3 gives nLLevel 3 and
    /// nRLevel 8.
    /// </summary>
    public void MagicWeaponSmriti(MagicWeapon kWeaponR, MagicWeapon kWeaponL, out int nLLevel, out int nRLevel)
    {
        int nLLevelFirst = kWeaponL.GetEnhanceLev();
        int nRLevelFisrt = kWeaponR.GetEnhanceLev();

        if (nLLevelFirst < nRLevelFisrt)
        {
            nRLevel = 0; nLLevel = 0;
            return;
        }

        nLLevel = nRLevelFisrt; nRLevel = nLLevelFirst;
        return;
    }

    /// <summary>
    /// The table's diamond cost for the level is returned unchanged as nOriginalDiamondNeed, and
    /// SYSCardSystem splits it into the smriti and diamond amounts.
    /// </summary>
    public void GetWeaponSmritiCost(int nLevel, out int nSmriti, out int nDiamond, out int nOriginalDiamondNeed)
    {
        CSVSmriti.Item kCSV = CSVSmriti.Instance().GetItem(nLevel);
        if (kCSV == null)
        {
            nSmriti = 0; nDiamond = 0; nOriginalDiamondNeed = 0; return;
        }

        nOriginalDiamondNeed = kCSV.nWeaponNeedDiamond;

        SYSCardSystem.Instance().GetSmritiReelDiamond(kCSV.nWeaponNeedDiamond, out nSmriti, out nDiamond);
        return;
    }

    /// <summary>
    /// Sends left then right guid, the order OnSmriti reads back, and calls DisableScreenWaitForMsg
    /// with the reply's protocol id.
    /// </summary>
    public void OnReqSmritiWeapon(int nLWeaponGuid, int nRWeaponGuid)
    {
        sanguoprotocol.GameEvent evt = new sanguoprotocol.GameEvent();
        evt.intparam = new List<int>();
        evt.intparam.Add(nLWeaponGuid);
        evt.intparam.Add(nRWeaponGuid);

        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CS_MWEAPON_SMRITI);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_MWEAPON_SMRITI);
    }

    //取得战力
    public int GetWeaponSkillZhanli(MagicWeapon kweapon)
    {
        // Adds the nAddZhanli of the skill at its current level for the first three slots; slots
        // whose skill row is missing add nothing, and a failed level calculation gives 0.
        int nTotalZhanli = 0;

        int[] arrLevs;
        if (Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(kweapon, out arrLevs))
        {
            for (int i = 0; i < 3; i++)
            {
                CSVPassiveSkill.Item item = Singleton<SYSMagicWeapon>.Instance().GetSkill(kweapon.GetUltraAttr(i), arrLevs[i]);
                if (item != null)
                {
                    nTotalZhanli += item.nAddZhanli;
                }
            }
        }

        return nTotalZhanli;
    }

    /// <summary>
    /// Power of one smelt entry. A factor of 0 means the entry is valued by its stat bonus: twice
    /// the sum of what it adds to the three stats. Otherwise the entry's value is scaled by the
    /// factor and rounded, so value 1500 with factor 0.1 gives 150.
    /// </summary>
    public int GetSmeltCitiaoZhanli(MagicWeapon kweapon, int citiaoIndex)
    {
        stValuePair sv = kweapon.m_smeltAttrs.find_pair_by_index(citiaoIndex);
        if (sv == null)
        {
            Debug.LogError("Should not go here!");
            return 0;
        }

        int iPSkillId = sv.m_key;
        int nValue = sv.m_value;

        CSVMagicWeaponSmeltAttr.Item itemCSV = CSVMagicWeaponSmeltAttr.Instance().GetItem(iPSkillId);

        float fFactor = itemCSV.fZhanliFactor;

        if (fFactor == 0)
        {
            return 2 * (GetAddAttrsBySinglePassiveSkill(kweapon, (int)SYSData.EDataType.PowerType, citiaoIndex)
                + GetAddAttrsBySinglePassiveSkill(kweapon, (int)SYSData.EDataType.IntelType, citiaoIndex)
                + GetAddAttrsBySinglePassiveSkill(kweapon, (int)SYSData.EDataType.StrengType, citiaoIndex));
        }

        int nZhanli = Mathf.RoundToInt(nValue * fFactor);
        return nZhanli;
    }

    /// <summary>
    /// Sums only the entries with a positive factor; entries with factor 0 count through their stat
    /// bonus inside GetWeaponZhanli.
    /// </summary>
    public int GetSmeltTexiaoZhanli(MagicWeapon kweapon)
    {
        if (kweapon == null)
        {
            return 0;
        }

        int Zhanli = 0;
        for (int i = 0; i < kweapon.m_smeltAttrs.count(); i++)
        {
            stValuePair sv = kweapon.m_smeltAttrs.find_pair_by_index(i);
            int iPSkillId = sv.m_key;
            int nValue = sv.m_value;
            CSVMagicWeaponSmeltAttr.Item itemCSV = CSVMagicWeaponSmeltAttr.Instance().GetItem(iPSkillId);

            float fFactor = itemCSV.fZhanliFactor;
            if (fFactor > 0)
            {
                Zhanli += Mathf.RoundToInt(nValue * fFactor);
            }
        }

        return Zhanli;
    }

    /// <summary>
    /// Total power of a passive type up to a level: the nAddZhanli of every row of that type from
    /// level 1 through nLevel, skipping ids above 900000.
    /// </summary>
    public int GetPassiveTotalZhanli(int nType, int nLevel)
    {
        int nZhanli = 0;
        foreach (var item in CSVPassiveSkill.Instance().m_kItems.Values)
        {
            if (item.id > 900000)
            {
                continue;
            }
            if (item.nType == nType && item.nLevel <= nLevel)
            {
                nZhanli += item.nAddZhanli;
            }
        }

        return nZhanli;
    }

    /// <summary>
    /// Power of a weapon as held by the troop at nPos. For each of the three stats it adds base,
    /// formula bonus for the troop's chief card, enhance bonus and smelt bonus, doubles the sum,
    /// then adds skill power and smelt power. Base 100, 80 and 60 with bonus 10 and enhance 5 gives
    /// (115 + 95 + 75) * 2 = 570, and with skill 120 and smelt 30 the total is 720.
    /// </summary>
    public float GetWeaponZhanli(int nPos, MagicWeapon kWeapon)
    {
        float nZhanli = 0.0f;

        if (kWeapon == null)
        {
            return nZhanli;
        }

        //武器战力 取得武将基础属性

        int iCardCsvId = 0;
        int nChiefGuid = SYSBuduiSystem.GetChiefGUID(nPos);
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nChiefGuid);

        //取得经验武器强化出来的属性！
        float fAddBaseattr = 0;
        int nNone1 = 0;
        int nNone2 = 0;
        // With no chief card the card id is 0 and the bonus stays 0; the returned passive type and
        // level are not needed here.
        GetAddAttrsWithOutEnhance((card != null ? card.GetCsvId() : 0), kWeapon.FormulaID, out fAddBaseattr, out nNone1, out nNone2);

        //根据强化等级，取得强化强化出来的属性值
        for (int i = 0; i < 3; i++)
        {
            // The same formula bonus is added to each of the three stats and is truncated to int
            // first.
            nZhanli += (kWeapon.GetBaseAttr(i) + (int)fAddBaseattr) + GetEnhanceSingleAttr(kWeapon.GetWeaponType(), i + 1, kWeapon.GetEnhanceLev())
                        + GetAddAttrsByPassiveSkill(kWeapon.Guid, i + 1);
        }

        nZhanli = nZhanli * 2;

        float nSkillZhanli = GetWeaponSkillZhanli(kWeapon);

        int nStrengthenZhanli = GetSmeltTexiaoZhanli(kWeapon);

        nZhanli = nZhanli + nSkillZhanli + nStrengthenZhanli;

        return nZhanli;
    }

    /// <summary>
    /// The first call for a guid computes the power from the weapon's current troop slot and stores
    /// it; later calls return the stored value even if the weapon, troops or enhance level have
    /// changed, until ClearWeaponZhanLiMap runs.
    /// </summary>
    public float GetWeaponZhanLiFromMap(int nGuid)
    {
        float nZhanLi = 0.0f;
        if (m_kWeaponZhanLiMap.TryGetValue(nGuid, out nZhanLi))
        {
            return nZhanLi;
        }

        int nPos = GetMagicWeaponPosition(nGuid);

        nZhanLi = GetWeaponZhanli(nPos, GetMagicWeapon(nGuid));
        m_kWeaponZhanLiMap.Add(nGuid, nZhanLi);

        return nZhanLi;
    }

    public void ClearWeaponZhanLiMap()
    {
        m_kWeaponZhanLiMap.Clear();
    }

    /// <summary>
    /// Lock requests carry only the guid; the reply gives the resulting state.
    /// </summary>
    public void OnReqLockWeapon(int nGuid)
    {
        GameEvent req = new GameEvent();
        req.intparam = new List<int>();
        req.intparam.Add(nGuid);
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_MWEAPON_LOCK);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_MWEAPON_LOCK);
    }

    /// <summary>
    /// Payload is guid then lock state, where 1 means locked; shorter payloads are ignored.
    /// </summary>
    void OnRecLockWeapon(int iMsgType, MemoryStream kStream)
    {
        GameEvent kEvent = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        if (kEvent.intparam == null || kEvent.intparam.Count < 2)
        {
            return;
        }
        int nGuid = kEvent.intparam[0];
        int nLocknum = kEvent.intparam[1];

        MagicWeapon weapon = GetMagicWeapon(nGuid);
        if (weapon != null)
        {
            // The refresh broadcast and notice happen only for weapons present in the map.
            bool bState = nLocknum == 1;
            weapon.SetLockState(bState);
            MessageHelper.Broadcast(MessageName.MN_Refresh_Weapon, false, true);
            if (bState)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_MagicWeapoon01);
            }
            else
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_MagicWeapoon02);
            }
        }
    }

    /// <summary>
    /// Collects the recast materials the player holds, skipping empty slots and counts of 0 or
    /// less, sorted by count. Two pairs with the same key would make Dictionary.Add throw.
    /// </summary>
    public List<KeyValuePair<int, int>> GetSortedMaterialId2Count()
    {
        Dictionary<int, int> resType2Count = new Dictionary<int, int>();

        stValueGroup kUsr = SYSInfoSystem.GetRewResourceGroup((int)ERewardType.RG_MAGIC_WEAPON_RECAST);
        for (int i=0; i<kUsr.count(); i++)
        {
            stValuePair kPair = kUsr.find_pair_by_index(i) ;
            if (null == kPair || kPair.m_value <= 0)
            {
                continue;
            }
            resType2Count.Add(kPair.m_key, kPair.m_value);
        }

        List<KeyValuePair<int, int>> res = new List<KeyValuePair<int, int>>(resType2Count);
        res.Sort(MaterialItemSortedFunc);
        return res;
    }

    /// <summary>
    /// Larger counts come first; equal counts fall back to ascending key, so (5, 3) sorts before
    /// (2, 3).
    /// </summary>
    int MaterialItemSortedFunc(KeyValuePair<int, int> idToCount1, KeyValuePair<int, int> idToCount2)
    {
        if (idToCount1.Value > idToCount2.Value)
        {
            return -1;
        }
        else if (idToCount1.Value < idToCount2.Value)
        {
            return 1;
        }
        else
        {
            return idToCount1.Key - idToCount2.Key;
        }
    }

    /// <summary>
    /// The CSV id is a smelt attribute row. Values for absolute types are shown as plain numbers,
    /// all others in ten-thousandths as a percent with one decimal: 1250 becomes "12.5%". Unknown
    /// ids give an empty string.
    /// </summary>
    public string FormatAttrValue(int csvId, int nValue)
    { 
        string strResult = string.Empty;

        int nType;
        if (!TryGetPSkillType(csvId, out nType))
        { 
            return strResult;
        }

        if (!IsAbsoluteAttr(nType))
        {
            strResult = ((nValue * 100.0f) / 10000.0f).ToString("#0.0") + "%";
        }
        else
        {
            strResult = nValue.ToString();
        }

        return strResult;
    }

    /// <summary>
    /// Only the three stat Max types and MaxHp count as absolute, flat values.
    /// </summary>
    bool IsAbsoluteAttr(int nType)
    {
        bool bRes = false;

        if (nType == (int)EPassiveSkill.ES_WuLiMax ||
            nType == (int)EPassiveSkill.ES_ZhiLiMax ||
   nType == (int)EPassiveSkill.ES_BingLiMax ||
            nType == (int)EPassiveSkill.ES_MaxHp)
        {
            bRes = true;
        }

        return bRes;

    }

    /// <summary>
    /// Card shop and rune level each have their own flag; every other UI type shares the third one.
    /// </summary>
    public void SetDecomposeFlag(int nFlag, FULLSCREENUI eUIType)
    {
        switch (eUIType)
        {
            case FULLSCREENUI.UI_CARD_SHOP:
                m_nCardShopDecomposeFlag = nFlag;
                break;
            case FULLSCREENUI.UI_RuneLevel:
                m_nRuneAutoDecompose = nFlag;
                break;
            default:
                m_nTuituDecomposeFlag = nFlag;
                break;
        }
    }

    public int GetDecomposeFlag(FULLSCREENUI eUIType)
    {
        switch (eUIType)
        {
            case FULLSCREENUI.UI_CARD_SHOP:
                return m_nCardShopDecomposeFlag;
            case FULLSCREENUI.UI_RuneLevel:
                return m_nRuneAutoDecompose;
            default:
                return m_nTuituDecomposeFlag;
        }
    }

    /// <summary>
    /// Maps a smelt attribute row to its passive skill's type; fails with nType 0 when either row
    /// is missing.
    /// </summary>
    public bool TryGetPSkillType(int csvId, out int nType)
    {
        nType = 0;

        CSVMagicWeaponSmeltAttr.Item itemCSV = CSVMagicWeaponSmeltAttr.Instance().GetItem(csvId);
        if (itemCSV == null)
        {
            return false;
        }
        CSVPassiveSkill.Item csvPassiveSkill = CSVPassiveSkill.Instance().GetItem(itemCSV.nPassiveSkill);
        if (csvPassiveSkill == null)
        {
            return false;
        }

        nType = csvPassiveSkill.nType;
        return true;
    }
}
