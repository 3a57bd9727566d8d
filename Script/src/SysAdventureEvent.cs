/*
 * Asks the server to complete a dispatch event and keeps its SC_NOTIFY_EVENT_SHOW reply for the
 * UI. Init registers the reply handler, which stores the deserialized message and raises the
 * DTI_DispatchCompleteEvent dirty flag. OnGetDispatchEventShow returns the stored message.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 派遣事件
/// </summary>
public class SysAdventureEvent : Singleton<SysAdventureEvent>
{
    private sanguoprotocol.SCNotifyEventShow kEventShow = null;

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_NOTIFY_EVENT_SHOW, OnRecCompleteDispatchEvent);
    }

    public void OnReqCompleteDispatchEvent(int nGuid, int nEventId)
    {
        sanguoprotocol.CSReqCompleteEvent kCsCompleteEvent = new sanguoprotocol.CSReqCompleteEvent();
        // Both ids are cast to uint. A guid of 0 is only logged as a warning, and the request is
        // still sent.
        kCsCompleteEvent.event_owner = (uint)nGuid;
        kCsCompleteEvent.post_event = (uint)nEventId;
        if (nGuid == 0)
        {
            Debug.LogWarning("EventCardId = 0");
        }
        Game.Instance().GetNetMsgSender().Send(kCsCompleteEvent, ProtocolType.CS_REQ_COMPLETE_EVENT);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_NOTIFY_EVENT_SHOW, 0.1f, 5.0f);
    }

    public void OnRecCompleteDispatchEvent(int iMsgType, MemoryStream kStream)
    {
        // Each reply replaces the previous one, even when deserialization yields null.
        kEventShow = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCNotifyEventShow)) as sanguoprotocol.SCNotifyEventShow;

        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_DispatchCompleteEvent); 
    }

    public sanguoprotocol.SCNotifyEventShow OnGetDispatchEventShow()
    {
        return kEventShow; 
    }

}
