/*
 * Tracks the returning-player event: the server's return info, its daily and stage reward quests,
 * and the flow for binding a caller. OnReqReturnInfo asks for info; the reply is stored, the
 * PlayerReturn dirty flag is raised, and the server day is recorded the first time. Binding takes
 * two round trips: SendBindCaller, then a query reply shown as a confirm dialog, then
 * SendBindCallerConfirm on accept, then a final reply shown as a message. m_setCallerExpireTime is
 * set when the first request goes out and is reset by either reply. Reward queries split return
 * items by the CSV daily flag and build the reward panel data from them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using sanguoprotocol;

public class SYSPlayerReturn : Singleton<SYSPlayerReturn>
{
    // 玩家回流信息的回包
    private PlayerReturnMsg m_returnInfo = null;

    // 点击绑定玩家的界面设置绑定请求的超时时间
	public ulong  m_setCallerExpireTime = 0;

    // 登录的东八区时间，用于判断是否要发送每日刷新请求
    private int m_nCurDay = 0;

    public SYSPlayerReturn() { }

	/// <summary>
	/// Registers the three server replies. This must run before any request is sent.
	/// </summary>
	public void Init()
	{
        MessageDispatcher.Instance().RegeditMsgFunc(MessageCode.SC_PLAYER_RETURN_INFO, OnRecvReturnInfo);
        MessageDispatcher.Instance().RegeditMsgFunc(MessageCode.SC_SET_CALLER_RESP, OnRecvBindInfoQuery);
        MessageDispatcher.Instance().RegeditMsgFunc(MessageCode.SC_SET_CALLER_CONFIRM_RESP, OnRecvBindInfo);
	}

    PlayerReturnMsg parseResp(MemoryStream kStream)
    {
        // The result may be null if the stream does not deserialize.
        PlayerReturnMsg kMsg = (PlayerReturnMsg)NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(PlayerReturnMsg));
        return kMsg;
    }

    public void OnReqReturnInfo()
    {
        GameEvent msg = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_PLAYER_RETURN_INFO);
    }

    private void OnRecvReturnInfo(int iMsgType, MemoryStream kStream)
    {
        m_returnInfo = parseResp(kStream);

        // Views watching DTI_PlayerReturn refresh when the flag is raised.
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_PlayerReturn);

		// 登录的时候请求一次
		if(m_nCurDay == 0)
		{
			// Set only while still 0, so later info replies keep the first day until
			// SetLastRecordTime changes it.
			m_nCurDay = Singleton<UT_TimeSystem>.Instance().GetServerDateTime().Day;
		}
    }

    // 收到玩家回流绑定信息的查询回包
    private void OnRecvBindInfoQuery(int iMsgType, MemoryStream kStream)
    {
        // Any reply ends the pending request window opened by SendBindCaller.
        m_setCallerExpireTime = 0;

        GameEvent msg = (GameEvent)NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent));
        // eventtype 0 means success. Codes 104 and 105 have their own error text, and every other
        // code shows the generic caller error.
        if(msg.eventtype != 0)
        {
			Debug.Log("Invalid caller query:" + msg.eventtype);
			//回流玩家的查询协议也会返回这两个错误码
			if(msg.eventtype == 104)
			{
				Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_PLAYER_RETURN_ERROR_3);
			}
			else if(msg.eventtype == 105)
			{
				Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_PLAYER_RETURN_ERROR_4);
			}
			else
			{
				Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_PLAYER_CALLER_ERROR);
			}
        }
        else
        {
            // On success, strparam[0] fills the confirmation text. Accepting the dialog sends the
            // confirm request.
            string tips = string.Format(ConstString.UI_PLAYER_RETURN_BIND_QUERY, msg.strparam[0]);
            Singleton<UIManager>.Instance().ShowConfirmAskUI(tips, OnConfirmBind, OnCancel);
        }
    }

    private void OnConfirmBind()
    {
        SendBindCallerConfirm();
    }

    private void OnCancel()
    {
    }

    // 收到回流绑定的确认回包
    private void OnRecvBindInfo(int iMsgType, MemoryStream kStream)
    {
        m_setCallerExpireTime = 0;

        GameEvent msg = (GameEvent)NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent));
        // strparam[0] fills the success message.
        string tips = string.Format(ConstString.UI_PLAYER_RETURN_BIND_OK, msg.strparam[0]);
        Singleton<UIManager>.Instance().ShowMessageUI(tips);
    }

    public PlayerReturnMsg GetReturnInfo()
    {
        return m_returnInfo;
    }

    // 拿到每日或者登录阶段二奖励任务
    public List<PlayerReturnItem> GetReturnItems(bool daily)
    {
        // 回流系统没开启或者回流已经结束
        List<PlayerReturnItem> result = new List<PlayerReturnItem>();
        // An empty list is returned when there is no info yet, when returnType is 0, or when the
        // item list is missing.
        if((m_returnInfo == null) || (m_returnInfo.returnType == 0) || (m_returnInfo.returnItems == null))
            return result;

        // 根据csv 类型和参数区分是每日还是阶段奖励
        foreach(PlayerReturnItem item in m_returnInfo.returnItems)
        {
            CSVPlayerReturnQuest.Item csv = CSVPlayerReturnQuest.Instance().GetItem(item.csvID);
            if(csv != null)
            {
				// An item is daily when its CSV nIsDaily is 1. Items without a CSV row go into
				// neither list.
				bool isDaily = (csv.nIsDaily == 1);
				if(daily == isDaily)
				{
                    result.Add(item);
				}
            }
        }

        return result;
    }

    // 返回绑定的玩家ID，未绑定返回0
    public int GetCallerID()
    {
        if(m_returnInfo != null)
            return m_returnInfo.callerPlayerID;

        return 0;
    }

	// isDaily true：判断每日任务  false：判断阶段二任务
	public bool IsHaveRewardToGet(bool isDaily)
	{
		List<PlayerReturnItem> items = GetReturnItems(isDaily);
		if((items == null) || (items.Count == 0))
			return false;

		// A reward can be claimed when the item has not been rewarded and its count has reached
		// nNeedCount. For example, count 3 with need 3 returns true.
		for(int i = 0; i < items.Count; i++)
		{
			CSVPlayerReturnQuest.Item csv = CSVPlayerReturnQuest.Instance().GetItem(items[i].csvID);
			if(csv != null)
			{
				if((!items[i].rewarded) && (items[i].count >= csv.nNeedCount))
				{
					return true;
				}
			}
		}

		return false;
	}

	#region 请求回流奖励
	public void SendGetRewardMsg(int questID)
    {
        GameEvent msg = new GameEvent();
        msg.eventtype = 0;
        msg.intparam = new List<int>();
        msg.intparam.Add(questID);

        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_PLAYER_RETURN_GET_REWARD);
    }
	#endregion

	#region 回流绑定
	// 发起绑定回流玩家的请求： friendID是绑定的回流玩家ID
    public void SendBindCaller(int friendID)
    {
        GameEvent msg = new GameEvent();
        msg.eventtype = 0;
        msg.intparam = new List<int>();
        msg.intparam.Add(friendID);

        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_PLAYER_RETURN_SET_CALLER);

        // Suppresses the waiting screen while the query reply is pending, using the parameters 0
        // and 3 seconds.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(MessageCode.SC_SET_CALLER_RESP, 0f, 3f);

        // 考虑到CD时间和网络延时，设置4秒的超时
        m_setCallerExpireTime = Singleton<UT_TimeSystem>.Instance().GetServerTime() + 4;
    }

    // 发起绑定回流玩家的确认请求
    public void SendBindCallerConfirm()
    {
        GameEvent msg = new GameEvent();
        msg.eventtype = 0;
        msg.intparam = new List<int>();

        // The confirm request carries an empty parameter list.
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_PLAYER_SET_CALLER_CONFIRM);
    }
	#endregion

	#region 回流奖励面板
	public ComRewardPanelData GetPlayerReturnComRewardData(EReturnUIType eType)
	{
		ComRewardPanelData kData = new ComRewardPanelData();
		kData.strBannerName = (eType == EReturnUIType.ERT_DAILY ? ConstString.UI_PLAYER_RETURN_DAILY : ConstString.UI_PLAYER_RETURN_7DAY );
		kData.strBannerContent = string.Empty;
		kData.strTexBanner = string.Empty;
		kData.kListReward = new List<ComRewardData>();
		kData.ePanelType = ComRewardPanelType.ECRPT_StageReward;
        PlayerReturnMsg msg = Singleton<SYSPlayerReturn>.Instance().GetReturnInfo();
        var remainTime = 0;
		// The remaining time is clamped to 0 once closeDate has passed.
		if(Singleton<UT_TimeSystem>.Instance().GetServerTime() < msg.closeDate)
        {
            remainTime = (int)(msg.closeDate - Singleton<UT_TimeSystem>.Instance().GetServerTime());
        }
		kData.kListStringParams.Add(  string.Format(ConstString.UI_PLAYER_RETURN_LEFT_DAYS, Singleton<UT_TimeSystem>.Instance().FormatCountdown(remainTime, true) ) );
		kData.kListStringParams.Add(ConstString.UI_PLAYER_RETURN_DAILY_REFRESH_TIME);
		
        List<PlayerReturnItem> listReturnItem = GetReturnItems(eType == EReturnUIType.ERT_DAILY);
		for( int i = 0; i < listReturnItem.Count; ++i )
		{
			ComRewardData kReward = new ComRewardData();
			
			CSVPlayerReturnQuest.Item kCSVQuestItem = CSVPlayerReturnQuest.Instance().GetItem( listReturnItem[i].csvID );
			if( null == kCSVQuestItem ) { continue; }
            kReward.strTitle = SYSInfoSystem.Instance().GetComRewardTitle(EComSystemType.ECST_JiFen, kCSVQuestItem.nQuestType, listReturnItem[i].count, kCSVQuestItem.nNeedCount, kCSVQuestItem.nBeginDay, 0);
            // On a LAN connection, the CSV id is appended to each title.
            if (SYSServerSystem.Instance().BeConnectLan)
            {
                kReward.strTitle += "  CSVID = " + listReturnItem[i].csvID;
            }
			kReward.eState = SYSInfoSystem.Instance().GetComRewardState( listReturnItem[i].count, kCSVQuestItem.nNeedCount, listReturnItem[i].rewarded, kCSVQuestItem.nQuestType );
			// The prompt is recalculated for each item, but it always gives the same result for
			// the same eType.
			kData.bShowPormpt = IsHaveRewardToGet((eType == EReturnUIType.ERT_DAILY));
			kReward.kListData = SYSInfoSystem.Instance().GetComRewardResData(kCSVQuestItem.nReward1, kCSVQuestItem.nReward2, kCSVQuestItem.nReward3);
            kReward.m_kEventClickButton = OnReqReward;
			kData.kListReward.Add( kReward );
		}
		return kData;
	}

    private void OnReqReward(int nParam1, int nParam2, List<int> nParam3)
	{
	}

    public void SetLastRecordTime(int nDay)
    {
        // Lets other code move the recorded day forward, which also stops OnRecvReturnInfo from
        // setting it again while it is non-zero.
        m_nCurDay = nDay;
    }

    public int GetLastRecordTime()
    {
        return m_nCurDay;
    }
	#endregion
}
