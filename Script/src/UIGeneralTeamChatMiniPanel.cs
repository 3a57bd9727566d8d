/*
 * Shows a short-lived list of team-fight chat lines taken from the main chat feed, then removes
 * itself after a set number of server-time seconds. Start subscribes RefreshTeamChatUI to the
 * new-chat broadcast and fills the list once, and every later broadcast reruns the same refresh.
 * Each refresh makes sure enough row clones exist and fills them in feed order. It then stacks the
 * rows by their own offsets and points the spring panel at the last filled row. Update compares
 * server time with the start second to decide when to close the panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The class of UIGeneralTeamChatMiniPanel.
/// </summary>
public class UIGeneralTeamChatMiniPanel : UIScriptBase
{
    public SpringPanel  m_kSpring;
    public GameObject   m_kGrid;

    public UIGeneralTeamChatItem m_kChatItem;

    private int mDefaultMsgLength;

    private List<UIGeneralTeamChatItem> m_kMainChatContentList = new List<UIGeneralTeamChatItem>();
    private List<int>                 m_kFilterList = new List<int>();

    private int m_nCurChannel = 1;

    private int mChatMsgDirtyFlag                   = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ChatMsg);
    private List<ChatMessage> kAutoPlayAudioList    = new List<ChatMessage>();

    /// <summary>
    /// SetTime replaces this window; with the default 20 the panel closes 20 seconds after
    /// m_nCurSecond.
    /// </summary>
    private int Max_Time = 20;//单位 秒
    /// <summary>
    /// Read once when the component is constructed, so the lifetime counts from creation rather
    /// than from Start.
    /// </summary>
    private int m_nCurSecond = (int)UT_TimeSystem.Instance().GetServerTime();

    void Awake()
    {

    }

    void Start()
    {
        MessageHelper.AddListener<int>(MessageName.MN_GetNewChatMsg, RefreshTeamChatUI);

        ELevel level = Game.Instance().GetCurScene();

        // A nonzero m_nParam1 from the base class overrides the default channel 1.
        if (m_nParam1 != 0)
       {
            m_nCurChannel = m_nParam1;
        }
        RefreshTeamChatUI(0);
    }

    void OnDestroy()
    {
        // Without this removal the broadcast would keep calling into the destroyed panel.
        MessageHelper.RemoveListener<int>(MessageName.MN_GetNewChatMsg, RefreshTeamChatUI);
    }

    void Update()
    {
        int da = (int)UT_TimeSystem.Instance().GetServerTime();
        // With the default 20, a panel created at server second 1000 is destroyed on the first
        // frame that reads 1020 or later.
        if (da >= m_nCurSecond + Max_Time)
        {
            m_nCurSecond = da;
            Destroy(gameObject);
        }
    }


    // Refresh team UI by Sequence.
    private void RefreshTeamChatUI(int nType)
    {
        List<ChatMessage> kMainChatList = new List<ChatMessage>();

        kMainChatList = SYSChat.Instance().GetMainChatMsg();
        if (kMainChatList == null) return;
        int nMxNewMsgCount = SYSChat.Instance().GetMaxNewMsgCount();

        m_kChatItem.gameObject.SetActive(false);
        // Rows are created as a batch of nMxNewMsgCount clones whenever fewer rows than that
        // exist; the template itself stays hidden and only serves as the copy source.
        if (m_kMainChatContentList == null || m_kMainChatContentList.Count < nMxNewMsgCount)
        {
            for (int i = 0; i < nMxNewMsgCount; ++i)
            {
                GameObject kInstantGo = NGUITools.AddChild(m_kGrid.gameObject, m_kChatItem.gameObject);
                UIGeneralTeamChatItem kUI = kInstantGo.GetComponent<UIGeneralTeamChatItem>();
                if (kUI == null)
                {
                    // A template without UIGeneralTeamChatItem ends the refresh here and keeps any
                    // rows already added.
                    return;
                }
                m_kMainChatContentList.Add(kUI);
            }
        }

        List<ChatMessage> kGangChat = new List<ChatMessage>();
        for (int i = 0; i < kMainChatList.Count; ++i)
        {
            // Only team-fight messages are kept, in the order the feed returns them.
            if (kMainChatList[i].m_extraInfo.iChatType == (int)EChatMsgType.CMT_TeamFight)
            {
                kGangChat.Add(kMainChatList[i]);

            }
        }
        // Stays -1 when no team-fight message exists, which sends the spring target back to 0
        // below.
        int nLastIndex = -1;
        for (int i = 0; i < m_kMainChatContentList.Count; ++i)
        {
            if (i < kGangChat.Count)
            {
                m_kMainChatContentList[i].SetData(kGangChat[i]);
                nLastIndex = i;
            }
            else
            {
                // Rows past the filtered count are hidden, so the layout loop below stops at the
                // first of them.
                m_kMainChatContentList[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < m_kMainChatContentList.Count; ++i)
        {
            if (m_kMainChatContentList[i].gameObject.activeSelf)
            {
       
                // Row 0 sits at the origin and each later row goes at the previous row plus its
                // own offset; with offsets of (0,-40,0), row 2 lands at y = -80.
                if (i == 0)
                {
                    m_kMainChatContentList[i].gameObject.transform.localPosition = Vector3.zero;
                }
                else
                {
                    m_kMainChatContentList[i].gameObject.transform.localPosition =
                        m_kMainChatContentList[i - 1].gameObject.transform.localPosition + m_kMainChatContentList[i].GetOffset();
                }
                

            }
            else
                break;
        }

        if (nLastIndex >= 0 && nLastIndex < m_kMainChatContentList.Count)
        {
            float fPosY = m_kMainChatContentList[nLastIndex].gameObject.transform.localPosition.y;
            // The target is the negated y of the last filled row, so a last row at y = -80 gives a
            // spring target of 80.
            m_kSpring.target.y = -fPosY;
            m_kSpring.enabled = true;
        }
        else
        {
            m_kSpring.target.y = 0;
            m_kSpring.enabled = true;
        }
    }

    /// <summary>
    /// Only the length changes; the count still runs from m_nCurSecond, so a value already exceeded
    /// closes the panel on the next frame.
    /// </summary>
    public void SetTime(int nSecond)
    {
        Max_Time = nSecond;
    }

}
