/*
 * Scrolling list of chat messages for one channel. RefreshMsg pulls the channel's records from
 * SYSChat and, on first use, builds a fixed pool of clones from a template. It fills one item per
 * message and stacks the active items by their own offsets. It then either springs the clipped
 * panel to the newest message or shows a button that springs there when tapped.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

//聊天消息面板
public class UIChatContentPanel : MonoBehaviour
{
    public SpringPanel m_kSpring;
    public GameObject m_kGrid;
    public GameObject m_kContentItem;
    public UIPanel m_kPanelClipped;
    private float m_fOffset;
    public GameObject m_kObjNewMsg;

    private List<UIChatContentItem> m_kContentList = new List<UIChatContentItem>();
    /// <summary>
    /// Pool size; messages past this count are not shown.
    /// </summary>
    private int m_iMaxCount = 30;

    public struct ChatInfo
    {
        public string strContent;
        public bool type;
        public int headCardID;
    }

	private void Start()
	{
        UIEventListener.Get(m_kObjNewMsg).onClick = OnRefreshNewMsg;
	}

	/// <summary>
	/// The template is hidden so only clones appear. A clone without UIChatContentItem ends the
	/// loop early, leaving a shorter pool.
	/// </summary>
	private void InitUI()
    {
        m_kContentItem.SetActive(false);
        for (int i = 0; i < m_iMaxCount; i++)
        {
            GameObject gameObject = NGUITools.AddChild(m_kGrid, m_kContentItem);
            UIChatContentItem component = gameObject.GetComponent<UIChatContentItem>();
            if (component == null)
            {
                return;
            }
            m_kContentList.Add(component);
        }
    }
    public void RefreshMsg(int nChannelType, int nChannelID,bool bResetPos)
    {
        List<EChatMsgType> list = new List<EChatMsgType>();
        list.Add((EChatMsgType)nChannelType);
        List<ChatRecords> records = Singleton<SYSChat>.Instance().GetChatRecords(list, nChannelID);
        if (records == null || records.Count < 1)
        {
            return;
        }

        // Only the first record returned is used.
        List<ChatMessage> msgList = records[0].msgList;
        if (m_kContentList == null || m_kContentList.Count < 1)
        {
            InitUI();
        }

        UIDraggablePanel component = m_kPanelClipped.GetComponent<UIDraggablePanel>();
        if (component == null)
        {
            return;
        }

        m_kObjNewMsg.SetActive(false);
        int iIndex = -1;
        // Items past the message count are hidden. iIndex ends at the last filled item, or stays
        // -1 if there are no messages.
        for (int i = 0; i < m_kContentList.Count; i++)
        {
            if (i >= msgList.Count)
            {
                m_kContentList[i].gameObject.SetActive(false);
            }
            else
            {
                m_kContentList[i].SetData(msgList[i], i);

                iIndex = i;
            }
        } 

        // Positioning stops at the first inactive item. Each item sits at the previous item's
        // position minus its own offset.
        for (int i = 0; i < m_kContentList.Count; i++)
        {
            if (!m_kContentList[i].gameObject.activeSelf)
            {
                break;
            }

            if (i == 0)
            {
                m_kContentList[i].transform.localPosition = Vector3.zero;
            }
            else
            {
                m_kContentList[i].transform.localPosition = m_kContentList[i-1].transform.localPosition - m_kContentList[i].GetOffset();
            }              
        }

        float fOldOffsetY = m_kPanelClipped.transform.localPosition.y;

        if (iIndex >= 0 && iIndex < m_kContentList.Count)
        {
            m_fOffset = m_kContentList[iIndex].transform.localPosition.y;
            var fOffset = m_kContentList[iIndex].GetOffset().y;
            // Auto-scroll happens when it is forced, or when the newest item's distance exceeds
            // the panel's current scroll by less than that item's step plus 50; otherwise the
            // new-message button is shown. Example: item at 500, panel at 400 and step 164 give
            // 100 < 214, so the panel scrolls.
            if (bResetPos || Mathf.Abs(m_fOffset) - Mathf.Abs(fOldOffsetY) < Mathf.Abs(fOffset) + 50.0f)
            {
                m_kSpring.target.y = -m_fOffset;
                m_kSpring.enabled = true;
            }
            else
            {
                m_kObjNewMsg.SetActive(true);
            }
        }
        else
        {
            // With no messages, only a forced reset springs the panel back to 0.
            if (bResetPos == true)
            {
                m_kSpring.target.y = 0;
                m_kSpring.enabled = true;
            }
        }     
    }

    void OnRefreshNewMsg(GameObject kGo)
    {
        // Reuses the target stored by the last RefreshMsg that found messages.
        m_kSpring.target.y = -m_fOffset;
        m_kSpring.enabled = true;
        m_kObjNewMsg.SetActive(false);
    }
}
