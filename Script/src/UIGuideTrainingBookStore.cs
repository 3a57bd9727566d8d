/*
 * A three-step guide where each click hides the current step and shows the next; the click on step
 * three reports guide type 13 to the server and closes the guide through the guide manager.
 */
using UnityEngine;
using sanguoprotocol;

public class UIGuideTrainingBookStore : UIGuideBase 
{
    public GameObject m_kStep1 = null;
    public GameObject m_kStep2 = null;
    public GameObject m_kStep3 = null;

    public override void Show(GameObject kParent)
    {
        m_kStep1.SetActive(true);
        m_kStep2.SetActive(false);
        m_kStep3.SetActive(false);
        gameObject.SetActive(true);

        // Each step object has its own handler, so step order depends only on which object is
        // visible.
        UIEventListener.Get(m_kStep1).onClick += OnStep1Click;
        UIEventListener.Get(m_kStep2).onClick += OnStep2Click;
        UIEventListener.Get(m_kStep3).onClick += OnStep3Click;
    }

    void Start()
    {
    }

    private void OnStep1Click(GameObject go)
    {
        m_kStep1.SetActive(false);
        m_kStep2.SetActive(true);
    }

    private void OnStep2Click(GameObject go)
    {
        m_kStep2.SetActive(false);
        m_kStep3.SetActive(true);
    }

    private void OnStep3Click(GameObject go)
    {
        CSFinishGuide kMsg = new CSFinishGuide();
        kMsg.prototype = (int)ProtoIndexDefine.PROTO_INDEX_REQUEST;
        kMsg.eGuideType = 13;
        Game.Instance().GetNetMsgSender().Send(kMsg, (int)ProtocolType.CS_FINISH_GUIDE);
        Game.Instance().GetGuide().Close();
    }
}
