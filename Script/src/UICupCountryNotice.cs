/*
 * Lists guild flag reservations for a city in the country war, up to 50 rows, and lets guild
 * elders and deputy leaders open the set-flag-time panel. Start clones the row template into a
 * fixed pool and subscribes to the show-city-flag message. Each message refills the pool, hides
 * unused rows, scrolls back to the top and remembers the city from the first flag. Confirm passes
 * that city to the main panel and closes.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;
//****************************************
// 
//  国战预约通知界面
//*****************************************
public class UICupCountryNotice : MonoBehaviour {

    /// <summary>
    /// Fixed pool size; flags beyond the 50th are not shown.
    /// </summary>
    private const int Max_Item_Count = 50;
    public UICupCountry m_kMainPanel;

    public UICupCountryNoticeItem m_kItem;
    public UIGrid m_kGrid;
    public GameObject m_kBtnConfirm;
    public GameObject m_kBtnClose;

    public SpringPanel m_kSpring;

    private CCGuildFlags m_kCityFlag;
    private int m_nCityID;
	// Use this for initialization
    private List<UICupCountryNoticeItem> m_kItemList = new List<UICupCountryNoticeItem>();
	void Start () 
    {
        UIEventListener.Get(m_kBtnConfirm).onClick += OnMark;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;

        // The template itself serves as row 0, so 49 clones are added.
        m_kItemList.Add(m_kItem);
        for (int i = 1; i < Max_Item_Count; i++)
        {
            GameObject kObj = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
            m_kItemList.Add(kObj.GetComponent<UICupCountryNoticeItem>());
        }

        MessageHelper.AddListener<CCGuildFlags>(MessageName.MN_CC_ShowCityFlag, RefreshUI);
        SCGuildMemberInfo guildinfo = Singleton<SYSGuild>.Instance().GetMemberInfo();
        if (guildinfo == null || guildinfo.member_self == null)
        {
            return;
        }
        GuildMemberInfo guildMember = guildinfo.member_self;

        // Titles not listed leave the confirm button as the prefab set it; missing guild info
        // returns before this point, after the listener is already added.
        switch (guildMember.title)
        {
            case (int)GUILD_TITLE.GUILD_MEMBER:
                m_kBtnConfirm.SetActive(false);
                break;
            case (int)GUILD_TITLE.GUILD_ELDER:
                m_kBtnConfirm.SetActive(true);
                break;
            case (int)GUILD_TITLE.GUILD_DEPUTY_LEADER:
                m_kBtnConfirm.SetActive(true);
                break;
        }
	}

    void OnDestroy()
    {
        MessageHelper.RemoveListener<CCGuildFlags>(MessageName.MN_CC_ShowCityFlag, RefreshUI);
    }
    void RefreshUI(CCGuildFlags data)
    {
        m_kCityFlag = data;
        // The city comes from the first flag; with no flags it is 0, and OnMark passes 0.
        m_nCityID = (data != null && data.guildFlag != null && data.guildFlag.Count > 0) ? data.guildFlag[0].cityId : 0;

        for (int i = 0; i < m_kItemList.Count;i++)
        {
            if (m_kCityFlag == null || m_kCityFlag.guildFlag == null || i >= m_kCityFlag.guildFlag.Count)
            {
                m_kItemList[i].SetData(null);
                continue;
            }

            m_kItemList[i].SetData(m_kCityFlag.guildFlag[i]);
            
        }
        m_kGrid.repositionNow = true;
        // Springs the scroll view back to the top after each refresh.
        m_kSpring.target.y = 0;
        m_kSpring.enabled = true;
    }

    void OnMark(GameObject kGo)
    {
        m_kMainPanel.OnShowSetFlagTime(m_nCityID);
        OnClose(null);
    }

    void OnClose(GameObject kGo)
    {
        this.gameObject.SetActive(false);
    }
}
