/*
 * Shows a tech tutorial whose seven arrows appear one by one every 0.7 seconds. Clicks on the
 * full-screen button first swap the first text for the second, then report guide type 1 as
 * finished and close the guide.
 */
using UnityEngine;
using sanguoprotocol;

public class UIGuide_Tech : UIGuideBase
{
    void Start()
    {
        // The click handler is attached in Start rather than in Show, so it is attached once per
        // component however often Show runs.
        UIEventListener.Get(m_kFullScreenBtn).onClick += OnClick;
    }

    public GameObject m_kGo1;

    public GameObject m_kFullScreenBtn;

    public GameObject m_kGuideTxt1;
    public GameObject m_kGuideTxt2;

    // 箭头
    public GameObject[] m_kGoList = new GameObject[7];
    private int m_nCurIndex = 0;

    // 显示
    public override void Show(GameObject kParent)
    {
        {
            gameObject.SetActive(true);
            InvokeRepeating("ShowGoList", fFrequency, fFrequency);
        }
    }

    /// <summary>
    /// Static, so every instance shares this interval; with seven arrows the last one shows at 4.9
    /// s and the repeat is then cancelled.
    /// </summary>
    static float fFrequency = 0.7f;
    // 显示箭头
    private void ShowGoList()
    {
        m_kGoList[m_nCurIndex].SetActive(true);
        ++m_nCurIndex;

        if (m_nCurIndex >= m_kGoList.Length)
        {
            CancelInvoke("ShowGoList");
        }
    }

    private void OnClick(GameObject kGo)
    {
        if (m_kGuideTxt1.activeSelf )
        {
            m_kGuideTxt1.SetActive(false);
            m_kGuideTxt2.SetActive(true);
        }
        else
        {
            CSFinishGuide req = new CSFinishGuide();
            req.prototype = (int)ProtocolType.CS_FINISH_GUIDE;
            req.eGuideType = 1;
            Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_FINISH_GUIDE);

            // 关掉引导
            Game.Instance().GetGuide().Close();
        }
    }
}
