/*
 * Computes and requests troop upgrades for three troop types, reading the player's current levels
 * from the PlayerData tech record (soldires indexed by the EMiliType value). Lookups chain from
 * troop type to soldier level, to tech slot, to tech level through GetSoldierItem, GetTechItem and
 * GetTechLevelItem. The path builders collect those rows into lists, and the bonus methods and
 * UpdateOssLog sum the lists' Wuli, Zhili and Bingli bonus fields. Upgrade and clean requests are
 * sent to the server, then the screen waits for an SC_SOLDIRES reply. The Kungfu variants use the
 * static level set by SetKungfuTech instead of player data, so that call must come before them.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class TechSystem
{
    private const int Gong_Max_Zhanfa_Count = 2;
    private const int Qiang_Max_Zhanfa_Count = 2;
    private const int Qi_Max_Zhanfa_Count = 4;

    public static int[] MiliSpAtkType = {3, 5, 1};

    public static EMiliType[] ResTarget = new EMiliType[]
    {
        EMiliType.MT_QiBing,
        EMiliType.MT_QiangBing,
        EMiliType.MT_GongBing
    };

    /// <summary>
    /// Last tech dirty flag seen by UpdateOssLog, so the log is only recomputed after the tech data
    /// changes.
    /// </summary>
    private static int m_nTechDirtyFlag = 0;
    /// <summary>
    /// Soldier level used by the Kungfu path builders in place of the player's stored level; stays
    /// 0, giving empty paths, until SetKungfuTech is called.
    /// </summary>
    private static int m_nKungfuTechLevel = 0;

    public static void Init()
    {
        // Routes tech broadcasts to TechBroadcastParse, which must accept exactly the parameter
        // shape checked there.
        Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_Tech, TechBroadcastParse);
    }

    public static void UpdateOssLog()
    {
        // Skips all work when the tech data's dirty flag matches the cached one. The cache is only
        // updated after a successful log, below.
        if (m_nTechDirtyFlag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Tech))
        {
            // Only these three slots are passed to the log; the loop fills one per troop type
            // with its current share of the full bonus, as a percent.
            int[] iAttackBonus = new int[3];
            for (int i = 0; i < 3; i++)
            {
                // The cast assumes troop types 0, 1 and 2 are the EMiliType values whose entries
                // exist in the tech record and config.
                List<CSVSoldier.Item> soldierPath = TechSystem.GetPlayerSoldierUpgradePath((EMiliType)i);
                List<CSVSoldier.Item> fullSoldierPath = TechSystem.GetFullSoldierUpgradePath((EMiliType)i);
                List<CSVTechLevel.Item> techPath = TechSystem.GetPlayerTechUpgradePath((EMiliType)i);
                List<CSVTechLevel.Item> fullTechPath = TechSystem.GetFullTechUpgradePath((EMiliType)i);

                double fCurrentWuli = 0;
                double fCurrentZhili = 0;
                double fCurrentBingli = 0;
                double fTotalWuli = 0;
                double fTotalZhili = 0;
                double fTotalBingli = 0;

                foreach (CSVSoldier.Item soldierItem in soldierPath)
                {
                    fCurrentWuli += soldierItem.fWuliBonus;
                    fCurrentZhili += soldierItem.fZhiliBonus;
                    fCurrentBingli += soldierItem.fBingliBonus;
                }
                foreach (CSVTechLevel.Item techLevelItem in techPath)
                {
                    fCurrentWuli += techLevelItem.fWuliBonus;
                    fCurrentZhili += techLevelItem.fZhiliBonus;
                    fCurrentBingli += techLevelItem.fBingliBonus;
                }

                foreach (CSVSoldier.Item soldierItem in fullSoldierPath)
                {
                    fTotalWuli += soldierItem.fWuliBonus;
                    fTotalZhili += soldierItem.fZhiliBonus;
                    fTotalBingli += soldierItem.fBingliBonus;
                }
                foreach (CSVTechLevel.Item techLevelItem in fullTechPath)
                {
                    fTotalWuli += techLevelItem.fWuliBonus;
                    fTotalZhili += techLevelItem.fZhiliBonus;
                    fTotalBingli += techLevelItem.fBingliBonus;
                }

                // Share of the maximum attainable bonus, with the three abilities pooled and
                // truncated toward zero. For example, a current sum of 0.3 against a full sum of
                // 1.2 gives 25.
                iAttackBonus[i] = (int)((fCurrentWuli + fCurrentZhili + fCurrentBingli) / (fTotalWuli + fTotalZhili + fTotalBingli) * 100);
            }

            OSSLog.Tech.UpgradePercent(iAttackBonus[0], iAttackBonus[1], iAttackBonus[2]);
            // Re-reads the flag rather than reusing the compared value, so the cache matches the
            // data as it is after logging.
            m_nTechDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Tech);
		}
	}

    /// <summary>
    /// Returns true only if every troop type is still at soldier level 1 with all four tech item
    /// levels at 0. Any raised level on any type returns false at once.
    /// </summary>
    public static bool IsTechEmpty()
    {
        SCDataSoldiresTech sData = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech);
        for (int i = 0; i < 3; i++)
        {
            if (sData.soldires[i].level != 1)
            {
                return false;
            }
            for (int j = 0; j < 4; j++)
            {
                if (sData.soldires[i].itemsLevel[j] != 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Expects exactly two ints and one string: a player name, a CSVTechConfig id and a level. Any
    /// other count returns false with an empty output.
    /// </summary>
    static bool TechBroadcastParse(int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput)
    {
        // 错误处理
        strOutput = string.Empty;
        if (2 != intParam.Count)
            return false;
        if (1 != strParam.Count)
            return false;

        string szName = string.Empty;
        string szType = string.Empty;
        string szLevel = string.Empty;

        szName = strParam[0];
        CSVTechConfig.Item item = CSVTechConfig.Instance().GetItem(intParam[0]);
        // Assumes intParam[0] is a valid CSVTechConfig id; the item is used without a null check.
        szType = item.strName;
        szLevel = intParam[1].ToString();

        strOutput = UTF8String.GetTechBroadcastString(szName, szType, szLevel);
        return true;
    }

	/// <summary>
    /// 清除个英雄所有技术点的请求
    /// </summary>
    public static void CleanTechPowerMoney()
    {
        CSTechClean sendData = new CSTechClean();

        // CleanTechPowerMoney and CleanTechPowerCardSoul send the same message and differ only in
        // this type value.
        sendData.nType = 1;

        Game.Instance().GetNetMsgSender().Send(sendData, ProtocolType.CS_TECH_CLEAN);
        // Holds the screen until the server replies with SC_SOLDIRES, which carries the updated
        // tech record.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_SOLDIRES, 0.1f, 5f);
    }

    /// <summary>
    /// 清除个英雄所有技术点的请求
    /// </summary>
    public static void CleanTechPowerCardSoul()
    {
        CSTechClean sendData = new CSTechClean();

        sendData.nType = 2;

        Game.Instance().GetNetMsgSender().Send(sendData, ProtocolType.CS_TECH_CLEAN);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_SOLDIRES, 0.1f, 5f);
    }

    /// <summary>
    /// 兵种升级
    /// </summary>
    public static void SoldierUpgrade(EMiliType eMilitype)
    {
        CSSoldireTechUpgrade sendData = new CSSoldireTechUpgrade();

        sendData.prototype = (int)ProtocolType.CS_SOLDIRETECH_UPGRADE;
        sendData.militype = (int)eMilitype;
        // An item index of -1 marks this as a soldier-level upgrade. TechUpgrade sends the same
        // message with a real tech slot index.
        sendData.itemindex = -1;

        //发送信息
        Game.Instance().GetNetMsgSender().Send(sendData, ProtocolType.CS_SOLDIRETECH_UPGRADE);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_SOLDIRES, 0.1f, 5f);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET, "Common/ceremony");
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_DELAY, "Resources/Common/Victory");
    }

    /// <summary>
    /// 技能升级
    /// </summary>
    public static void TechUpgrade(EMiliType eMilitype, int nTechIndex)
    {
        CSSoldireTechUpgrade sendData = new CSSoldireTechUpgrade();

        sendData.prototype = (int)ProtocolType.CS_SOLDIRETECH_UPGRADE;
        sendData.militype = (int)eMilitype;
        sendData.itemindex = nTechIndex;

        //发送信息
        Game.Instance().GetNetMsgSender().Send(sendData, ProtocolType.CS_SOLDIRETECH_UPGRADE);
        // Same wait as SoldierUpgrade, but with 0.3 as the first argument instead of 0.1.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_SOLDIRES, 0.3f, 5f);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET, "UI/Tech/UpgradeAudio");
    }

    /// <summary>
    /// Returns the summed bonus for one ability over the soldier path and the tech path. Each path
    /// runs from level 1 to the current level. With bKungfu set, both paths come from
    /// m_nKungfuTechLevel instead of player data. An ability other than Wuli, Zhili or Bingli adds
    /// nothing and returns 0. For example, soldier Wuli bonuses 0.05 and 0.1 plus three tech rows
    /// of 0.02 give 0.21.
    /// </summary>
    public static double GetAbilityBonus(EMiliType eMilitype, ECardAbility eCardAbility, bool bKungfu)
    {
        // 比例 0~1.0    Result = 武力 * Ret

        double fAbilityBonus = 0;

        List<CSVSoldier.Item> soldierItemPath = bKungfu ?
            TechSystem.GetKungfuPlayerSoldierUpgradePath(eMilitype) :
            TechSystem.GetPlayerSoldierUpgradePath(eMilitype);
        List<CSVTechLevel.Item> techLevelItemPath = bKungfu ?
            TechSystem.GetKungfuPlayerTechUpgradePath(eMilitype) :
            TechSystem.GetPlayerTechUpgradePath(eMilitype);

        foreach (CSVSoldier.Item soldierItem in soldierItemPath)
        {
            if (eCardAbility == ECardAbility.CA_Wuli)
            {
                fAbilityBonus += soldierItem.fWuliBonus;
            }
            else if (eCardAbility == ECardAbility.CA_Zhili)
            {
                fAbilityBonus += soldierItem.fZhiliBonus;
            }
            else if (eCardAbility == ECardAbility.CA_Bingli)
            {
                fAbilityBonus += soldierItem.fBingliBonus;
            }
        }
        foreach (CSVTechLevel.Item techLevelItem in techLevelItemPath)
        {
            if (eCardAbility == ECardAbility.CA_Wuli)
            {
                fAbilityBonus += techLevelItem.fWuliBonus;
            }
            else if (eCardAbility == ECardAbility.CA_Zhili)
            {
                fAbilityBonus += techLevelItem.fZhiliBonus;
            }
            else if (eCardAbility == ECardAbility.CA_Bingli)
            {
                fAbilityBonus += techLevelItem.fBingliBonus;
            }
        }

        return fAbilityBonus;
    }

    /// <summary>
    /// 根据GUID查询卡牌，或传入卡牌实例信息来获取科技加成，若传入卡牌为空，则查询给卡牌加成
    /// </summary>
    public static bool GetCardTechBonus(int nGuid, Card kTempCard,
        ECardAbility eCardAbility, int nCurrentAbility, out int nRealBonus)
    {
        // 比例 0~1.0    Result = 武力 * Ret
        nRealBonus = 0;

        // A supplied card wins over the GUID lookup. The found card is cloned, so the stored card
        // is not touched here.
        Card kCard = null;
        if (null != kTempCard)
        {
            kCard = kTempCard;
        }
        else
        {
            Card kCurCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
            if (null != kCurCard)
            {
                kCard = kCurCard.Clone();
            }
        }

        if (null == kCard)
        {
            return false;
        }
        // The card's own Kungfu flag picks which path set GetAbilityBonus uses.
        double dBonus = GetAbilityBonus(kCard.Militype(), eCardAbility, kCard.GetKungfu());
        // Truncates the product toward zero. For example, an ability of 150 with a bonus of 0.21
        // gives 31.5, which becomes 31.
        nRealBonus = (int)(nCurrentAbility * dBonus);

        return true;
    }

    /// <summary>
    /// Sets the shared level read by GetKungfuPlayerSoldierUpgradePath and
    /// GetKungfuPlayerTechUpgradePath. It persists for every later Kungfu query until set again.
    /// </summary>
    public static void SetKungfuTech(int nLevel)
    {
        m_nKungfuTechLevel = nLevel;
    }

    // 获取兵种现在的培养阶段
    public static CSVSoldier.Item GetCurrentSoldierItem(EMiliType eMilitype)
    {
        int level = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;
        return GetSoldierItem(eMilitype, level);
    }

    // 获取兵种下一步培养的配置
    public static CSVSoldier.Item GetNextSoldierItem(EMiliType eMilitype)
    {
        int level = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;
        // At the top soldier level this asks for a level GetSoldierItem does not map, so it
        // returns null.
        return GetSoldierItem(eMilitype, level + 1);
    }

    // 获取技术当前等级的配置
    public static CSVTechLevel.Item GetCurrentTechItem(EMiliType eMilitype, int nTechIndex)
    {
        int soldierLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;
        // The tech item level is 0 before any upgrade. GetTechLevelItem maps only levels 1 to 4,
        // so the result is null then.
        int techLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].itemsLevel[nTechIndex];

        return GetTechLevelItem(eMilitype, soldierLevel, nTechIndex, techLevel);
    }

    // 获取技术当前等级的配置(策划有写错，但是咱也得按着来)
    public static CSVTechLevel.Item GetCurrentTechLevelItem(EMiliType eMilitype, int nTechIndex)
    {
        int soldierLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;
        int techLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].itemsLevel[nTechIndex];

        // Returns exactly what GetCurrentTechItem returns for the same arguments.
        return GetTechLevelItem(eMilitype, soldierLevel, nTechIndex, techLevel);
    }

    // 获取技术下一等级的配置
    public static CSVTechLevel.Item GetNextTechLevelItem(EMiliType eMilitype, int nTechIndex)
    {
        int soldierLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;
        int techLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].itemsLevel[nTechIndex];

        // Once the slot is at its top level, level + 1 is unmapped and the result is null.
        return GetTechLevelItem(eMilitype, soldierLevel, nTechIndex, techLevel + 1);
    }

    // 获取兵种的培养路径(从1级到当前级)
    public static List<CSVSoldier.Item> GetPlayerSoldierUpgradePath(EMiliType eMilitype)
    {
        List<CSVSoldier.Item> oPath = new List<CSVSoldier.Item>();
        int currentSoldierLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;

        // Inclusive range, so a player at soldier level 3 gets the rows for levels 1, 2 and 3, in
        // that order.
        for (int soldierLevel = 1; soldierLevel <= currentSoldierLevel; soldierLevel++)
        {
            oPath.Add(GetSoldierItem(eMilitype, soldierLevel));
        }

        return oPath;
    }

    // 获取兵种的功夫培养路径(从1级到当前级)
    public static List<CSVSoldier.Item> GetKungfuPlayerSoldierUpgradePath(EMiliType eMilitype)
    {
        List<CSVSoldier.Item> oPath = new List<CSVSoldier.Item>();
        int currentSoldierLevel = m_nKungfuTechLevel;

        // Same as the player path but bounded by the shared Kungfu level. It is empty when that
        // level is 0.
        for (int soldierLevel = 1; soldierLevel <= currentSoldierLevel; soldierLevel++)
        {
            oPath.Add(GetSoldierItem(eMilitype, soldierLevel));
        }

        return oPath;
    }

    // 获取当前兵种当前等级未满排满的技术路径(从1级到当前技术等级)
    public static List<CSVTechLevel.Item> GetPlayerCurrentTechPath(EMiliType eMilitype, int nTechIndex)
    {
        List<CSVTechLevel.Item> oPath = new List<CSVTechLevel.Item>();
        int currentSoldierLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;
        int currentTechLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].itemsLevel[nTechIndex];

        // Covers only the current soldier level. A tech level of 0 yields an empty list, and a
        // tech level of 2 yields the rows for levels 1 and 2.
        for (int techLevel = 1; techLevel <= currentTechLevel; techLevel++)
        {
            CSVTechLevel.Item item = GetTechLevelItem(eMilitype, currentSoldierLevel, nTechIndex, techLevel);
            oPath.Add(item);
        }

        return oPath;
    }

    // 获取当前兵种当前等级未满排满的技术路径(从1级到当前技术等级)
    public static List<CSVTechLevel.Item> GetPlayerCurrentTechPath(EMiliType eMilitype)
    {
        List<CSVTechLevel.Item> oPath = new List<CSVTechLevel.Item>();
        int currentSoldierLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;

        // Concatenates, in slot order, every slot's rows at the current soldier level, each up to
        // that slot's own level.
        for (int nTechIndex = 0; nTechIndex < SoldierTechDef.TECH_COUNT; nTechIndex++)
        {
            int currentTechLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].itemsLevel[nTechIndex];

            for (int techLevel = 1; techLevel <= currentTechLevel; techLevel++)
            {
                CSVTechLevel.Item item = GetTechLevelItem(eMilitype, currentSoldierLevel, nTechIndex, techLevel);
                oPath.Add(item);
            }
        }

        return oPath;
    }

    // 获取培养之前的技术路径(不含当前兵种等级)
    public static List<CSVTechLevel.Item> GetPlayerBeforeTechPath(EMiliType eMilitype)
    {
        List<CSVTechLevel.Item> oPath = new List<CSVTechLevel.Item>();
        int currentSoldierLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;

        // The strict bound excludes the current level. Each earlier level counts as fully
        // upgraded, giving (level - 1) × TECH_COUNT × MAX_TECH_LEVEL rows; a player at level 1
        // gets an empty list.
        for (int soldierLevel = 1; soldierLevel < currentSoldierLevel; soldierLevel++)
        {
            for (int techIndex = 0; techIndex < SoldierTechDef.TECH_COUNT; techIndex++)
            {
                for (int techLevel = 1; techLevel <= SoldierTechDef.MAX_TECH_LEVEL; techLevel++)
                {
                    CSVTechLevel.Item item = GetTechLevelItem(eMilitype, soldierLevel, techIndex, techLevel);
                    oPath.Add(item);
                }
            }
        }
        return oPath;
    }

    // 获取培养过程中的技术路径
    public static List<CSVTechLevel.Item> GetPlayerTechUpgradePath(EMiliType eMilitype)
    {
        List<CSVTechLevel.Item> oPath = new List<CSVTechLevel.Item>();
        int currentSoldierLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].level;

        for (int soldierLevel = 1; soldierLevel <= currentSoldierLevel; soldierLevel++)
        {
            for (int techIndex = 0; techIndex < SoldierTechDef.TECH_COUNT; techIndex++)
            {
                // Read on every pass but only used when soldierLevel is the current level, where
                // the slot's real progress applies.
                int currentTechLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)eMilitype].itemsLevel[techIndex];
                // Earlier soldier levels count every slot as maxed. For example, at soldier level
                // 2 with item levels {1,0,2,0}, level 1 adds all its rows and level 2 adds 1 + 0 +
                // 2 + 0 = 3 rows.
                int maxTechLevel = currentSoldierLevel == soldierLevel ? currentTechLevel : SoldierTechDef.MAX_TECH_LEVEL;
                for (int techLevel = 1; techLevel <= maxTechLevel; techLevel++)
                {
                    CSVTechLevel.Item item = GetTechLevelItem(eMilitype, soldierLevel, techIndex, techLevel);
                    oPath.Add(item);
                }
            }
        }

        return oPath;
    }

    // 获取功夫培养过程中的技术路径
    public static List<CSVTechLevel.Item> GetKungfuPlayerTechUpgradePath(EMiliType eMilitype)
    {
        List<CSVTechLevel.Item> oPath = new List<CSVTechLevel.Item>();
        int currentSoldierLevel = m_nKungfuTechLevel;

        // Unlike the player version, the last level here is also counted as fully upgraded in
        // every slot, since no per-slot progress is read.
        for (int soldierLevel = 1; soldierLevel <= currentSoldierLevel; soldierLevel++)
        {
            for (int techIndex = 0; techIndex < SoldierTechDef.TECH_COUNT; techIndex++)
            {
                int maxTechLevel = SoldierTechDef.MAX_TECH_LEVEL;
                for (int techLevel = 1; techLevel <= maxTechLevel; techLevel++)
                {
                    CSVTechLevel.Item item = GetTechLevelItem(eMilitype, soldierLevel, techIndex, techLevel);
                    oPath.Add(item);
                }
            }
        }

        return oPath;
    }

    // 获取兵种的完整培养路径(从1级到5级)
    public static List<CSVSoldier.Item> GetFullSoldierUpgradePath(EMiliType eMilitype)
    {
        List<CSVSoldier.Item> oPath = new List<CSVSoldier.Item>();

        // Used as the denominator in UpdateOssLog, together with GetFullTechUpgradePath.
        for (int soldierLevel = 1; soldierLevel <= SoldierTechDef.MAX_SOLDIER_LEVEL; soldierLevel++)
        {
            oPath.Add(GetSoldierItem(eMilitype, soldierLevel));
        }

        return oPath;
    }

    // 获取兵种的完整的技术培养路径(从1级1阶到5级4阶)
    public static List<CSVTechLevel.Item> GetFullTechUpgradePath(EMiliType eMilitype)
    {
        List<CSVTechLevel.Item> oPath = new List<CSVTechLevel.Item>();

        // Every soldier level, slot and tech level is included, giving MAX_SOLDIER_LEVEL ×
        // TECH_COUNT × MAX_TECH_LEVEL rows.
        for (int soldierLevel = 1; soldierLevel <= SoldierTechDef.MAX_SOLDIER_LEVEL; soldierLevel++)
        {
            for (int techIndex = 0; techIndex < SoldierTechDef.TECH_COUNT; techIndex++)
            {
                for (int techLevel = 1; techLevel <= SoldierTechDef.MAX_TECH_LEVEL; techLevel++)
                {
                    CSVTechLevel.Item item = GetTechLevelItem(eMilitype, soldierLevel, techIndex, techLevel);
                    oPath.Add(item);
                }
            }
        }

        return oPath;
    }

    /// <summary>
    /// Decides whether a Zhanfa is available for a CSVSoldireTech entry. An unknown entry is
    /// closed, the entry's default Zhanfa is always open, and any other id is open once the soldier
    /// level reaches the configured limit.
    /// </summary>
    public static bool IsOperationOpen(int nId, int nZhanfaId, int nTechLevel = -1)
    {
        CSVSoldireTech.Item item = CSVSoldireTech.Instance().GetItem(nId);
        if (null == item)
        {
            return false;
        }

        EMiliType kType = (EMiliType)item.nBaseType;
        int nDefaultZhanfa = item.nDefaultZhanfa;
        if (nZhanfaId == nDefaultZhanfa)
        {
            return true;
        }

        string szValue;
        int nSpZhanfaLimitLevel;
        if (!Singleton<UT_IniConfigSystem>.Instance().Get("TrainingBook", "SpZhanfaLimitLevel", out szValue))
        {
            // Falls back to 2 when the TrainingBook key is absent. A present but non-numeric value
            // makes int.Parse throw.
            nSpZhanfaLimitLevel = 2;
        }
        else
        {
            nSpZhanfaLimitLevel = int.Parse(szValue);
        }

        int nSoldierLevel = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[(int)kType].level;
        // A caller-supplied level replaces the player's stored level. For example, with a limit of
        // 2, a stored level 1 gives false, while passing nTechLevel 3 gives true.
        if (nTechLevel != -1)
        {
            nSoldierLevel = nTechLevel;
        }

        if (nSoldierLevel >= nSpZhanfaLimitLevel)
        {
            return true;
        }

        return false;
    }

    // 根据兵种名称和等级获取兵种的配置
    public static CSVSoldier.Item GetSoldierItem(EMiliType miliType, int nSoldierLevel)
    {
        // The CSVTechConfig row for the troop type holds one CSVSoldier id per soldier level.
        CSVTechConfig.Item itemTech = CSVTechConfig.Instance().GetItem((int)miliType);

        CSVSoldier.Item item = null;
        // Only levels 1 to 5 are mapped. Any other level, such as 0 or 6, returns null, which the
        // "next" lookups rely on at the top level.
        if (nSoldierLevel == 1)
        {
            item = CSVSoldier.Instance().GetItem(itemTech.SldLevel1);
        }
        else if (nSoldierLevel == 2)
        {
            item = CSVSoldier.Instance().GetItem(itemTech.SldLevel2);
        }
        else if (nSoldierLevel == 3)
        {
            item = CSVSoldier.Instance().GetItem(itemTech.SldLevel3);
        }
        else if (nSoldierLevel == 4)
        {
            item = CSVSoldier.Instance().GetItem(itemTech.SldLevel4);
        }
        else if (nSoldierLevel == 5)
        {
            item = CSVSoldier.Instance().GetItem(itemTech.SldLevel5);
        }

        return item;
    }

    // 根据兵种名称，兵种等级，技能Index获取技能配置
    public static CSVTech.Item GetTechItem(EMiliType miliType, int nSoldierLevel, int nTechIndex)
    {
        // Soldier levels outside 1 to 5 give a null row here, which is then dereferenced. Callers
        // must stay in range.
        CSVSoldier.Item itemSoldier = GetSoldierItem(miliType, nSoldierLevel);

        CSVTech.Item item = null;
        // Slot indices 0 to 3 map to the four tech ids on the soldier row. Other indices return
        // null.
        if (nTechIndex == 0)
        {
            item = CSVTech.Instance().GetItem(itemSoldier.nTech1ID);
        }
        else if (nTechIndex == 1)
        {
            item = CSVTech.Instance().GetItem(itemSoldier.nTech2ID);
        }
        else if (nTechIndex == 2)
        {
            item = CSVTech.Instance().GetItem(itemSoldier.nTech3ID);
        }
        else if (nTechIndex == 3)
        {
            item = CSVTech.Instance().GetItem(itemSoldier.nTech4ID);
        }
        return item;
    }

    // 获取技术项的等级数据
    public static CSVTechLevel.Item GetTechLevelItem(EMiliType miliType, int nSoldierLevel, int nTechIndex, int nTechLevel)
    {
        CSVTech.Item itemTech = GetTechItem(miliType, nSoldierLevel, nTechIndex);

        CSVTechLevel.Item item = null;
        // Tech levels 1 to 4 map to the level ids on the tech row. Level 0, or anything past 4,
        // returns null.
        if (nTechLevel == 1)
        {
            item = CSVTechLevel.Instance().GetItem(itemTech.nLevel1ID);
        }
        else if (nTechLevel == 2)
        {
            item = CSVTechLevel.Instance().GetItem(itemTech.nLevel2ID);
        }
        else if (nTechLevel == 3)
        {
            item = CSVTechLevel.Instance().GetItem(itemTech.nLevel3ID);
        }
        else if (nTechLevel == 4)
        {
            item = CSVTechLevel.Instance().GetItem(itemTech.nLevel4ID);
        }
        return item;
    }

    public static int GetZhanfaID(int nSoldireID, int nIndex)
    {
        int nZhanfaID = 0;
        CSVSoldireTech.Item soldierData = CSVSoldireTech.Instance().GetItem(nSoldireID);
        // The Zhanfa list is a '|'-separated string of ids on the CSVSoldireTech row; the row is
        // used without a null check.
        string[] szZhanfaList = soldierData.strZhanFa.Split('|');

        // An index past the list returns 0. For example, "11|12" gives 12 for index 1 and 0 for
        // index 2.
        if (nIndex >= szZhanfaList.Length)
        {
            return nZhanfaID;
        }

        nZhanfaID = int.Parse(szZhanfaList[nIndex]);
        return nZhanfaID;
    }
}
