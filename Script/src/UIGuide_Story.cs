/*
 * Shows the story guide over the main UI and places its go button and portrait. On a click it
 * forwards the go action to UIMain, reports guide type 0 as finished, closes the guide and starts
 * path finding toward the next task NPC.
 */
using UnityEngine;
using sanguoprotocol;

public class UIGuide_Story : UIGuideBase
{
    public GameObject m_kGo1;
    public GameObject m_kGo2;

    // 没什么用
    public GameObject m_kFullScreenBtn;

    public GameObject m_kGoBtn;

    // 美女头像
    public Transform m_kHead;

    // 显示
    public override void Show(GameObject kParent)
    {
        // Moves the go button right by half of the extra width the screen has over a 3:2 layout
        // that is 960 wide. At 1136x640 the ratio is 1.775, the factor is 1.1833 and fTemp is 176,
        // so x becomes 395.65 + 88; at exactly 3:2 fTemp is 0.
        float fDeltaW = (float)Screen.width / Screen.height;
        float fRadio = 1.5f;
        float fFactor = fDeltaW / fRadio;
        float fTemp = 960 * fFactor - 960;

        m_kGoBtn.transform.localPosition = new Vector3(395.6509f + fTemp / 2, 233.8666f, -1);

        m_kParent = kParent;

        m_kGo1.SetActive(true);
        m_kGo2.SetActive(false);
        gameObject.SetActive(true);

        UIEventListener.Get(m_kGoBtn).onClick += OnClick;

        UIMain kUI_Main = m_kParent.GetComponent<UIMain>();
        m_kHead.localPosition = kUI_Main.GetGuideStoryBtnPos();
    }

    // 没什么用
    private void Show2()
    {
        m_kGo2.SetActive(true);
    }

    // 点击前往
    private void OnClick(GameObject kGo)
    {
        UIMain kUI_Main = m_kParent.GetComponent<UIMain>();
        if (kUI_Main != null)
        {
            kUI_Main.OnBtnGoClick(kGo,true);
        }

        // 发结束引导穿消息
        CSFinishGuide req = new CSFinishGuide();
        req.prototype = (int)ProtocolType.CS_FINISH_GUIDE;
        req.eGuideType = 0;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_FINISH_GUIDE);

        // 关掉引导
        Game.Instance().GetGuide().Close();

        // Path finding is switched on before the goto broadcast, and the NPC for the current task
        // is looked up and sent with MN_PlayerGoto.
        Singleton<GameGlobalData>.Instance().SetFindPathState(true);

        CSVNPC.Item item;
        Singleton<SYSTaskSystem>.Instance().GetNextNpcByTask(out item);

        MessageHelper.Broadcast(MessageName.MN_PlayerGoto, item);
    }


}
