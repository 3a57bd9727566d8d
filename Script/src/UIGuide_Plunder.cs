/*
 * One-screen guide: any click on the full-screen button reports guide type 7 to the server and
 * closes the guide through the guide manager.
 */
using UnityEngine;

public class UIGuide_Plunder : UIGuideBase 
{
    public GameObject m_kFullScreenBtn;

    public override void Show(GameObject kParent)
    {
        UIEventListener.Get(m_kFullScreenBtn).onClick += OnClick;
        gameObject.SetActive(true);
    }

    void OnClick(GameObject kGo)
    {
        sanguoprotocol.CSFinishGuide kMsg = new sanguoprotocol.CSFinishGuide();
        kMsg.prototype = (int)ProtoIndexDefine.PROTO_INDEX_REQUEST;
        kMsg.eGuideType = 7;
        Game.Instance().GetNetMsgSender().Send(kMsg, (int)ProtocolType.CS_FINISH_GUIDE);

        Game.Instance().GetGuide().Close();
    }
}
