/*
 * Holds the client-side state of the top arena mode: the latest SC_TOPARENA profile, the current
 * and last season ranking lists, the formation mode and a locked formation plan. Init registers
 * OnRecieveTopArenaAsset, which stores each profile, passes it to the Lua function
 * on_recv_toparena_info and raises a dirty flag; Exit removes that handler. Ranking lists are
 * requested through SYSRankingSystem and arrive through the two setters, each of which raises its
 * own dirty flag. Request methods send GameEvent messages under CS_TOPARENA, some only after local
 * checks against item 1 of CSVTopArenaConf. Several getters read the stored profile directly, so
 * one must have arrived first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 巅峰战宠系统相关数据
/// </summary>
public class SYSTopArenaSystem : Singleton<SYSTopArenaSystem>
{
    /// <summary>
    /// This starts null, so GetRankingListData_Last returns null until SetRankingListData_Last
    /// runs.
    /// </summary>
    private sanguoprotocol.SCTopList kSCTopList_Last = null; //上赛季排行榜数据

    /// <summary>
    /// Unlike the last season list, this starts as an empty instance, so its getter returns a
    /// non-null value before the first set.
    /// </summary>
    private sanguoprotocol.SCTopList kSCTopList = new sanguoprotocol.SCTopList(); //本赛季排行榜数据

    /// <summary>
    /// Null until the first SC_TOPARENA message is handled.
    /// </summary>
    private sanguoprotocol.SCTopArena kSCTopArena = null; //巅峰战宠资料

    public ETopArenaBuzhenMode m_eBuzhenMode; //当前布阵模式

    public int m_nLastBuduiPlan; //锁定进入结算时的布阵方案

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_TOPARENA, OnRecieveTopArenaAsset);
    }
    public void Exit()
    {
        MessageDispatcher.Instance().UnRegeditMsgFunc((int)ProtocolType.SC_TOPARENA, OnRecieveTopArenaAsset);
    }

    public void OnRecieveTopArenaAsset(int iMsgType, MemoryStream kStream)
    {
        kSCTopArena = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCTopArena)) as sanguoprotocol.SCTopArena;
        // A failed deserialize has already overwritten the previous profile with null, and it
        // returns before either Lua or the dirty flag is notified.
        if (kSCTopArena == null)
        {
            return;
        }

        //根据同步过来的赛季ID，来进行页面操作。
        Singleton<ScriptMgr>.Instance().CallLuaFunction("system_toparena", "on_recv_toparena_info", kSCTopArena);

        //IncreaseDirtyFlag
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_TopArenaAesst);
    }

    /// <summary>
    /// 获取巅峰战宠资料
    /// </summary>
    public sanguoprotocol.SCTopArena GetSCTopArenaData()
    {
        // Returns null until a profile has been received.
        return kSCTopArena;
    }

    /// <summary>
    /// 请求本赛季排行榜数据
    /// </summary>
    public void ReqRankingListData()
    {
        Singleton<SYSRankingSystem>.Instance().RequestUpdate(2020);
    }

    /// <summary>
    /// 设置本赛季排行榜数据
    /// </summary>
    /// <param name="topList"></param>
    public void SetRankingListData(sanguoprotocol.SCTopList topList)
    {
        // The reference is stored as given, and DTI_TopArenaRankingList is marked dirty so readers
        // of that flag can refresh.
        this.kSCTopList = topList;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_TopArenaRankingList);
    }

    /// <summary>
    /// 获得本赛季排行榜数据
    /// </summary>
    /// <returns></returns>
    public sanguoprotocol.SCTopList GetRankingListData()
    {
        return this.kSCTopList;
    }

    /// <summary>
    /// 请求上赛季排行榜数据
    /// </summary>
    public void ReqRankingListData_Last()
    {
        Singleton<SYSRankingSystem>.Instance().RequestUpdate(2021);
    }

    /// <summary>
    /// 设置上赛季排行榜数据
    /// </summary>
    /// <param name="topList"></param>
    public void SetRankingListData_Last(sanguoprotocol.SCTopList topList)
    {
        this.kSCTopList_Last = topList;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_TopArenaRankingList_Last);
    }

    /// <summary>
    /// 获得上赛季排行榜数据
    /// </summary>
    /// <returns></returns>
    public sanguoprotocol.SCTopList GetRankingListData_Last()
    {
        return this.kSCTopList_Last;
    }

    /// <summary>
    /// 请求排行榜数据
    /// </summary>
    public void ReqRankingListData_All()
    {
        // Sends the last season list id first and the current season id second, the same ids the
        // two single requests use.
        Singleton<SYSRankingSystem>.Instance().RequestUpdate(2021);
        Singleton<SYSRankingSystem>.Instance().RequestUpdate(2020);
    }

    /// <summary>
    /// 请求巅峰战宠资料
    /// </summary>
    public void ReqInfo()
    {
        sanguoprotocol.GameEvent _event = new sanguoprotocol.GameEvent();
        _event.eventtype = (int)ETopArenaEvent.TopArenaEvent_GetInfo;
        Game.Instance().GetNetMsgSender().Send(_event, ProtocolType.CS_TOPARENA);
    }

    /// <summary>
    /// 请求随机搜寻对手
    /// </summary>
    public void ReqFindTarget()
    {
        //消耗体力
        string strError = SYSInfoSystem.Instance().CheckResource((int)EResourceType.RT_ADVENTURE_PHYSICAL, ERewardType.RG_NORMAL, (int)SceneType.SCENETYPE_TOPARENA);
        // A non-empty string from CheckResource means the resource check for this scene failed;
        // the string is shown as is and nothing is sent.
        if (!string.IsNullOrEmpty(strError))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
            return;
        }

        sanguoprotocol.GameEvent _event = new sanguoprotocol.GameEvent();
        _event.eventtype = (int)ETopArenaEvent.TopArenaEvent_FindTarget;
        Game.Instance().GetNetMsgSender().Send(_event, ProtocolType.CS_TOPARENA);
    }

    /// <summary>
    /// 发起战斗
    /// </summary>
    public void ReqDoBattle()
    {
        sanguoprotocol.GameEvent _event = new sanguoprotocol.GameEvent();
        _event.eventtype = (int)ETopArenaEvent.TopArenaEvent_DoBattle;
        Game.Instance().GetNetMsgSender().Send(_event, ProtocolType.CS_TOPARENA);
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void ReqGetReward(int nType, int nLevel)
    {
        sanguoprotocol.GameEvent _event = new sanguoprotocol.GameEvent();
        _event.eventtype = (int)ETopArenaEvent.TopArenaEvent_GetReward;
        // The order of the parameters is fixed: type first, then level.
        _event.intparam = new List<int>();
        _event.intparam.Add(nType);
        _event.intparam.Add(nLevel);
        Game.Instance().GetNetMsgSender().Send(_event, ProtocolType.CS_TOPARENA);
    }

    /// <summary>
    /// 取消搜寻
    /// </summary>
    public void ReqCancelBattle()
    {
        sanguoprotocol.GameEvent _event = new sanguoprotocol.GameEvent();
        _event.eventtype = (int)ETopArenaEvent.TopArenaEvent_CancelBattle;
        Game.Instance().GetNetMsgSender().Send(_event, ProtocolType.CS_TOPARENA);
    }

    /// <summary>
    /// 读取战报(和获取资料一样)
    /// </summary>
    public void ReqReadRecord()
    {
        sanguoprotocol.GameEvent _event = new sanguoprotocol.GameEvent();
        _event.eventtype = (int)ETopArenaEvent.TopArenaEvent_ReadRecord;
        Game.Instance().GetNetMsgSender().Send(_event, ProtocolType.CS_TOPARENA);
    }
    /// <summary>
    /// 请求是否有新赛季通知
    /// </summary>
    public void ReqHaveOpenNewSeasonNotify()
    {
        sanguoprotocol.GameEvent _event = new sanguoprotocol.GameEvent();
        _event.eventtype = (int)ETopArenaEvent.TopArenaEvent_HaveOpenNewSeasonNotify;
        Game.Instance().GetNetMsgSender().Send(_event, ProtocolType.CS_TOPARENA);
    }

    /// <summary>
    /// 购买战斗机会
    /// </summary>
    public void ReqBuyChance()
    {
        //是否满足条件(符合购买条件会友提示)
        CSVTopArenaConf.Item curItem = CSVTopArenaConf.Instance().GetItem(1);
        // Checks run in this order: money against nBuyChancePrice, current chances against
        // nMaxBattleChance, then purchases against nBuyChanceMaxTime. The first check that fails
        // shows its notice and stops the request. The last two checks read the stored profile.
        if (SYSInfoSystem.Instance().GetMoney() < curItem.nBuyChancePrice)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.MoneyNotEnough);
            return;
        }
        if (Singleton<SYSTopArenaSystem>.Instance().GetCurBattleChance() >= curItem.nMaxBattleChance)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TopArena08);
            return;
        }
        if (Singleton<SYSTopArenaSystem>.Instance().GetCurChanceBuyCount() >= curItem.nBuyChanceMaxTime)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TopArena09);
            return;
        }
        sanguoprotocol.GameEvent _event = new sanguoprotocol.GameEvent();
        _event.eventtype = (int)ETopArenaEvent.TopArenaEvent_BuyChance;
        Game.Instance().GetNetMsgSender().Send(_event, ProtocolType.CS_TOPARENA);
    }

    /// <summary>
    /// 获取赛季时间(策划表Time)
    /// </summary>
    /// <returns></returns>
    public string GetSeasonTime()
    {
        string strTime = string.Empty;
        CSVTopArenaConf.Item curItem = CSVTopArenaConf.Instance().GetItem(1);
        // For a profile whose iSeasonId is 0, the text comes from strOpenTime in config item 1,
        // not from server times. The value must split on '|' into exactly six fields, and fields
        // 1, 2 and 4 fill UI_Arena_Open_Tip; any other count gives an empty string.
        if (kSCTopArena != null && kSCTopArena.iSeasonId == 0)
        {
            //第一赛季
            string[] nOpenTime = curItem.strOpenTime.Trim().Split('|');
            if (nOpenTime.Length != 6)
            {
                strTime = string.Empty;
            }
            else
            {
                strTime = string.Format(ConstString.UI_Arena_Open_Tip, nOpenTime[1], nOpenTime[2], nOpenTime[4]);
            }
            return strTime;
        }

        ulong endtime = kSCTopArena == null ? 0 : kSCTopArena.uiSeasonEndTime;
        // The season start is the end time minus nPeriod days, e.g. nPeriod 7 gives end minus
        // 604800 seconds. The subtraction is unsigned, so an end time of 0 is treated as no data
        // and, like an exact 0 result, gives an empty start date.
        string bgtime = (endtime == 0 || (endtime - 3600 * 24 * (ulong)curItem.nPeriod) == 0) ? string.Empty : UT_TimeSystem.FormatTime(endtime - 3600 * 24 * (ulong)curItem.nPeriod, "yyyy/MM/dd");
        // One second is taken off the end time so the shown end date is the last day still inside
        // the season. An end time of 0 gives an empty string.
        string edtime = (endtime == 0 || (endtime - 1) == 0) ? string.Empty : UT_TimeSystem.FormatTime(endtime - 1, "yyyy/MM/dd");
        // Even when both dates are empty the template is still formatted, so the caller always
        // gets a string back.
        strTime = string.Format(ConstString.UI_CardOperation_Notice7, bgtime, edtime);
        return strTime;
    }

    /// <summary>
    /// 转换成二进制
    /// </summary>
    /// <param name="iRewardRecord"></param>
    /// <returns></returns>
    public string ConvertBinaryToString(int iRewardRecord)
    {
        // Returns the base-2 text of the record, so 6 becomes "110"; a negative value gives all 32
        // bits in two's complement.
        return Convert.ToString(iRewardRecord, 2);
    }

    /// <summary>
    /// 获取已经开启的奖励进度数
    /// </summary>
    /// <param name="iRewardRecord"></param>
    /// <returns></returns>
    public int GetActiveRewardProgresses(int iRewardRecord)
    {
        // The count equals the position of the highest set bit: 5 is "101", which gives 2; 0 and 1
        // are "0" and "1", which both give 0; a negative record gives 31.
        string arr = Convert.ToString(iRewardRecord, 2);
        int count = arr.Length - 1;
        if (count < 0)
        {
            return 0;
        }
        return count;
    }

    /// <summary>
    /// 根据积分获得对应称号道具ID
    /// </summary>
    /// <param name="nScore"></param>
    public CSVTopArenaTitle.Item GetCSVTopArenaTitleItemByScore(int nScore)
    {
        // Copies the table in enumeration order and scans from the end, returning the first item
        // whose nScore is at or below the score. With thresholds 0, 100 and 200 in that order, a
        // score of 150 returns the 100 item. This is the highest reached title only if the table
        // enumerates by ascending score. The result is null when no threshold is met or the table
        // is empty.
        CSVTopArenaTitle.Item titleItem = null;
        List<CSVTopArenaTitle.Item> items = new List<CSVTopArenaTitle.Item>();
        foreach (var kItemPair in CSVTopArenaTitle.Instance().m_kItems)
        {
            items.Add(kItemPair.Value);
        }
        for (var i = items.Count - 1; i >= 0; i--)
        {
            if (nScore >= items[i].nScore)
            {
                titleItem = items[i];
                break;
            }
        }
        return titleItem;
    }

    /// <summary>
    /// 获取最大的次数
    /// </summary>
    /// <returns></returns>
    public int Get_Max_TopArena_Count()
    {
        CSVTopArenaConf.Item curItem = CSVTopArenaConf.Instance().GetItem(1);
        int count = curItem.nMaxBattleChance;
        return count;
    }

    /// <summary>
    /// 获取当前战斗机会
    /// </summary>
    public int GetCurBattleChance()
    {
        // This getter and the next two read kSCTopArena directly, so they need a profile to have
        // been received.
        int count = kSCTopArena.iBattleChance;
        return count;
    }

    /// <summary>
    /// 获取当前机会购买次数
    /// </summary>
    /// <returns></returns>
    public int GetCurChanceBuyCount()
    {
        int count = kSCTopArena.iChanceBuyCount;
        return count;
    }

    /// <summary>
    /// 是否未进入过巅峰战宠模块
    /// </summary>
    /// <returns></returns>
    public bool GetIsNewSeason()
    {
        bool status = kSCTopArena.bIsNewSeason;
        return status;
    }

    /// <summary>
    /// 在布阵上清除之前有的战斗力
    /// </summary>
    public void InitDefendTroop()
    {
        // The plan in use is saved before anything changes so that it can be requested back at the
        // end.
        int iNowSelectPlanIndex = Singleton<SYSBuduiSystem>.Instance().GetUsingPlan();
        CSVTopArenaConf.Item curItem = CSVTopArenaConf.Instance().GetItem(1);
        sanguoprotocol.SCDataTroops kTroopData = Singleton<SYSBuduiSystem>.Instance().GetTroopData(GetUsingDefendPlanIndex());
        if (kTroopData == null)
            return;

        //是否已经存在布阵数据
        int iCount = 0;
        // Looks at no more than the first five troop slots and stops at the first valid commander
        // card guid; a null or shorter troop list ends the scan early.
        for (int i = 0; i < 5; ++i)
        {
            if (kTroopData.troops == null || i >= kTroopData.troops.Count)
                break;
            int iGuid = kTroopData.troops[i].commandercardguid;
            if (iGuid == SYSCardSystem.INVALID_GUID)
                continue;
            iCount++;
            break;
        }
        bool bExist = iCount > 0;
        //清空布阵数据
        if (!bExist)
        {
            // When no slot has a commander, the defend plan is requested first and the saved plan
            // second. This order leaves the saved plan as the last one requested.
            Singleton<SYSBuduiSystem>.Instance().OnReqChangePlan(GetUsingDefendPlanIndex());
            Singleton<SYSBuduiSystem>.Instance().OnReqChangePlan(iNowSelectPlanIndex);
        }
    }

    /// <summary>
    /// 获取战宠主题种类数
    /// </summary>
    /// <returns></returns>
    public int GetGodWarriorThemeCount()
    {
        // Counts the distinct nTheme values in the table; an empty table gives 0.
        HashSet<int> themeSet = new HashSet<int>();
        foreach (var csv in CSVTopArenaGodWarrior.Instance().m_kItems)
        {
            themeSet.Add(csv.Value.nTheme);
        }
        return themeSet.Count;
    }

    /// <summary>
    /// 匹配成功时,根据服务端的返回值改变状态
    /// </summary>
    /// <returns></returns>
    public ETopArenaBuzhenMode GetBuzhenMode()
    {
        return m_eBuzhenMode;
    }

    /// <summary>
    /// 匹配成功时,根据获取服务端的返回值改变状态
    /// </summary>
    /// <param name="eMode"></param>
    public void SetBuzhenMode(ETopArenaBuzhenMode eMode)
    {
        this.m_eBuzhenMode = eMode;
    }

    /// <summary>
    /// 按整数值设置布阵模式
    /// </summary>
    /// <param name="nMode"></param>
    public void SetBuzhenMode(int nMode)
    {
        // The integer is cast with no range check, so a value that matches no enum member is still
        // stored.
        this.m_eBuzhenMode = (ETopArenaBuzhenMode)nMode;
    }

    /// <summary>
    /// 获取当前布阵方案
    /// </summary>
    /// <returns></returns>
    public int GetLastBuduiPlan()
    {
        return m_nLastBuduiPlan;
    }

    /// <summary>
    /// 设置当前布阵方案
    /// </summary>
    /// <param name="nLastBuduiPlan"></param>
    public void SetLastBuduiPlan(int nLastBuduiPlan)
    {
        m_nLastBuduiPlan = nLastBuduiPlan;
    }

    /// <summary>
    ///  设置巅峰战宠的背景音乐
    /// </summary>
    public void SetCitySound()
    {
        string sName = string.Empty;
        // The two scene indices that match ELoadingImageType values get a full-path external track
        // at volume 1.0; any other scene plays a short-named track through Play at 0.5.
        if (Application.loadedLevel == (int)ELoadingImageType.ELIT_BOCAN)
        {
            sName = "Audio/City/cityBG/city02";
            AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_SCENE_BGM, sName, true, 1.0f);
        }
        else if (Application.loadedLevel == (int)ELoadingImageType.ELIT_BIG_ROLE)
        {
            sName = "Audio/City/cityBG/city03";
            AudioPlayer.Instance().PlayExternal(AUDIO_TYPE.AT_SCENE_BGM, sName, true, 1.0f);
        }
        else
        {
            sName = "cityBG/city01";
            AudioPlayer.Instance().Play(AUDIO_TYPE.AT_SCENE_BGM, sName, true, 0.5f);
        }
    }

    /// <summary>
    /// 巅峰竞技防守阵容
    /// </summary>
    /// <returns></returns>
    public int GetUsingDefendPlanIndex()
    {
        // Looks up the defend plan registered for the top arena formation type; InitDefendTroop
        // uses this index both to read troops and to switch plans.
        return Singleton<SYSBuduiSystem>.Instance().GetDefendPlanIndex((int)EBuduiType.BuduiType_TopArena);
    }
}
