/*
 * Holds the client-side state for two reward activities, new-player rewards and new-server
 * rewards, and turns it into lists of ComRewardPanelData for the UI. Init registers the two
 * server-reply handlers and scans the quest table once. Each reply is deserialized into its own
 * NewPlayerActiMsg field and broadcast as freshly built panel lists. Building those lists matches
 * the server's progress items against CSVPlayerReturnQuest rows by csvID, and it also recomputes
 * the two red-dot flags. So IsNewPlayerActHaveRewardToGet() and IsNewServerActHaveRewardToGet()
 * only reflect the most recent panel build.
 */
using UnityEngine;
using sanguoprotocol;
using ProtoBuf;
using System.IO;
using System;
using System.Collections.Generic;

/// <summary>
/// The two NewPlayerActiMsg fields stay null until the first matching server reply, so every reader
/// null-checks them except GetCurDays and GetNewServerCurDay.
/// </summary>
public class SYSNewPlayer : Singleton<SYSNewPlayer>
{  
	 //活动最大排名(值服务器都有设定，客户端担心不同步)
     private const int MAX_Rank_Count = 20;
    //新玩家返利活动信息
    private NewPlayerActiMsg m_kNewPlayerInfo = null;
    //开服返利活动信息
    private NewPlayerActiMsg m_kNewServerInfo = null;
   
    //签到活动最大天数(该代码依托表格活动时间)
    public int nMaxLoginDays = 0;
    //有可领取奖品红点
    private bool m_bNewPlayerHasReward = false;
    //有可领取奖品红点
    private bool m_bNewServerHasReward = false;

