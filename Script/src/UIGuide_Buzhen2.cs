/*
 * Steps through the objects in m_kGoList on full-screen clicks and reports guide type 8 after the
 * last one. The button stays hidden for half a second after Show, and ShowBtn then reveals it with
 * the first step.
 */
using UnityEngine;

public class UIGuide_Buzhen2 : UIGuideBase 
{
    private int m_nCurIndex = 0;
    public GameObject[] m_kGoList = new GameObject[3];
    
    public GameObject m_kFullScreenBtn;

    void Start()
    {
        UIEventListener.Get(m_kFullScreenBtn).onClick += OnClick;
    }

    public override void Show(GameObject kParent)
    {
        m_nCurIndex = 0;
		m_kFullScreenBtn.SetActive (false);
        gameObject.SetActive(true);
        Invoke("ShowBtn", 0.5f);
    }

    void ShowBtn()
    {
		m_kFullScreenBtn.SetActive (true);
        m_kGoList[m_nCurIndex].SetActive(true);
    }

    void OnClick(GameObject kGo)
    {
        // Clicks after the last step are ignored, so the finish message goes out once.
        if (m_nCurIndex > m_kGoList.Length - 1)
        {
            return;
        }

        m_kGoList[m_nCurIndex].SetActive(false);
        ++m_nCurIndex;
        // With three entries, the third click sends type 8 and closes the guide.
        if (m_nCurIndex >= m_kGoList.Length)
        {
            sanguoprotocol.CSFinishGuide kMsg = new sanguoprotocol.CSFinishGuide();
            kMsg.prototype = (int)ProtoIndexDefine.PROTO_INDEX_REQUEST;
            kMsg.eGuideType = 8;
            Game.Instance().GetNetMsgSender().Send(kMsg, (int)ProtocolType.CS_FINISH_GUIDE);
            Game.Instance().GetGuide().Close();
        }
        else
        {
            m_kGoList[m_nCurIndex].SetActive(true);
        }
    }
}
