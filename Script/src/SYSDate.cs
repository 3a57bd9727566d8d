/*
 * Keeps the latest date-room snapshot that the server pushes under SC_DATE, and answers questions
 * about it for the UI. Init registers OnRecRoomInfo, which replaces the snapshot on every message
 * and then broadcasts MN_UpdateDateInfo. The request methods send GameEvent messages under
 * CS_DATE. OnReqRoom and OnQuit set two flags, so the next reply can be read as a failed entry or
 * a finished quit rather than an ordinary update. The local player is matched to a room slot by
 * both player id and real server id.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 约会系统
/// </summary>
public class SYSDate : Singleton<SYSDate>
{
    /// <summary>
    /// Each SC_DATE message replaces this, and it becomes null when deserialization yields nothing,
    /// so every reader checks it and kRoom for null first.
    /// </summary>
    private sanguoprotocol.SCDateInfo m_kDateInfo;

    /// <summary>
    /// OnReqRoom sets this after sending, and the next reply clears it; a roomless reply shows the
    /// player UI_Date_Notice23 first.
    /// </summary>
    private bool m_bWaitingForEnter = false;
    /// <summary>
    /// OnQuit sets this before sending; a roomless reply then clears the date chat channel.
    /// </summary>
    private bool m_bWaitForQuit = false;

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_DATE, OnRecRoomInfo);
    }

    private void OnRecRoomInfo(int iMsgType, MemoryStream kStream)
    {
        m_kDateInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCDateInfo)) as sanguoprotocol.SCDateInfo;

        // A reply without a room settles whichever request is pending: a pending enter gets a
        // notice and a pending quit clears the date chat.
        if (m_kDateInfo == null || m_kDateInfo.kRoom == null)
        {
            if (m_bWaitingForEnter)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Date_Notice23);
                m_bWaitingForEnter = false;
            }
            if (m_bWaitForQuit)
            {
                Singleton<SYSChat>.Instance().ClearChatByChannel(EChatMsgType.CMT_Date, 0);
                m_bWaitForQuit = false;
            }
        }
        else
        {
            // A reply that has a room ends both waits with no side effect, so a later roomless
            // reply is not taken as the answer to an old request.
            m_bWaitingForEnter = false;
            m_bWaitForQuit = false;
        }

        // This broadcast goes out on every reply, with or without a room, so listeners re-read
        // GetRoomInfo.
        MessageHelper.Broadcast(MessageName.MN_UpdateDateInfo);
    }

    public void EnterFight()
    {
        // If any link from the snapshot down to battledata is missing, nothing is replayed;
        // otherwise the room's stored battle data goes to the battle system's record viewer.
        if (m_kDateInfo == null || m_kDateInfo.kRoom == null || m_kDateInfo.kRoom.kBattleInfo == null || m_kDateInfo.kRoom.kBattleInfo.battledata == null)
            return;

        Singleton<SYSBattleSystem>.Instance().WatchRecord(m_kDateInfo.kRoom.kBattleInfo.battledata, false, null, true);
    }

    public bool IsOnTime()
    {
        bool bResult = false;
        if (m_kDateInfo != null && m_kDateInfo.kRoom != null)
        {
            // Both the blue and the red slot must be filled and in ES_Strict state, or the answer
            // is false even for a participant.
            if (m_kDateInfo.kRoom.kBlue == null || m_kDateInfo.kRoom.kBlue.iState != (int)EDateRoomState.ES_Strict || m_kDateInfo.kRoom.kRed == null || m_kDateInfo.kRoom.kRed.iState != (int)EDateRoomState.ES_Strict)
                return false;

            // Once that holds, the result is true if the local player, matched by player id and
            // real server id, holds blue, red or any viewer entry.
            if (m_kDateInfo.kRoom.kBlue != null && m_kDateInfo.kRoom.kBlue.iPlayerId == PlayerData.Instance().GetPlayerID() && m_kDateInfo.kRoom.kBlue.iServerId == SYSServerSystem.Instance().GetRealServerID())
            {
                bResult = true;
            }
            else if (m_kDateInfo.kRoom.kRed != null && m_kDateInfo.kRoom.kRed.iPlayerId == PlayerData.Instance().GetPlayerID() && m_kDateInfo.kRoom.kRed.iServerId == SYSServerSystem.Instance().GetRealServerID())
            {
                bResult = true;
            }
            else if (m_kDateInfo.kRoom.kViewer != null)
            {
                for (int i = 0; i < m_kDateInfo.kRoom.kViewer.Count; i++)
                {
                    if (m_kDateInfo.kRoom.kViewer[i].iPlayerId == PlayerData.Instance().GetPlayerID() && m_kDateInfo.kRoom.kViewer[i].iServerId == SYSServerSystem.Instance().GetRealServerID())
                    {
                        bResult = true;
                        break;
                    }
                }
            }
        }
        return bResult;
    }

    public sanguoprotocol.SCDateInfo GetRoomInfo()
    {
        return m_kDateInfo;
    }

    /// <summary>
    /// intparam carries only the arguments given, so positions shift: room 5 with the default enter
    /// type sends [5], room 0 with enter type 1 sends [1], and both together send [5, 1].
    /// </summary>
    public void OnReqRoom(EDateOP eOpType, int nRoomId = 0, int nEnterType = -1)
    {
        sanguoprotocol.GameEvent evt = new sanguoprotocol.GameEvent();
        evt.eventtype = (int)eOpType;

        evt.intparam = new List<int>();
        if (nRoomId != 0)
            evt.intparam.Add(nRoomId);
        if (nEnterType >= 0)
            evt.intparam.Add(nEnterType);

        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CS_DATE);

        m_bWaitingForEnter = true;

        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_DATE, 0.1f, 5.0f);
    }

    /// <summary>
    /// Sends ED_SEND_LINK with no parameters and sets no wait flag, so its reply is handled as a
    /// plain update.
    /// </summary>
    public void OnSendLink()
    {
        sanguoprotocol.GameEvent evt = new sanguoprotocol.GameEvent();
        evt.eventtype = (int)EDateOP.ED_SEND_LINK;

        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CS_DATE);
    }

    public void OnQuit()
    {
        sanguoprotocol.GameEvent evt = new sanguoprotocol.GameEvent();
        evt.eventtype = (int)EDateOP.ED_QUIT_ROOM;

        // The flag is set before sending, so it is already in place when the reply is handled.
        m_bWaitForQuit = true;

        Game.Instance().GetNetMsgSender().Send(evt, ProtocolType.CS_DATE);
    }

    public int GetMyRoomId()
    {
        // Returns -1 when there is no snapshot or no room in it.
        if (m_kDateInfo == null || m_kDateInfo.kRoom == null)
            return -1;

        return m_kDateInfo.kRoom.iRoomId;
    }

    public EDateRoomSide GetMySide()
    {
        if (m_kDateInfo == null || m_kDateInfo.kRoom == null)
            return EDateRoomSide.ES_None;

        // The player id is cast to int before it is compared with the slot ids.
        int iPlayerId = (int)PlayerData.Instance().GetPlayerID();
        int iServerId = SYSServerSystem.Instance().GetRealServerID();

        // Red is checked before blue, then the viewers; the first match wins, and ES_None covers
        // both a missing room and no match.
        if (m_kDateInfo.kRoom.kRed != null && (m_kDateInfo.kRoom.kRed.iPlayerId == iPlayerId && m_kDateInfo.kRoom.kRed.iServerId == iServerId))
        {
            return EDateRoomSide.ES_Red;
        }
        if (m_kDateInfo.kRoom.kBlue != null && (m_kDateInfo.kRoom.kBlue.iPlayerId == iPlayerId && m_kDateInfo.kRoom.kBlue.iServerId == iServerId))
        {
            return EDateRoomSide.ES_Blue;
        }
        if (m_kDateInfo.kRoom.kViewer != null)
        {
            for (int i = 0; i < m_kDateInfo.kRoom.kViewer.Count; i++)
            {
                if (m_kDateInfo.kRoom.kViewer[i].iPlayerId == iPlayerId && m_kDateInfo.kRoom.kViewer[i].iServerId == iServerId)
                    return EDateRoomSide.ES_View;
            }
        }
        return EDateRoomSide.ES_None;
    }
}