    /// <summary>
    /// Call this once, before any request is sent, so that replies have a handler and nMaxLoginDays
    /// is ready.
    /// </summary>
    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_NEW_PLAYER_ACTI_INFO, OnRecNewPlayerInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_NEW_SERVER_ACTI_INFO, OnRecNewServerInfo);
        //活动最大登陆天数
        nMaxLoginDays = 0;
        // nMaxLoginDays becomes the largest nBeginDay among the limited-time login rows; for
        // example, rows with days 1, 4 and 7 give 7, and no such rows leave 0.
        foreach (var kCSV in CSVPlayerReturnQuest.Instance().m_kItems)
        {
            CSVPlayerReturnQuest.Item kItem = kCSV.Value;
            if (kItem.nActivityType == (int)EProcess.EPROCESS_Limit &&
                kItem.nNewSerActiType == (int)ENewPlayerUIType.ENP_Login)
            {
                if (this.nMaxLoginDays < kItem.nBeginDay)
                {
                    this.nMaxLoginDays = kItem.nBeginDay;
                }
            }
        }
    }

    //获取新玩家活动列表
    public List<PlayerReturnItem> GetNewPlayerItems(ENewPlayerUIType eType)
    {
        // An empty list, never null, comes back when no data has arrived, the activity is closed
        // (isOpen 0) or there are no progress items.
        List<PlayerReturnItem> kList = new List<PlayerReturnItem>();
        if (m_kNewPlayerInfo == null || m_kNewPlayerInfo.isOpen == 0 || m_kNewPlayerInfo.progressItems == null)
        {
            return kList; 
        }

        foreach (var vObj in m_kNewPlayerInfo.progressItems)
        {
            CSVPlayerReturnQuest.Item kItem = CSVPlayerReturnQuest.Instance().GetItem(vObj.csvID);
            // Progress items whose csvID has no table row are skipped rather than failing.
            if (kItem == null)
                continue;
            if (kItem.nActivityType == (int)EProcess.EPROCESS_Limit && kItem.nNewSerActiType == (int)eType)
            {
                kList.Add(vObj);
            }
        }
        return kList;
    }

    //获取新玩家活动单类型活动是否有可领取奖品
    public bool IsNewPlayerActHaveRewardToGet(ENewPlayerUIType eType, int nIndex)
    {
        // GetNewPlayerItems never returns null, so only the empty check matters here.
        List<PlayerReturnItem> kList = GetNewPlayerItems(eType);
        if (kList == null || kList.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < kList.Count; i++)
        {
            CSVPlayerReturnQuest.Item kItem = CSVPlayerReturnQuest.Instance().GetItem(kList[i].csvID);
            switch (eType)
            {
                // A login entry counts as claimable as soon as it is not yet rewarded; nIndex and
                // nNeedCount are not consulted for this type.
                case ENewPlayerUIType.ENP_Login:
                    {
                        //签到类活动红点显示以玩家本地缓存记录判断
                        if (kList[i].rewarded == false)
                        {
                            return true;
                        }
                        break;
                    }
                case ENewPlayerUIType.ENP_Tast:
                    {
                        // A task entry needs all of the following: its row's nBeginDay equals
                        // nIndex, its count has reached nNeedCount, and it is not yet rewarded.
                        // For example, count 5 against nNeedCount 5 on the matching day gives
                        // true.
                        if (kItem != null && kItem.nBeginDay == nIndex && kList[i].rewarded == false && kList[i].count >= kItem.nNeedCount)
                        {
                            return true;
                        }
                        break;
                    }
            }
        }
        return false;
    }
	
	//向服务器请求新玩家活动数据
    public void OnReqNewPlayerInfo()
    {
        sanguoprotocol.GameEvent kNewGameEvent = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(kNewGameEvent, ProtocolType.CS_NEW_PLAYER_ACTI_INFO);
        // Waits on the same SC_ message id that OnRecNewPlayerInfo handles.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_NEW_PLAYER_ACTI_INFO, 0.1f, 5f);
    }
	
	//向服务器请求开服返利数据
    public void OnReqNewServerInfo()
    {
        sanguoprotocol.GameEvent kNewGameEvent = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(kNewGameEvent, ProtocolType.CS_NEW_SERVER_ACTI_INFO);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_NEW_SERVER_ACTI_INFO, 0.1f, 5f);
    }

    //接收新玩家活动信息
    private void OnRecNewPlayerInfo(int iMsgType, MemoryStream kStream)
    {		
        // Replaces the whole cached message each time, then rebuilds every new-player panel; that
        // rebuild also resets and recomputes m_bNewPlayerHasReward.
        m_kNewPlayerInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(NewPlayerActiMsg)) as NewPlayerActiMsg;
        //广播        
        MessageHelper.Broadcast(MessageName.MN_NewPlayer_RefreshData, GetNewCharComRewardPanelData());              
    }
    //接收开服返利信息
    private void OnRecNewServerInfo(int iMsgType, MemoryStream kStream)
    {
        m_kNewServerInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(NewPlayerActiMsg)) as NewPlayerActiMsg;
        // Unlike the new-player handler, this one only broadcasts while the activity is open. When
        // it is closed, the data is still cached, but listeners and the red-dot flag are not
        // refreshed.
        if (m_kNewServerInfo.isOpen == 1)
        {
            //广播        
            MessageHelper.Broadcast(MessageName.MN_NewServer_RefreshData, GetNewServerComRewardPanelData());          
        }
    }

    //开服返利天数变化刷新界面
    public void OnNewServerActivityUpdate()
    {
        // Rebuilds from the cached m_kNewServerInfo without asking the server, so day-dependent
        // text and rank rewards follow the current curDay.
        MessageHelper.Broadcast(MessageName.MN_NewServer_RefreshData, GetNewServerComRewardPanelData());          
    }
    
    //是否开放
    public bool IsNewPlayerActOpen()
    {
        if (m_kNewPlayerInfo == null)
        {
            return false;
        }

        // Only the value 1 means open.
        return m_kNewPlayerInfo.isOpen == 1;
    }

    //是否开放
    public bool IsNewServerActOpen()
    {
        if (m_kNewServerInfo == null)
        {
            return false;
        }
        return m_kNewServerInfo.isOpen == 1;
    }

    //获取当前天数
    public int GetCurDays()
    {
        // Reads m_kNewPlayerInfo directly, so it assumes a new-player reply has already arrived.
        return m_kNewPlayerInfo.curDay;
    }

    //获取每日信息(新玩家活动)
    public ComRewardPanelData GetNewPlayerComRewardData(ENewPlayerUIType eType, int nDay)
    {
        ComRewardPanelData kPanelData = new ComRewardPanelData();
        // The login page gets a fixed banner name; task pages put the day, converted by
        // GetChineseNum, into the banner.
        kPanelData.strBannerName = eType == ENewPlayerUIType.ENP_Login ? ConstString.UI_NewPlayer_01 : string.Format(ConstString.UI_NewPlayer_02, SYSInfoSystem.Instance().GetChineseNum(nDay));
        //文字说明只显示给未开放该档的玩家
        kPanelData.strBannerContent = GetCurDays() >= nDay ? string.Empty : SYSInfoSystem.Instance().SetColor(string.Format(ConstString.UI_NewPlayer_04,nDay),ETextColor.ETC_Red);
        kPanelData.strTexBanner = eType == ENewPlayerUIType.ENP_Login ? "UI/Activity/New_activity03_tex" : "UI/Activity/New_activity04_tex";
        kPanelData.strTexItemBg = eType == ENewPlayerUIType.ENP_Login ? "Common/Bg/bg_NewActivity_Button01_Tex" :"Common/Bg/bg_NewActivity_Button02_Tex";
        kPanelData.kListReward = new List<ComRewardData>();
        kPanelData.ePanelType = ComRewardPanelType.ECRPT_StageReward;
        kPanelData.kListStringParams.Add(ConstString.UI_NewPlayer_03);
        //获取所有该类型活动项数据
        List<PlayerReturnItem> kList = GetNewPlayerItems(eType);

        //获取对应档的项
        List<CSVPlayerReturnQuest.Item> kTList = new List<CSVPlayerReturnQuest.Item>();
        // Rows come from the static table, not from the server list, so every configured row
        // appears even if the server sent no progress for it.
        foreach (var kCSV in CSVPlayerReturnQuest.Instance().m_kItems)
        {
            CSVPlayerReturnQuest.Item kItem = kCSV.Value;
            switch (eType)
            {
                case ENewPlayerUIType.ENP_Login:
                    {
                        if (kItem.nActivityType == (int)EProcess.EPROCESS_Limit &&
                            kItem.nNewSerActiType == (int)eType)
                        {
                            kTList.Add(kItem);
                        }
                        break;
                    }
                case ENewPlayerUIType.ENP_Tast:
                    {
                        if (kItem.nActivityType == (int)EProcess.EPROCESS_Limit &&
                            kItem.nNewSerActiType == (int)eType)
                        {
                            // A task row with nBeginDay 0 appears on every day's page, alongside
                            // the rows for that exact day.
                            if (kItem.nBeginDay == nDay || kItem.nBeginDay == 0)
                            {
                                kTList.Add(kItem);
                            }
                        }
                        break;
                    }
            }
        }
            
        // Each table row becomes one reward entry; its progress and claimed state come from the
        // server item with the same csvID.
        for (int i = 0; i < kTList.Count; i++)
        {
            //自身数据
            ComRewardData kRewardData = new ComRewardData();
            int nMyValue = 0;
            bool bHaveGetReward = false;

            //活动数据已领取对应id项
            for (int j = 0; j < kList.Count; j++)
            {
                if (kList[j].csvID == kTList[i].id)
                {
                    // A row with no matching server item keeps nMyValue 0 and bHaveGetReward
                    // false.
                    nMyValue = kList[j].count;
                    bHaveGetReward = kList[j].rewarded;
                    break;
                }
            }
            kRewardData.strTitle = SYSInfoSystem.Instance().GetComRewardTitle(EComSystemType.ECST_JiFen, kTList[i].nQuestType, nMyValue, kTList[i].nNeedCount, kTList[i].nBeginDay, 0);
			//特殊处理
			kRewardData.eState = SYSInfoSystem.Instance().GetComRewardState(nMyValue,kTList[i].nNeedCount,bHaveGetReward,kTList[i].nQuestType);
            // The flag only ever moves from false to true here; GetNewCharComRewardPanelData
            // resets it before a full rebuild, so it ends true if any entry on any page is in the
            // EABT_Enable state.
            if(m_bNewPlayerHasReward == false && kRewardData.eState == EActivityrRewardState.EABT_Enable)
                m_bNewPlayerHasReward = true;
            //签到类活动无可领取标记
            kPanelData.bShowPormpt = IsNewPlayerActHaveRewardToGet(eType, nDay);
            
            kRewardData.kListData = SYSInfoSystem.Instance().GetComRewardResData(kTList[i].nReward1, kTList[i].nReward2, kTList[i].nReward3);
            // The row id is stored as the entry's first int parameter, next to the click callback
            // OnReqNewPlayerReward.
            kRewardData.kListIntParams.Add(kTList[i].id);
            kRewardData.nNeedValue = kTList[i].nNeedCount;
            kRewardData.nMyValue = nMyValue;
            kRewardData.m_kEventClickButton = OnReqNewPlayerReward;
            kPanelData.kListReward.Add(kRewardData);
        }
        return kPanelData;
    }

	//领取新玩家返利奖品
    void OnReqNewPlayerReward(int nParam1, int nParam2, List<int> nParam3)
    {	
        sanguoprotocol.GameEvent kNewGameEvent = new GameEvent();
		// Only nParam1 is sent to the server; nParam2 and nParam3 are ignored.
		kNewGameEvent.intparam = new List<int>();
        kNewGameEvent.intparam.Add(nParam1);
        Game.Instance().GetNetMsgSender().Send(kNewGameEvent, ProtocolType.CS_NEW_PLAYER_ACTI_REWARD);
        // The screen wait is tied to the info reply, the message that OnRecNewPlayerInfo handles,
        // not to a reward-specific reply.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_NEW_PLAYER_ACTI_INFO, 0.1f, 5f);
    }

    //获取所有分数类面板数据(新玩家)
    public List<ComRewardPanelData> GetNewCharComRewardPanelData()
    {
        List<ComRewardPanelData> kListData = new List<ComRewardPanelData>();
        // Reset before rebuilding, because GetNewPlayerComRewardData only ever sets this flag to
        // true.
        m_bNewPlayerHasReward = false;
        //获取登陆数据
        kListData.Add(GetNewPlayerComRewardData(ENewPlayerUIType.ENP_Login, 0));
        for (int i = 0; i < GetNewPlayerTaskDays(); i++)
        {
            //获取每天任务数据
            kListData.Add(SYSNewPlayer.Instance().GetNewPlayerComRewardData(ENewPlayerUIType.ENP_Tast, i+1));
        }
        return kListData;
    }

	//获取激活任务的天数
    private int GetNewPlayerTaskDays()
    {
        int nDays = 0;
        foreach (var kCSV in CSVPlayerReturnQuest.Instance().m_kItems)
        {
            CSVPlayerReturnQuest.Item kItem = kCSV.Value;
            // Unlike the other scans, this one does not filter on nActivityType.
            if (kItem.nNewSerActiType == (int)ENewPlayerUIType.ENP_Tast)
            {
                // nDays rises by one for each task row whose nBeginDay exceeds the count so far.
                // For example, rows with days 1, 2, 2 and 3 in that order give 1, 2, 2 and then 3.
                // The result therefore depends on the table's iteration order.
                if (kItem.nBeginDay > nDays)
                {
                    nDays++;
                }
            }
        }
        if (nDays == 0)
        {
            // With no task rows at all, the page count falls back to 7.
            nDays = 7;
        }
        return nDays;
    }

	//获取开服返利面板数据
    public  List<ComRewardPanelData>  GetNewServerComRewardPanelData()
    {        
        List < ComRewardPanelData > kListData = new  List <ComRewardPanelData> ();
        // Reset before the scan below, which can only set the flag to true.
        m_bNewServerHasReward = false;

        //数据有效
        if (m_kNewServerInfo != null && m_kNewServerInfo.progressItems != null)
        {
            for (int i = 0; i < m_kNewServerInfo.progressItems.Count; i++)
            {
                CSVPlayerReturnQuest.Item kItem = CSVPlayerReturnQuest.Instance().GetItem(m_kNewServerInfo.progressItems[i].csvID);
                ComRewardPanelData kPanelData = new ComRewardPanelData();;
                //排名类活动
                kPanelData.strBannerName = ConstString.Lan(("UI_NewServer0" + kItem.nNewActivityType));
                kPanelData.ePanelType = ComRewardPanelType.ECRPT_Rank;
                // Every rank panel gets the same reward list, chosen by the current new-server
                // day.
                kPanelData.kListReward = GetNewServerRankReward();
                // The progress item's count is passed on as a time value; 0 gives an empty title.
                kPanelData.strTitle = GetNewServerRankRewardTime(m_kNewServerInfo.progressItems[i].count);
                kPanelData.kListStringParams.Add(ConstString.UI_NewPlayer_05);
                kPanelData.kListIntParams.Add(MAX_Rank_Count);
                kListData.Add(kPanelData);
            }
        }

        //获取开服活动列表数据
        List<sanguoprotocol.ActivityInfoData> kActList = Singleton<SYSActivitySystem>.Instance().GetActivityInfoData();

        //开服活动列表
        List<int> kNewServerActivityList = new List<int>();
        for (int i = 0; i < kActList.Count; i++)
        {
            if (kActList[i] == null)
            {
                continue;
            }
            int nActivityID = kActList[i].iID;
            if (!Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(nActivityID))
            {
                continue;
            }
            // An activity is kept only if it is open, shown as a HuoDong activity, present in
            // CSVActivity as a limited activity, marked as a new-server activity, and not already
            // listed.
            if (Singleton<SYSActivitySystem>.Instance().IsNormalActivity((EActivityType)kActList[i].iType) != EActivityShowType.EAST_HuoDong)
            {
                continue;
            }
            CSVActivity.Item kCSVActivityItem = CSVActivity.Instance().GetItem(nActivityID);
            if (kCSVActivityItem == null)
            {
                continue;
            }

            if (kCSVActivityItem.nType != (int)EActivityType.EAT_LimitActivity)
            {
                continue;
            }

            // 只显示新开服活动
            if (Singleton<SYSActivitySystem>.Instance().IsNewServerActivity(nActivityID) == false)
            {
                continue;
            }
            //已显示类型(消费或者充值类型，只显示最低一档)
            if (kNewServerActivityList.Contains(nActivityID))
            {
                continue;
            }
            kNewServerActivityList.Add(nActivityID);
        }
        //每项活动仅显示最低值一档的活动信息
        for (int i = 0; i < kNewServerActivityList.Count; i++)
        {
            CSVActivity.Item kCSVActivityItem = CSVActivity.Instance().GetItem(kNewServerActivityList[i]);
            if (kCSVActivityItem == null)
            {
                continue;
            }
            int nActivityType = kCSVActivityItem.nType;
			
            //通过游戏服务器的活动ID判断所有奖励过的
            ComRewardPanelData kPanelData = Singleton<SYSActivitySystem>.Instance().GetActivityComRewardPanelData(kNewServerActivityList[i]);
            if (kPanelData != null && kPanelData.kListReward != null)
            {
                for (int j = 0; j < kPanelData.kListReward.Count; j++)
                {
                    if (kPanelData.kListReward[j].eState == EActivityrRewardState.EABT_Enable && m_bNewServerHasReward == false)
                    {
                        //开服返利只要一个红点
                        m_bNewServerHasReward = true;
                        break;
                    }
                }
            }
            //积分商店活动
            if (Singleton<SYSActivitySystem>.Instance().IsJiFenStoreActivity(kNewServerActivityList[i]))
            {
                //添加颜色底板tex
                ComRewardData kAddData = new ComRewardData();
                kAddData.kListstrParams.Add("UI/FunctionIcon/ShangCheng01_Tex");
                // strUIIndex must hold at least three '|'-separated integers; they become the
                // store entry's int parameters. With fewer than three, a debug message is shown
                // and this whole panel is left out of the result. int.Parse throws if a part is
                // not a number.
                string[] nArray = kCSVActivityItem.strUIIndex.Split('|');
                if (nArray.Length < 3)
                {
                    SYSInfoSystem.Instance().ShowDebugInfo("ActivityID "+kNewServerActivityList[i]+" uiIndex error,need 3 params");
                    continue;
                }
                kAddData.kListIntParams.Add(int.Parse(nArray[0]));
                kAddData.kListIntParams.Add(int.Parse(nArray[1]));
                kAddData.kListIntParams.Add(int.Parse(nArray[2]));
                //添加点击跳转消息
                kAddData.m_kEventClickButton = Singleton<UIManager>.Instance().OnShowStoreUI;
                kPanelData.kListReward.Add(kAddData);
            }
            //添加限时标记
            kPanelData.kListStringParams.Add(string.Format(ConstString.UI_NewServer10,GetNewServerComEndTime()));
            kListData.Add(kPanelData);
        }
        return kListData;
    }
    //获取排名活动列表数据
    private List<ComRewardData> GetNewServerRankReward()
    {
        List<ComRewardData> kListData = new List<ComRewardData>();
        // Takes the first table row, in the table's iteration order, whose nDay is greater than
        // the current new-server day. Each of that row's reward mails becomes one entry, and the
        // scan then stops. If no row qualifies, the list is empty.
        foreach (var kCSV in CSVNewSerTopListReward.Instance().m_kItems)
        {
            CSVNewSerTopListReward.Item kItem = kCSV.Value;
            if (kItem.nDay <= GetNewServerCurDay())
            {
                continue;
            }
            for (int i = 0; i < kItem.arrRewardMails.Length; i++)
            {
                ComRewardData kReward = new ComRewardData();
                kReward.kListData = SYSInfoSystem.Instance().FillMailAttachment(kItem.arrRewardMails[i]);
                kListData.Add(kReward);
            }
            break;
        }
        return kListData;
    }

    //获取排名活动时间
    private string GetNewServerRankRewardTime(int nTime)
    {
        if (nTime == 0)
        {
            return string.Empty;
        }
        // The value is converted with UT_TimeSystem.CTimeToDate and shown as unpadded
        // year/month/day inside the UI_NewServer07 text.
        DateTime kEndTime = UT_TimeSystem.CTimeToDate((ulong)nTime);
        string strEndTime = kEndTime.Year + "/" + kEndTime.Month + "/" + kEndTime.Day;
        return string.Format(ConstString.UI_NewServer07,strEndTime);
    }

    //获取当前开服天数
    private int GetNewServerCurDay()
    {
        // Reads m_kNewServerInfo directly, so a new-server reply must already have arrived.
        return m_kNewServerInfo.curDay;
    }

    //开服返利是否有满足领取条件的活动(领取条件下开服返利只有一项有值)
    public bool IsNewServerActHaveRewardToGet()
    {
        // Only valid after GetNewServerComRewardPanelData has run, since that method computes the
        // flag.
        return m_bNewServerHasReward;
    }

	//获取新玩家是否有可领取奖品
    public bool IsNewPlayerActHaveRewardToGet()
    {
        // Only valid after GetNewCharComRewardPanelData has run; the flag is not recomputed when
        // read.
        return m_bNewPlayerHasReward;
    }
	
	//获取活动限时
    public string GetNewServerComEndTime()
    {
        int nEndDay = 0;
        // nEndDay comes from the first ERAT_Process row in iteration order, or stays 0 if there is
        // none.
        foreach (var kCSV in CSVPlayerReturnQuest.Instance().m_kItems)
        {
            CSVPlayerReturnQuest.Item kItem = kCSV.Value;
            if (kItem.nNewActivityType != (int)EReturnActivityType.ERAT_Process)
            {
                continue;
            }
            nEndDay = kItem.nEndDay;
            break;
        }

        // Counts the current day as well; for example, nEndDay 7 and curDay 3 give 5 days.
        int nDays = nEndDay - GetNewServerCurDay() + 1;

        // Adds nDays whole days, in seconds, to the server time plus the offset from
        // GetTimeSpanOffset, then formats the result as unpadded year/month/day.
        DateTime kNowTime = UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime() + (ulong)SYSInfoSystem.Instance().GetTimeSpanOffset() + (ulong)nDays * 24 * 60 * 60);
        return kNowTime.Year + "/" + kNowTime.Month + "/" + kNowTime.Day;
    }
}
