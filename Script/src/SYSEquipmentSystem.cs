/*
 * Stores the reward carried by equipment-activity events and maps equipment config IDs to their
 * type, grid kind and owned asset entry. Init registers two dispatcher handlers. Each handler
 * reads the current GameEvent from PlayerData and copies its first four ints into the reward
 * fields. The finish handler then raises m_iFinishDataVersionID. The repeat handler instead builds
 * a resource list and passes it through SYSRepeat to the UI. The lookup methods chain CSVEquipment
 * (CSV ID to nBaseTypeID) into CSVEquipmentLevelInfo (the level row holding nType and nPreId), and
 * return a None value or null when either row is missing.
 */
using System.Collections.Generic;
using sanguoprotocol;

public class SYSEquipmentSystem : Singleton<SYSEquipmentSystem>
{
    /// <summary>
    /// Raised by one on each finish event that carries at least four ints; comparing it with a
    /// saved copy tells a reader that new reward values have arrived.
    /// </summary>
    public int m_iFinishDataVersionID;
    public int m_iFinishShowVersionID;
    /// <summary>
    /// Reward slots filled from intparam[0..3] in this order: resource type, resource amount,
    /// ticket type, ticket amount. Both event handlers overwrite all four.
    /// </summary>
    public int m_iRewardResType;
    public int m_iRewardResNum;
    public int m_iRewardTicketType;
    public int m_iRewardTicketNum;
    public int m_CurModeType;

    /// <summary>
    /// Must run before the events arrive. The dispatcher calls the handlers with no arguments, so
    /// they pull their data from PlayerData.GetGameEvent.
    /// </summary>
    public void Init()
    {
        MessageDispatcher.Instance().RegeditEventFunc((int)GAME_EVENT.EET_FinishEquipmentActivity, OnEventResult);
        MessageDispatcher.Instance().RegeditEventFunc((int)GAME_EVENT.EET_RepeatEquipmentActivity, OnRecRepeatEvent);
    }

    void OnEventResult()
    {
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        // An event with fewer than four ints is dropped with no state change and no version bump.
        if (kGameEvent.intparam.Count < 4)
        {
            return;
        }

        m_iRewardResType = kGameEvent.intparam[0];
        m_iRewardResNum = kGameEvent.intparam[1];
        m_iRewardTicketType = kGameEvent.intparam[2];
        m_iRewardTicketNum = kGameEvent.intparam[3];

        this.m_iFinishDataVersionID++;
    }

    /// <summary>
    /// Linear search of the equipment activity asset for the first entry with a matching
    /// ActivityID. Returns 0 when the asset, its list or a match is missing, so 0 cannot be told
    /// apart from a real count of zero.
    /// </summary>
    public int GetEquipActivityCount(int iActivityID)
    {
        EquipmentActivityAsset equipAssert = PlayerData.Instance().GetDataObject<EquipmentActivityAsset>(DataTypeIndex.DTI_EquipmentActivity);

        if (equipAssert == null || equipAssert.Data == null)
        {
            return 0;
        }

        for (int i = 0; i < equipAssert.Data.Count; i++)
        {
            if (iActivityID == equipAssert.Data[i].ActivityID)
            {
                return equipAssert.Data[i].Count;
            }
        }

        return 0;
    }

    void OnRecRepeatEvent()
    {
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if (kGameEvent.intparam.Count < 4)
        {
            return;
        }

        m_iRewardResType = kGameEvent.intparam[0];
        m_iRewardResNum = kGameEvent.intparam[1];
        m_iRewardTicketType = kGameEvent.intparam[2];
        m_iRewardTicketNum = kGameEvent.intparam[3];

        // A reward part whose type is 0 is left out, so the list holds zero, one or two entries;
        // for example, intparam {0,0,5,2} yields only the ticket entry with type 5 and amount 2.
        List<RepeatResultResource> singleRepeatResources = new List<RepeatResultResource>();

        RepeatResultResource resResource = new RepeatResultResource();
        resResource.m_nResourceType = m_iRewardResType;
        resResource.m_nResourceNum = m_iRewardResNum;
        if (resResource.m_nResourceType != 0)
        {
            singleRepeatResources.Add(resResource);
        }

        RepeatResultResource ticketResource = new RepeatResultResource();
        ticketResource.m_nResourceType = m_iRewardTicketType;
        ticketResource.m_nResourceNum = m_iRewardTicketNum;
        if (ticketResource.m_nResourceType != 0)
        {
            singleRepeatResources.Add(ticketResource);
        }

        // SYSRepeat turns the per-run resources into the result rows that the equipment repeat
        // result UI shows.
        List<RepeatResultData> allRepeatResources = Singleton<SYSRepeat>.Instance().GetRepeatResultData(singleRepeatResources);	
        UIManager.Instance().ShowEquipmentRepeatResult(allRepeatResources);		
    }

