/*
 * Shows a tutorial overlay whose arrows appear one at a time. A click on the full-screen button
 * ends it at any moment by reporting guide type 3 as finished and closing the guide.
 */
using UnityEngine;

public class UIGuide_Restraint : UIGuideBase
{
    public GameObject m_kFullScreenBtn;

    // 箭头
    public GameObject[] m_kGoList = new GameObject[4];
    private int m_nCurIndex = 0;

    // 显示
    public override void Show(GameObject kParent)
    {
        gameObject.SetActive(true);

        InvokeRepeating("RepeatFunction", 0.5f, 0.5f);

        UIEventListener.Get(m_kFullScreenBtn).onClick += OnClick;
    }

    private void RepeatFunction()
    {
        // Reveals arrow m_nCurIndex, then advances the index. With four arrows half a second
        // apart, the last one appears at 2.0 s and the repeat is cancelled, so the index never
        // runs past the array.
        m_kGoList[m_nCurIndex].SetActive(true);
        ++m_nCurIndex;

        if (m_nCurIndex >= m_kGoList.Length)
        {
            CancelInvoke("RepeatFunction");
        }
    }


    private void OnClick(GameObject kGo)
    {
        sanguoprotocol.CSFinishGuide req = new sanguoprotocol.CSFinishGuide();
        req.prototype = (int)ProtocolType.CS_FINISH_GUIDE;
        req.eGuideType = 3;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_FINISH_GUIDE);

        Game.Instance().GetGuide().Close();
    }
}
