/*
 * Handles two character-creation outcomes: an invalid-name event, and the server's create result.
 */
using ProtoBuf;
using sanguoprotocol;
using System.IO;
using UnityEngine;

//其他系统,没有其他更归类的可以汇总到此
public class SYSOther : Singleton<SYSOther>
{
    public void Init()
    {
        MessageDispatcher.Instance().RegeditEventFunc((int)EventProtocolType.InvalidName, OnEventInvalidName);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CHARACTOR_CREATE_RESULT, OnCharCreateResult);
    }

    public void Update()
    {
	}

    private void OnEventInvalidName()
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.InvalidName);
    }

    private void OnCharCreateResult(int iMsgType, MemoryStream kStream)
    {
        // A reply that cannot be parsed is logged and ignored.
        var kMsg = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCCreateCharResult)) as SCCreateCharResult;
        if (kMsg == null)
        {
            Debug.LogWarning("SCCreateCharResult parse error");
            return;
        }

        // A result of 0 means success: an activation message is built from SDK data and sent, then
        // creation completion is reported. Any other value shows the name-exists notice.
        if (kMsg.result == 0)
        {
            CSCharActive kActiveInfo = new CSCharActive();
            // Any empty SDK field is replaced with a fixed placeholder, so the message never
            // carries empty strings.
            kActiveInfo.strSdkUid = !string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.SdkUId) ? Singleton<SdkInterface>.Instance().Data.SdkUId : "unknown";
            kActiveInfo.iPlayerId = PlayerData.Instance().GetPlayerID();
            kActiveInfo.strSdkIpv4 = !string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.SdkIpv4) ? Singleton<SdkInterface>.Instance().Data.SdkIpv4 : "127.0.0.1";
            kActiveInfo.strSdkUname = !string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.SdkUname) ? Singleton<SdkInterface>.Instance().Data.SdkUname : "unknown";
            kActiveInfo.strIsNew = !string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.SdkIsNewUser) ? Singleton<SdkInterface>.Instance().Data.SdkIsNewUser : "unknown";

            Game.Instance().GetNetMsgSender().Send(kActiveInfo, ProtocolType.CS_CHAR_ACTIVE);
            Singleton<BS_ClientBehaviorStatistics>.Instance().Report(ClientBehaviorType.CreateRoleComplete);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.PlayerNameExsit);
        }
    }
}
