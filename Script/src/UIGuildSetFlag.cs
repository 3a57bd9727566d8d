/*
 * Runs the guild flag editor. The current icon and background come from SYSGuild's labels.
 * RefreshUI draws a large preview plus a grid of ten icon choices and the color swatches, and
 * marks the current selections. Clicking a child icon or swatch calls SetIconType or SetBgType,
 * which stores the id and redraws. Confirm sends both ids to SYSGuild and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGuildSetFlag : MonoBehaviour
{

    /// <summary>
    /// Both ids are 1-based and default to 1 when the guild has fewer than two labels.
    /// </summary>
    private uint m_nIconType = 1;
    private uint m_nBgType = 1;
    private const int Max_Icon_Num = 10;

    private UIGuildIcon m_kGuildIcon = null;
    private List<UIGuildSetFlagIcon> m_kIconList = new List<UIGuildSetFlagIcon>();

    public GameObject m_kBtnClose;
    public GameObject m_kBtnConfirm;
    public UIGuildSetFlagIcon m_kIconItem;
    public UIGrid m_kGrid;
    public GameObject m_kMainPanel;
    public List<UIGuildSetFlagColor> m_kColorList;


    void Start()
    {
        UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;

        sanguoprotocol.SCGuildBaseInfo kGuildInfo = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();

        List<uint> kDefaultFlag = Singleton<SYSGuild>.Instance().GetGuildIconLabels();

        // Label 0 is taken as the icon id and label 1 as the background id.
        if (kDefaultFlag.Count >= 2)
        {
            m_nIconType = kDefaultFlag[0];
            m_nBgType = kDefaultFlag[1];
        }

        RefreshUI();
    }

    //refresh
    void RefreshUI()
    {
        // The preview icon is created once, parented to the main panel and scaled by 1.2. Later
        // refreshes only update its data.
        if (m_kGuildIcon == null)
        {
            GameObject kIcon = Singleton<SYSGuild>.Instance().GetGuildIcon();
            kIcon.transform.parent = m_kMainPanel.transform;
            kIcon.transform.localPosition = new Vector3(-251.8f, 72.4f, -5f);
            kIcon.transform.localScale = new Vector3(1.2f, 1.2f, 1);
            m_kGuildIcon = kIcon.GetComponent<UIGuildIcon>();
        }

        m_kGuildIcon.SetData(m_nIconType, m_nBgType, false);

        // m_kIconItem is a hidden template. The grid items are clones of it.
        m_kIconItem.gameObject.SetActive(false);
        if (m_kIconList.Count == 0)
        {
            // Fills the grid only while the list is empty, so redraws reuse the ten clones. A
            // failed clone or a missing component stops the whole refresh early, before any
            // selection is marked.
            for (int i = 0; i < Max_Icon_Num; i++)
            {
                GameObject kIcon = NGUITools.AddChild(m_kGrid.gameObject, m_kIconItem.gameObject);
                if(kIcon == null)
                {
                    return;
                }

                UIGuildSetFlagIcon kGuilIcon = kIcon.GetComponent<UIGuildSetFlagIcon>();
                if(kGuilIcon == null)
                {
                    return;
                }

                m_kIconList.Add(kGuilIcon);
            }
        }

        for (int i = 0; i < m_kIconList.Count; i++)
        {
            // Item ids come from list position, so the grid shows ids 1 through 10. The item
            // matching m_nIconType gets the selection mark.
            m_kIconList[i].SetData((uint)i + 1);
            m_kIconList[i].SetSelect(m_nIconType == m_kIconList[i].GetIconId());
        }

        for (int i = 0; i < m_kColorList.Count; i++)
        {
            // Swatches are numbered the same way, 1 through the count set in the inspector.
            m_kColorList[i].SetData((uint)i + 1);
            m_kColorList[i].SetSelect(m_nBgType == m_kColorList[i].GetIconId());
        }
    }

    public void SetIconType(uint nType)
    {
        m_nIconType = nType;

        RefreshUI();
    }

    public void SetBgType(uint nType)
    {
        m_nBgType = nType;

        RefreshUI();
    }

    void OnConfirm(GameObject kGo)
    {
        // Only the request is sent here. The panel closes immediately, without waiting for a
        // reply.
        Singleton<SYSGuild>.Instance().OnReqSetGuildIcon(m_nIconType, m_nBgType);

        OnClose(null);

    }

    void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_SetGuildIcon);        
    }

}
