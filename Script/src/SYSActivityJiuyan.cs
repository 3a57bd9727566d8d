/*
 * Drives the banquet activity's red-packet popup from server banquet data and a configured daily
 * hour window. InitEx registers a broadcast formatter and a handler for banquet protocol messages,
 * then reads the start and end hours and the red-packet duration from the banquet table row named
 * by the activity's nParam1. Each banquet message rebuilds the banquet and red-packet snapshots
 * from PlayerData, broadcasts the former and updates the popup. Every Update first recomputes
 * m_bIsRedPacketActStart from server time, then creates, shows, hides or destroys the popup from
 * that flag and the latest red-packet counts.
 */
using System;
using System.IO;
using System.Collections.Generic;


public class SYSActivityJiuyan : SYSAcivityBase
{
    /// <summary>
    /// Popup instance, loaded lazily by UpdateRedPocket and destroyed and nulled once the red
    /// packet is unavailable, so the next activation loads a fresh one.
    /// </summary>
    UnityEngine.GameObject m_kRedPocket = null;
    bool     m_bIsRedPacketActStart = false;
    /// <summary>
    /// Start of the current red-packet window in server seconds, taken from the banquet event's
    /// second uint parameter each time GetRedPacketData runs.
    /// </summary>
    UInt32   m_nRedPacketTimestamp = 0;
    /// <summary>
    /// Start and end hours of the daily banquet window, start inclusive and end exclusive; left at
    /// 0 when config is missing, so no hour ever matches.
    /// </summary>
    int m_nStartTime = 0;
    int m_nEndTime = 0;
    
    int m_nRedPacketPerDuration = 0;

    RedPacketData m_kRedPacketData = new RedPacketData();

    public SYSActivityJiuyan()
    {

    }

