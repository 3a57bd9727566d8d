/*
 * Drives a two-step tutorial overlay. Show reveals the second finger marker after half a second
 * and hooks up a full-screen button, and each click on that button moves the overlay forward.
 * While m_kGo2_1 is active, a click swaps it for m_kGo2_2. Once it is inactive, the next click
 * hides both fingers, tells the server that guide type 6 is finished and closes the guide.
 */
using UnityEngine;
using sanguoprotocol;
public class UIGuide_Res_Prod : UIGuideBase
{
    public GameObject m_kGo2_1;
    public GameObject m_kGo2_2;

    // 点击退出的按钮
    public GameObject m_kFullScreenBtn1;

    // 手指列表和圆圈列表
    public GameObject[] m_kGoList = new GameObject[2];

    // 显示
    public override void Show(GameObject kParent)
    {
        Invoke("ShowFirstFinger", 0.5f);

        // 增加退出事件
        UIEventListener.Get(m_kFullScreenBtn1).onClick += OnClick;

        gameObject.SetActive(true);
    }

    private void ShowFirstFinger()
    {
        m_kGoList[1].SetActive(true);
    }

    // 点击退出
    private void OnClick(GameObject kGo)
    {
        if(m_kGo2_1.activeSelf)
        {
            m_kGo2_1.SetActive(false);
            m_kGo2_2.SetActive(true);
        }
        else
        {
            // 手隐藏
            m_kGoList[0].SetActive(false);
            m_kGoList[1].SetActive(false);

            // 发消息
            CSFinishGuide req = new CSFinishGuide();
            req.prototype = (int)ProtocolType.CS_FINISH_GUIDE;
            req.eGuideType = 6;
            Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_FINISH_GUIDE);

            // 关掉引导
            Game.Instance().GetGuide().Close();
        }
    }
}
