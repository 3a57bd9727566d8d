/*
 * Lets the player tick which chat message types to include and hands the chosen set to the main
 * chat panel. On the first refresh it builds one toggle item per chat record from SYSChat, cloned
 * from a template into a grid. m_kListSelect holds the chosen types as ints; each change re-syncs
 * every item's selected state. Confirm passes that list to UIMainChatPanel.SetFilterList and hides
 * the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChatChannelConfig : MonoBehaviour
{
    public UIMainChatPanel m_kMainPanel;
    public GameObject m_kBtnAll;
    public GameObject m_kBtnConfirm;
    public GameObject m_kBtnClose;

    public UIChatChannelConfigItem m_kItem;

    public UIGrid m_kGrid;

    private List<UIChatChannelConfigItem> m_kListConfigItem = new List<UIChatChannelConfigItem>();

    /// <summary>
    /// Selected message types stored as ints of EChatMsgType, kept free of duplicates.
    /// </summary>
    List<int> m_kListSelect = new List<int>();

    bool m_bInited = false;

    void Start()
    {
        UIEventListener.Get(m_kBtnAll).onClick += OnChooseAll;
        UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        RefreshUI();
    }

    /// <summary>
    /// Adds or removes one type; repeated calls with the same value change nothing.
    /// </summary>
    public void ChooseButton(EChatMsgType eType, bool bSelect)
    {
        if (bSelect)
        {
            if (!m_kListSelect.Contains((int)eType))
            {
                m_kListSelect.Add((int)eType);
            }
        }
        else
        {
            if (m_kListSelect.Contains((int)eType))
            {
                m_kListSelect.Remove((int)eType);
            }
        }

        RefreshUI();
    }

    /// <summary>
    /// Builds the items lazily, then marks each item selected exactly when its type is in
    /// m_kListSelect.
    /// </summary>
    private void RefreshUI()
    {
        if (!m_bInited)
        {
            InitUI();
        }

        for (int i = 0; i < m_kListConfigItem.Count; ++i)
        {
            if (m_kListSelect.Contains((int)m_kListConfigItem[i].GetItemChatMsg()))
            {
                m_kListConfigItem[i].SetSelected(true);
            }
            else
            {
                m_kListConfigItem[i].SetSelected(false);
            }
        }
    }

    private void InitUI()
    {
        var kChannelsList = Singleton<SYSChat>.Instance().GetChatRecords(null, 0);

        if (kChannelsList == null)
            return;

        // Clones one item per record when the counts differ; a failed clone or a missing component
        // stops InitUI before m_bInited is set, so it runs again next time.
        if (m_kListConfigItem == null || m_kListConfigItem.Count != kChannelsList.Count )
        {
            m_kItem.gameObject.SetActive(false);

            for (int i = 0; i < kChannelsList.Count; ++i)
            {
                var objChatChannel = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                if (objChatChannel == null )
                {
                    return;
                }

                var comChatChannel = objChatChannel.GetComponent<UIChatChannelConfigItem>();
                if (comChatChannel == null)
                {
                    return;
                }

                m_kListConfigItem.Add(comChatChannel);
            }

            m_kGrid.repositionNow = true;
        }


        for (int i = 0; i < m_kListConfigItem.Count; ++i)
        {
            if (i >= kChannelsList.Count)
                break;

            // Kungfu channels get no data, so their items keep the template's state.
            if(kChannelsList[i].channelType == (int)EChatMsgType.CMT_Kungfu || kChannelsList[i].channelType == (int)EChatMsgType.CMT_Kungfu_System)
            {
                continue;
            }
            m_kListConfigItem[i].SetData((EChatMsgType)kChannelsList[i].channelType);
        }

        m_bInited = true;
    }

    private void OnChooseAll(GameObject kGo)
    {
        // Toggles between all and none: a full list of CMT_Max entries is cleared, otherwise every
        // value from 0 to CMT_Max - 1 is added.
        if (m_kListSelect.Count == (int)EChatMsgType.CMT_Max)
        {
            m_kListSelect.Clear();
        }
        else
        {
            for (int i = 0; i < (int)EChatMsgType.CMT_Max; ++i)
            {
                if (!m_kListSelect.Contains(i))
                {
                    m_kListSelect.Add(i);
                }
            }
        }

        RefreshUI();
    }

    private void OnConfirm(GameObject kGo)
    {
        m_kMainPanel.SetFilterList(m_kListSelect);
        OnClose(null);
    }

    private void OnClose(GameObject kGo)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Keeps the caller's list itself, not a copy, so later toggles edit that list; the items
    /// update on the next RefreshUI.
    /// </summary>
    public void SetFliter( List<int> klist )
    {
        m_kListSelect = klist;
    }
}