    public override bool InitEx(CSVActivity.Item rItem)
    {
        Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_BANQUET, JiuyanBroadcastParse);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_BANQUET, OnUpdateJiuyanData);
        // Returns true even when the banquet row is missing; the time and duration fields then
        // keep their defaults.
        InitTime(rItem);
        InitRedPacketPerDration(rItem);
        return true;
    }

    void InitTime(CSVActivity.Item rItem)
    {
        if(rItem == null)
        {
            return;
        }

        CSVBanquet.Item rBanquet = CSVBanquet.Instance().GetItem(rItem.nParam1);
        if(rBanquet == null)
        {
            return;
        }
        // nActivityTime holds two space-separated whole hours, e.g. "12 14" gives start 12 and end
        // 14; fewer tokens or non-numeric text makes the indexing or int.Parse throw.
        string[] time = rBanquet.nActivityTime.Split(' ');
        m_nStartTime = int.Parse(time[0]);
        m_nEndTime = int.Parse(time[1]);
    }

    void InitRedPacketPerDration(CSVActivity.Item rItem)
    {
        if(rItem == null)
        {
            return;
        }

        CSVBanquet.Item rBanquet = CSVBanquet.Instance().GetItem(rItem.nParam1);
        if(rBanquet == null)
        {
            return;
        }

        m_nRedPacketPerDuration = rBanquet.nDuration;
    }

    private bool JiuyanBroadcastParse(int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput)
	{
        // The first string is the format template and the second fills its {0}; intParam is not
        // read.
        strOutput = string.Format(strParam[0], strParam[1]);
        return true;
	}

    void OnUpdateJiuyanData(int iMsgType, MemoryStream kStream)
    {
        JiuyanData data = GetJiuyanData();
        MessageHelper.Broadcast(MessageName.MN_JiuyanData,data);

        // The snapshot is replaced on every message, including subtype 2, so UpdateRedPocket's
        // visibility check always uses the latest counts.
        m_kRedPacketData = GetRedPacketData();

        // Subtype 1 refreshes the popup's counts; subtype 2 applies the post-click state and shows
        // a notice for states 2 and 3 only.
        if(data.m_eSubType == 1)
        {
            if(m_kRedPocket != null)
            {
                m_kRedPocket.GetComponent<UIRedPacket>().SetData(m_kRedPacketData,m_iAcivityID);
            }
        }
        else if(data.m_eSubType == 2)
        {
            if(m_kRedPocket != null)
            {
                UIRedPacket uiRedPacket = m_kRedPocket.GetComponent<UIRedPacket>();
                if (uiRedPacket != null)
                {
                    uiRedPacket.SetRedPacketState(data.m_nRedPacketStateAfterClick);
                    if(data.m_nRedPacketStateAfterClick == 2)
                    {
                        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Jiuyan_Red_Pack_Is_Empty);
                    }
                    else if(data.m_nRedPacketStateAfterClick == 3)
                    {
                        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Jiuyan_Red_Pack_Time_Is_Over);
                    }
                }
            }
        }
    }

    void OnUpdateRedPacketData()
    {
    }

    JiuyanData GetJiuyanData()
    {
        sanguoprotocol.GameEvent gameEvent = PlayerData.Instance().m_kDataJiuyan;
        if(gameEvent == null)
        {
            return null;
        }

        JiuyanData data = new JiuyanData();
        data.m_eSubType = gameEvent.eventtype;
        data.m_nActivity = gameEvent.intparam[0];
        data.m_nJiuyanLeftCount = gameEvent.intparam[1];
        data.m_nRedPacketLeftCount = gameEvent.intparam[2];
        data.m_nJiuyanValueSum = gameEvent.uintparam[0];
        data.m_nCountDown = gameEvent.intparam[3];
        data.m_nRedPacketPicked = gameEvent.intparam[4];
        data.m_nRedPacketStateAfterClick = gameEvent.intparam[5];

        return data;
    }

    RedPacketData GetRedPacketData()
    {
        sanguoprotocol.GameEvent gameEvent = PlayerData.Instance().m_kDataJiuyan;
        int redPacketLeftCount = gameEvent.intparam[2];
        int jiuyanLeftCount = gameEvent.intparam[1];

        CSVActivity.Item tActivity = Singleton<SYSActivitySystem>.Instance().GetJiuyanActivity();
        if(tActivity == null)
        {
            return null;
        }
        CSVBanquet.Item tBanquet = CSVBanquet.Instance().GetItem(tActivity.nParam1);
        if(tBanquet == null)
        {
            return null;
        }
        // Worked example: nCount 5, 2 banquets left, nRedPacketNums 4 and 5 packets left gives
        // banquetLeft 3, total 20, limit 12 and get count 12 - 5 = 7; the limit grows by
        // nRedPacketNums per banquet held.
        int maxBanquet = tBanquet.nCount;//一轮宴会的最大次数
        int banquetLeft = maxBanquet - jiuyanLeftCount;//已完成的宴会轮次
        int totalRedPacketCount = maxBanquet * tBanquet.nRedPacketNums;
        int maxRedPacketCount = banquetLeft * tBanquet.nRedPacketNums;
        int red_packet_get_count = maxRedPacketCount - redPacketLeftCount;

        RedPacketData data = new RedPacketData();
        data.m_nRedPacketGetCount = red_packet_get_count;
        data.m_nRedPacketLeftCount = redPacketLeftCount;
        data.m_nRedPacketLimitCount = maxRedPacketCount;
        data.m_nRedPacketMostGetCount = totalRedPacketCount;
        // Stored as a side effect so the next Update measures the red-packet window from this
        // timestamp.
        m_nRedPacketTimestamp = gameEvent.uintparam[1];

        return data;
    }

    void UpdateRedPocket()
    {
        // The popup stays only while the window is open and fewer than the all-rounds total have
        // been taken; with total 20, a get count of 20 destroys it.
        if (m_bIsRedPacketActStart && m_kRedPacketData.m_nRedPacketGetCount < m_kRedPacketData.m_nRedPacketMostGetCount)
        {
            if(m_kRedPocket == null)
            {
                m_kRedPocket = ResourceMgr.LoadUIResources("UI/UI_Red_Packet"); 
                m_kRedPocket.GetComponent<UIRedPacket>().SetData(m_kRedPacketData,m_iAcivityID);
            }
            UIRedPacket uiRedPacket = m_kRedPocket.GetComponent<UIRedPacket>();
            if (uiRedPacket != null)
            {
                // Shown only while no click result is recorded and no scene is loading; a recorded
                // result hides it without destroying it.
                if(uiRedPacket.m_eRedPacketStateAfterClick == ERedPacketStateAfterClicked.ERPSAC_None)
                {
                    if (!Game.Instance().IsLoadingScene())
                    {
                        m_kRedPocket.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_kRedPocket.gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_kRedPocket.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if(m_kRedPocket != null)
            {
                m_kRedPocket.SetActive(false);
                UnityEngine.Object.DestroyObject(m_kRedPocket);
                m_kRedPocket = null;
            }
        }
    }

    void UpdataRedPacketTimestamp()
    {
        bool tlogTime = false;
        DateTime beginDateTime = UT_TimeSystem.ServerTimeToDate();
        int beginH = beginDateTime.Hour;
        int beginM = UT_TimeSystem.ServerTimeToDate().Minute;
        if (beginH >= m_nStartTime && beginH < m_nEndTime)
        {
            tlogTime = true;
        }
        ulong serverTimestamp = Singleton<UT_TimeSystem>.Instance().GetServerTime() + (ulong)SYSInfoSystem.Instance().GetTimeSpanOffset();
        // Active only when the server hour is inside the daily window and the offset-adjusted
        // server time lies in [timestamp, timestamp + duration); e.g. timestamp 1000, duration 60:
        // 1000 to 1059 is active, 1060 is not.
        m_bIsRedPacketActStart = ((UInt32)serverTimestamp < m_nRedPacketTimestamp || (UInt32)serverTimestamp >= m_nRedPacketTimestamp + m_nRedPacketPerDuration) ? false : tlogTime;
    }

    public override void Update()
    {
        // The flag must be recomputed before UpdateRedPocket reads it.
        UpdataRedPacketTimestamp();

        UpdateRedPocket();
    }

    /// <summary>
    /// Checks only the hour window, not the red-packet window; with both hours 0 it always returns
    /// false.
    /// </summary>
    public bool IsJiuyanOpen()
    {
        bool tlogTime = false;
        DateTime beginDateTime = UT_TimeSystem.ServerTimeToDate();
        int beginH = beginDateTime.Hour;
        int beginM = UT_TimeSystem.ServerTimeToDate().Minute;
        if (beginH >= m_nStartTime && beginH < m_nEndTime)
        {
            tlogTime = true;
        }
        return tlogTime;
    }
}
