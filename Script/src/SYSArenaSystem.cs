/*
 * Holds arena limits read from the ini config and flags that the UI reads to show level-up
 * effects. Init registers the player level-up handler and loads MaxArenaCount and AddCountBuy,
 * falling back to 10 and 3. The level-up handler compares the new arena level row with the
 * previous one to decide which effects to flag. Other methods read ArenaAsset from PlayerData to
 * report the season, the notice state and the season time text.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class SYSArenaSystem : Singleton<SYSArenaSystem>
{
    public int Max_Arena_Count; //竞技场最大挑战次数
    public int Each_Buy_Count;   // 竞技场每次购买次数
    public int m_iShowLevelUp;          // 显示等级升级
    public bool m_bShowFX;              // 是否显示竞技场升级特效
    public bool m_bShowOutLineFX;       // 是否显示外型更新特效

    public SYSArenaSystem()
    {
    }

    /// <summary>
    /// Must run before HasNotice or the getters, which read the values set here; int.Parse throws
    /// FormatException if a configured value is not a number.
    /// </summary>
    public void Init()
    {
        // 玩家升级
        MessageDispatcher.Instance().RegeditEventFunc(GameEventID.EVENT_PLAY_LEVEL_UP, OnEventLevelUp);

        string str;
        if (!(Singleton<UT_IniConfigSystem>.Instance().Get("Arena", "MaxArenaCount", out str)))
        {
            Max_Arena_Count = 10;
        }
        else
        {
            Max_Arena_Count = int.Parse(str);
        }

        string str2;
        if (!(Singleton<UT_IniConfigSystem>.Instance().Get("Arena", "AddCountBuy", out str2))) 
        {
            Each_Buy_Count = 3;
        }
        else
        {
            Each_Buy_Count = int.Parse(str2);
        }
    }

    public void OnArenaAesstUpdate()
    {

    }

    public void OnArenaBattleInfoUpdate()
    {

    }

    public void OnArenaTotalRankUpdate()
    {
        
        MessageHelper.Broadcast<int>(MessageName.MN_Rank_RefreshArenaData, (int)RankAction.RA_ARENA_RANK);
    }

    public void Update()
    {

    }

    /// <summary>
    /// 升级事件
    /// </summary>
    private void OnEventLevelUp()
    {
        // The new level comes from the first int parameter of the current game event; an event
        // with no parameters is ignored.
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if(kGameEvent.intparam.Count < 1)
        {
            return;
        }

        int iLevel = kGameEvent.intparam[0];                
        CSVArenaLevel.Item kLevel = CSVArenaLevel.Instance().GetItem(iLevel);
        if (kLevel == null)
        {
            return;
        }

        // Both the new level and the previous level need rows, so a level with no row below it
        // flags no effect.
        int iPreviousLevel = iLevel - 1;
        CSVArenaLevel.Item kPreviousLevel = CSVArenaLevel.Instance().GetItem(iPreviousLevel);
        if (kPreviousLevel == null)
        {
            return;
        }

        // 显示光圈特效
        m_bShowFX = true;
        m_iShowLevelUp = iLevel;
        // The outline effect is flagged only when the level type changes. Neither flag is cleared
        // here, so clearing is left to whoever reads them.
        if (kPreviousLevel.nType != kLevel.nType)            
        {            
            m_bShowOutLineFX = true;
        }
    }

    public int GetSeasonNum()
    {
        ArenaAsset kAssets = PlayerData.Instance().GetDataObject<ArenaAsset>(DataTypeIndex.DTI_ArenaAesst);
        if (kAssets == null)
        {
            return 0;
        }

        return kAssets.iCurSeasonID;
    }

    public bool HasNotice()
    {
        ArenaAsset kAsset = PlayerData.Instance().GetDataObject<ArenaAsset>(DataTypeIndex.DTI_ArenaAesst);
        if (kAsset == null)
        {
            return false;
        }
       
        // A notice is shown once the battle count has reached the configured maximum.
        if (kAsset.iBattleCount >= Max_Arena_Count)
        {
            return true;
        }

        return false;
    }

    public string GetArenaLevelName(int nLevel)
    {
        string strName = ConstString.UI_RankTitle07;
        // A linear search matches the row id; if no row matches, the default title string is
        // returned.
        foreach (KeyValuePair<int, CSVArenaLevel.Item> item in CSVArenaLevel.Instance().m_kItems)
        {
            if (item.Value.id == nLevel)
            {
                strName = item.Value.strName;
                break;
            }
        }
        return strName;
    }

    public int Get_Max_Arena_Count()
    {
        return Max_Arena_Count;
    }

    public int Get_Each_Buy_Count()
    {
        return Each_Buy_Count;
    }

    /// <summary>
    /// Season 0 shows the opening time from config row 1; otherwise the dates come from the season
    /// end time.
    /// </summary>
    public string GetSeasonTime()
    {
        string strTime = string.Empty;
        if (Singleton<SYSArenaSystem>.Instance().GetSeasonNum() == 0)
        {
            CSVArenaConf.Item item = CSVArenaConf.Instance().GetItem(1);
            // strStartTime must split on '|' into exactly 6 parts; parts 1, 2 and 4 are used, so
            // "a|b|c|d|e|f" shows b, c and e.
            string[] timeArray = item.strStartTime.Trim().Split('|');
            if (timeArray.Length != 6)
            {
                strTime = string.Empty;
            }
            else
            {
                strTime = string.Format(ConstString.UI_Arena_Open_Tip, timeArray[1], timeArray[2], timeArray[4]);
            }
            return strTime;
        }

        ArenaAsset kArenaAsset = PlayerData.Instance().GetDataObject<ArenaAsset>(DataTypeIndex.DTI_ArenaAesst);
        ulong endTime = 0;
        if (kArenaAsset == null)
        {
            endTime = 0;
        }
        else
        {
            endTime = kArenaAsset.uiSeasonEndTime;
        }

        // The start date shown is the end time minus 604800 and the end date is the end time minus
        // 1; each is left empty only when its subtraction yields exactly 0.
        string stTime = endTime - 604800 == 0 ? string.Empty : UT_TimeSystem.FormatTime(endTime - 604800, "yyyy/MM/dd");
        string edTime = endTime - 1 == 0 ? string.Empty : UT_TimeSystem.FormatTime(endTime - 1, "yyyy/MM/dd");

        strTime = string.Format(ConstString.UI_CardOperation_Notice7, stTime, edTime);

        return strTime;
    }
}