    /// <summary>
    /// Returns EET_None when either table lookup fails; otherwise returns the level row's nType
    /// cast to EEquipmentType.
    /// </summary>
    public EEquipmentType GetEquipmentByCSVID(int nCSVID)
    {
        EEquipmentType eType = EEquipmentType.EET_None;

        CSVEquipment.Item itemEquip = CSVEquipment.Instance().GetItem(nCSVID);
        if (itemEquip == null)
        {
            return eType;
        }
        int nBaseTypeID = itemEquip.nBaseTypeID;

        CSVEquipmentLevelInfo.Item itemEquipLevel = CSVEquipmentLevelInfo.Instance().GetItem(nBaseTypeID);
        if (itemEquipLevel == null)
        {
            return eType;
        }

        eType = (EEquipmentType)itemEquipLevel.nType;

        return eType;
    }

    /// <summary>
    /// Makes two passes over the owned assets. The first pass collects every nonzero nPreId among
    /// level rows of the given type. The second keeps owned entries of that type whose own level ID
    /// is not in that set, so an item named as predecessor by another owned item is hidden.
    /// Example: owning levels 101 and 102, where 102 has nPreId 101, returns only the 102 entry.
    /// Returns null when the asset is missing and an empty list when nothing matches.
    /// </summary>
    public List<EquipmentAssetData> GetEquipmentByType(int nType)
    {
        EquipmentAsset equipAsset = Singleton<SYSBuduiSystem>.Instance().GetEquipmentAsset();
        if (equipAsset == null || equipAsset.AssetData == null)
        {
            return null;
        }

        List<int> listPrevIDs = new List<int>();

        for (int i = 0; i < equipAsset.AssetData.Count; i++)
        {
            //设备id
            int nEquipID = equipAsset.AssetData[i].EquipmentTypeID;
            //设备等级ID
            int nEquipLevelID = Singleton<SYSBuduiSystem>.Instance().GetBaseTypeById(nEquipID);
            CSVEquipmentLevelInfo.Item itemEquipLevel = CSVEquipmentLevelInfo.Instance().GetItem(nEquipLevelID);
            if (itemEquipLevel == null)
            {
                continue;
            }

            // nPreId 0 marks a row with no predecessor and is never collected; the Contains check
            // keeps the set free of duplicates.
            if (nType == itemEquipLevel.nType && itemEquipLevel.nPreId != 0 && !listPrevIDs.Contains(itemEquipLevel.nPreId))
            {
                listPrevIDs.Add(itemEquipLevel.nPreId);
            }
        }

        List<EquipmentAssetData> returnList = new List<EquipmentAssetData>();

        for (int i = 0; i < equipAsset.AssetData.Count; i++)
        {
            //设备id
            int nEquipID = equipAsset.AssetData[i].EquipmentTypeID;
            //设备等级ID
            int nEquipLevelID = Singleton<SYSBuduiSystem>.Instance().GetBaseTypeById(nEquipID);
            CSVEquipmentLevelInfo.Item itemEquipLevel = CSVEquipmentLevelInfo.Instance().GetItem(nEquipLevelID);
            if (itemEquipLevel == null)
            {
                continue;
            }

            if (nType == itemEquipLevel.nType && !listPrevIDs.Contains(nEquipLevelID))
            {
                returnList.Add(equipAsset.AssetData[i]);
            }
        }

        return returnList;
    }

    /// <summary>
    /// Resolves the CSV ID to its base level ID and type, then searches the filtered list from
    /// GetEquipmentByType for an owned entry at exactly that level. Predecessor levels are filtered
    /// out, so asking for a level another owned item names as its predecessor gives null.
    /// </summary>
    public EquipmentAssetData GetEquipmentAssetData(int nCSVID)
    {
        int nType = 0;

        CSVEquipment.Item itemEquip = CSVEquipment.Instance().GetItem(nCSVID);
        if(itemEquip == null)
        {
            return null;
        }
        int nBaseTypeID = itemEquip.nBaseTypeID;
        
        CSVEquipmentLevelInfo.Item itemEquipLevel = CSVEquipmentLevelInfo.Instance().GetItem(nBaseTypeID);
        if(itemEquipLevel == null)
        {
            return null;
        }
        nType = itemEquipLevel.nType;
        
        List<EquipmentAssetData> data = GetEquipmentByType(nType);
        if (data == null)
        {
            return null;
        }
        for (int i = 0; i < data.Count; i++)
        {
            int nID = Singleton<SYSBuduiSystem>.Instance().GetBaseTypeById(data[i].EquipmentTypeID);
            if (nBaseTypeID == nID)
            {
                return data[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Only EET_Trap maps to EGT_Trap and every other type maps to EGT_Equipment, while a missing
    /// table row yields EGT_None.
    /// </summary>
    public EGridType GetEquipmentGridTypeByCSVID(int nCSVId)
    {
        EGridType eType = EGridType.EGT_None;
        CSVEquipment.Item itemEquip = CSVEquipment.Instance().GetItem(nCSVId);
        if (itemEquip == null)
        {
            return eType;
        }
        int nBaseTypeID = itemEquip.nBaseTypeID;

        CSVEquipmentLevelInfo.Item itemEquipLevel = CSVEquipmentLevelInfo.Instance().GetItem(nBaseTypeID);
        if (itemEquipLevel == null)
        {
            return eType;
        }

        int nType = itemEquipLevel.nType;
        if (nType == (int)EEquipmentType.EET_Trap)
        {
            eType = EGridType.EGT_Trap;
        }
        else
        {
            eType = EGridType.EGT_Equipment;
        }

        return eType;
    }
}
