/*
 * Steps through the objects in m_kGoList on full-screen clicks and reports guide type 2 once the
 * last one is dismissed. Show hides the button for half a second, and ShowBtn then reveals it
 * together with the first step.
 */
using UnityEngine;

public class UIGuide_Buzhen : UIGuideBase 
{
    private int m_nCurIndex = 0;
    public GameObject[] m_kGoList = new GameObject[1];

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
        // ShowBtn is invoked by name after 0.5 seconds.
        Invoke("ShowBtn", 0.5f);
    }

    void ShowBtn()
    {
		m_kFullScreenBtn.SetActive (true);
        m_kGoList[m_nCurIndex].SetActive(true);
    }

    void OnClick(GameObject kGo)
    {
        // Once the index passes 5, a click only destroys this object.
        if (m_nCurIndex > 5)
        {
            Destroy(gameObject);
            return;
        }

        if (m_nCurIndex < m_kGoList.Length)
            m_kGoList[m_nCurIndex].SetActive(false);
        ++m_nCurIndex;
        // With one entry, the first click finishes the guide.
        if (m_nCurIndex >= m_kGoList.Length)
        {
            sanguoprotocol.CSFinishGuide kMsg = new sanguoprotocol.CSFinishGuide();
            kMsg.prototype = (int)ProtoIndexDefine.PROTO_INDEX_REQUEST;
            kMsg.eGuideType = 2;
            Game.Instance().GetNetMsgSender().Send(kMsg, (int)ProtocolType.CS_FINISH_GUIDE);
            Game.Instance().GetGuide().Close();
        }
        else
        {
            m_kGoList[m_nCurIndex].SetActive(true);
        }
    }
}
