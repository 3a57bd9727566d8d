/*
 * Shows a red-packet button for one activity. Clicking it while packets are left sends an accept
 * event to the server. With none left, it either offers a confirm dialog that sends the player
 * path-finding to the activity's NPC, when in a city scene with no full-screen UI open, or shows a
 * notice. The NPC is found in SetData, so SetData must run before clicks can route to it.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIRedPacket : MonoBehaviour
{
    public GameObject m_kBtnClickRedPacket;

    private int m_nRedPacketCount;
    private int m_nActivityID;

    public ERedPacketStateAfterClicked m_eRedPacketStateAfterClick;

    CSVNPC.Item m_kCsvNpcItem;
    RedPacketData m_kRedPacketData = new RedPacketData();

    public void SetData(RedPacketData redPacketData, int nActivityID)
    {
        // A null argument keeps the existing data, which starts as an empty RedPacketData.
        if (redPacketData != null)
        {
            m_kRedPacketData = redPacketData;
        }
        m_nActivityID = nActivityID;
        InitNpcItem();
    }

    /// <summary>
    /// Takes the first entry, in table enumeration order, of type ENPCTYPE_RESERVE whose activity
    /// id matches; it is left null when none matches.
    /// </summary>
    private void InitNpcItem()
    {
        m_kCsvNpcItem = null;
        foreach (var item in CSVNPC.Instance().m_kItems)
        {
            CSVNPC.Item kItem = item.Value;
            if (kItem.iType == (int)ENPCTYPE.ENPCTYPE_RESERVE && 
                kItem.nActivityID == m_nActivityID)
            {
                m_kCsvNpcItem = kItem;
                break;
            }
        }
    }

    void Start ()
    {
        UIEventListener.Get(m_kBtnClickRedPacket).onClick = OnClickRedPacket;
    }
	
	void Update ()
    {
        // The button is hidden while a scene is loading and shown again after.
        if (Game.Instance().IsLoadingScene())
        {
            m_kBtnClickRedPacket.SetActive(false);
        }
        else
        {
            m_kBtnClickRedPacket.SetActive(true);
        }
	}

    void OnClickRedPacket(GameObject go)
    {
        if (m_kRedPacketData.m_nRedPacketLeftCount > 0)
        {
            Debug.Log("领取红包");
            SendMsgToServer((int)sanguoprotocol.ClickType.CLICK_ACCEPT);
        }
        else
        {
            // Without a matching NPC there is nowhere to route the player, so the click does
            // nothing.
            if (m_kCsvNpcItem == null)
            {
                return;
            }

            int nCurSceneId = (int)Game.Instance().GetCurScene();

            // The guide dialog is offered only in a city scene with no full-screen UI on the
            // stack; elsewhere only the notice is shown.
            if (Singleton<SYSSceneHelp>.Instance().IsInCityScene(nCurSceneId) &&
                Singleton<UIManager>.Instance().GetStackTopUIType() == FULLSCREENUI.UI_NONE)
            {
                UIMessageBoxConfirm uiConfirm = Singleton<UIManager>.Instance().ShowConfirmAskUI().GetComponent<UIMessageBoxConfirm>();
                if (uiConfirm != null)
                {
                    // On confirm, the NPC is set as the conversation target, the find-path state
                    // is set, and a goto message carrying the NPC row is broadcast.
                    uiConfirm.m_eventOnConfirm += () =>
                    {
                        Debug.Log("自动寻路中");
                        CityPlayer.SetCurConvNPCID(m_kCsvNpcItem.id);
                        Singleton<GameGlobalData>.Instance().SetFindPathState(true);
                        MessageHelper.Broadcast(MessageName.MN_PlayerGoto, m_kCsvNpcItem);
                    };
                    uiConfirm.m_message.text = ConstString.UI_Red_Pocket_Not_Enough;
                    uiConfirm.m_kconfirmTxt.text = ConstString.UI_Dispatch_GoEvent;
                    // The cancel button is hidden and the confirm button is moved, leaving a
                    // single-button dialog.
                    uiConfirm.m_confirmBtn.gameObject.transform.localPosition = new Vector3(0.0f, -58.0f, -1f);
                    uiConfirm.m_cancelBtn.SetActive(false);
                }
            }
            else
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Red_Pocket_Not_Enough);
            }
            
            Debug.Log("红包数量不够，请参加酒宴获得");
        }
    }

    void SendMsgToServer(int msgType, List<int> intParam = null)
    {
        // Payload order is activity id, click type, then any extra ints; an accept with no extras
        // sends just the first two.
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(m_nActivityID);
        kGameEvent.intparam.Add(msgType);
        if (intParam != null)
        {
            for (int k = 0; k < intParam.Count; k++)
            {
                kGameEvent.intparam.Add(intParam[k]);
            }
        }
        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CS_ACTIVITY_EVENT);

        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_BANQUET);
    }

    public void SetRedPacketState(int redPacketStateAfterClick)
    {
        // The integer is cast straight to the enum without a range check.
        m_eRedPacketStateAfterClick = (ERedPacketStateAfterClicked)redPacketStateAfterClick;
    }
}
