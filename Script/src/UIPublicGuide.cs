/*
 * Steps a tutorial through a list of clickable objects, showing one at a time. Clicking step i
 * hides all steps, sends "StartGuideStep" with i upward, then shows step i+1. Clicking the last
 * step sends the same message, reports CSFinishGuide with the guide type to the server and hides
 * the guide. More than m_nSafeCount clicks in total also force that finish.
 */
using UnityEngine;
using System.Collections.Generic;

//通用新手引导
public class UIPublicGuide : MonoBehaviour {
    
    const int m_nSafeCount = 5;          // 被点击五次后  强行关闭引导
    public List<GameObject> kList;
    private int nClickCount;
    private GUIDE_TYPE m_eType;

    //初始化，显示条件在调用处做判断
    public void Init(GUIDE_TYPE eType)
    {
        for (int i = 0; i < kList.Count; i++)
        {
            kList[i].SetActive(false);
            UIEventListener.Get(kList[i]).onClick += GoStep;
        }

        m_eType = eType;
        this.gameObject.SetActive(true);
        // kList must hold at least one object, since the first step is shown unconditionally.
        kList[0].SetActive(true);
    }

    //点击步骤走下去
    private void GoStep(GameObject kGo)
    {
        int nCurrentIndex = -1;
        //那个点击
        for (int i = 0; i < kList.Count; i++)
        {
            if (kGo == kList[i])
            {
                nCurrentIndex = i;
                break;
            }
        }

        // The counter is raised before the index check, so clicks on objects outside the list
        // still count toward the forced finish.
        nClickCount++;
        if (nCurrentIndex < 0)
            return;
        if (nCurrentIndex >= kList.Count - 1)
        {
            //走完最后一步，发送完成指导引导
            SendMessageUpwards("StartGuideStep", nCurrentIndex);

            FinishGuide();
        }
        else
        {
            //跳下一步
            HideAllBtn();
            ShowStepBtn(nCurrentIndex);
        }
    }

    private void FinishGuide()
    { 
        // 完成的时候通知服务器
        sanguoprotocol.CSFinishGuide kMsg = new sanguoprotocol.CSFinishGuide();
        kMsg.prototype = (int)ProtocolType.CS_FINISH_GUIDE;
        kMsg.eGuideType = (int)m_eType;
        Game.Instance().GetNetMsgSender().Send(kMsg, ProtocolType.CS_FINISH_GUIDE);

        this.gameObject.SetActive(false);
    }

    private void HideAllBtn()
    {
        for (int i = 0; i < kList.Count; i++)
        {
            kList[i].SetActive(false);
        }
    }

    private void ShowStepBtn(int nIndex)
    {
        SendMessageUpwards("StartGuideStep", nIndex);
        // The message carries the clicked step's index, then the following step is revealed.
        kList[nIndex + 1].SetActive(true);
    }

    void Update()
    {
        // This fires on the sixth click. FinishGuide deactivates the object, which stops further
        // Update calls.
        if (nClickCount > m_nSafeCount)
        { 
            //安全预防 点击五次后 之间关闭引导
            FinishGuide();
        }
    }
}
