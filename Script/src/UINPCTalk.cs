using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Speech bubble of a shop keeper. It shows a random line of the normal or the special list for
/// SHOW_TIME seconds; the message set by SetListener (e.g. a purchase) makes it say a special line.
/// </summary>
public class UINPCTalk : MonoBehaviour
{
    private const float SHOW_TIME = 3.0f;

    public GameObject m_kObjContent;
    public UILabel m_kLabContent;

    private List<string> m_kNormalList = new List<string>();
    private List<string> m_kSPList = new List<string>();
    private bool m_bListening;
    private MessageName m_eListenMsg;

    public void SetListener(MessageName eMsg)
    {
        if (m_bListening)
        {
            MessageHelper.RemoveListener(m_eListenMsg, OnListenMsg);
        }
        m_eListenMsg = eMsg;
        m_bListening = true;
        MessageHelper.AddListener(m_eListenMsg, OnListenMsg);
    }

    public void SetData(List<string> kNormalList, List<string> kSPList)
    {
        m_kNormalList = kNormalList;
        m_kSPList = kSPList;
    }

    public bool IsContentShow()
    {
        return m_kObjContent.activeSelf;
    }

    public void ShowContent(EContentType eType)
    {
        List<string> kList = eType == EContentType.ECT_SP ? m_kSPList : m_kNormalList;
        if (kList == null || kList.Count == 0)
        {
            return;
        }
        m_kLabContent.text = kList[Random.Range(0, kList.Count)];
        m_kObjContent.SetActive(true);
        CancelInvoke("HideContent");
        Invoke("HideContent", SHOW_TIME);
    }

    public void HideContent()
    {
        m_kObjContent.SetActive(false);
    }

    void OnListenMsg()
    {
        ShowContent(EContentType.ECT_SP);
    }

    void OnDestroy()
    {
        if (m_bListening)
        {
            MessageHelper.RemoveListener(m_eListenMsg, OnListenMsg);
        }
    }
}
