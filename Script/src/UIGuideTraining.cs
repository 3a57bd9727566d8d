/*
 * A two-step training guide: clicking the first step shows the second, and clicking the second
 * reports guide type 12 to the server and closes the guide through the guide manager.
 */
using UnityEngine;
using sanguoprotocol;

public class UIGuideTraining : UIGuideBase 
{
    public GameObject m_kGo1 = null;
    public GameObject m_kGo2 = null;
    public override void Show(GameObject kParent)
    {
        m_kParent = kParent;
        // Attached under the given parent with unit scale so it sits in that parent's space.
        gameObject.transform.parent = m_kParent.transform;
        gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        m_kGo1.SetActive(true);
        m_kGo2.SetActive(false);
        gameObject.SetActive(true);
        // Both steps share OnClick, which tells them apart by the clicked object; each step also
        // broadcasts its own message.
        UIEventListener.Get(m_kGo1).onClick += OnClick;
        UIEventListener.Get(m_kGo2).onClick += OnClick;
    }
    void Show2()
    {
        m_kGo2.SetActive(true);
    }

    void OnClick(GameObject kGo)
    {
        if (kGo == m_kGo1)
        {
            m_kGo1.SetActive(false);
            m_kGo2.SetActive(true);
            MessageHelper.Broadcast(MessageName.MN_ShowGuideTraining01);
        }
        else if (kGo == m_kGo2)
        {
            MessageHelper.Broadcast(MessageName.MN_ShowGuideTraining02);
            CSFinishGuide kMsg = new CSFinishGuide();
            kMsg.prototype = (int)ProtoIndexDefine.PROTO_INDEX_REQUEST;
            kMsg.eGuideType = 12;
            Game.Instance().GetNetMsgSender().Send(kMsg, (int)ProtocolType.CS_FINISH_GUIDE);
            Game.Instance().GetGuide().Close();
        }
    }
}
