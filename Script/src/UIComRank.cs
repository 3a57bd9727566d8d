/*
 * Shows a ranking list in a drag panel, with a row for the local player below it. The first
 * SetData stores the rank type, reward table and row limit, then requests fresh data. When the
 * ranking system posts MN_Get_RankData for that type, RefreshUI builds the rows and attaches
 * rewards by position. It also places the player's own row and the title bar around the panel's
 * clip area. The second SetData fills the panel directly with guild-war rows and their own titles,
 * without waiting for a message.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using sanguoprotocol;

public class UIComRank : MonoBehaviour
{
    public UIComRankItem m_kItem;
    public GameObject m_kObjTitle;
    public GameObject m_kObjMyRank;
    public UILabel m_kStaticDesc;
    public UT_UIDragPanel m_kUIDragPanel;
    public List<UILabel> m_kListTitle = new List<UILabel>();

    /// <summary>
    /// Reward table indexed by list position: entry i gives the rewards of the row at index i.
    /// </summary>
    List<ComRewardData> m_kListRewardData = new List<ComRewardData>();
    ERankType m_eRankType;
    UIComRankItem m_kItemMy;
    int m_nMaxCount;

    void Start()
    {
        MessageHelper.AddListener<int>(MessageName.MN_Get_RankData, RefreshUI);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_Get_RankData, RefreshUI);
    }

    void Update()
    {

    }

    public void SetData(ERankType eType, Vector4 vec4, List<ComRewardData> kList, int nMaxCount)
    {
        m_eRankType = eType;
        m_nMaxCount = nMaxCount;
        m_kUIDragPanel.clipRange = vec4;
        m_kListRewardData = kList;

        gameObject.SetActive(true);
        // The answer arrives as MN_Get_RankData and is handled by RefreshUI, which uses the type
        // stored above to filter it.
        Singleton<SYSRankingSystem>.Instance().RequestUpdate((int)m_eRankType);

        var titleList = GetComRankTitle(m_eRankType);
        // Titles past the end of GetComRankTitle's list keep their old text; for any type other
        // than ERT_Zhanli the list is empty, so no title changes.
        for (int i = 0; i < m_kListTitle.Count; i++)
        {
            if (i >= titleList.Count)
            {
                break;
            }
            m_kListTitle[i].text = titleList[i];
        }
	}

    public void SetData(List<SYSRankingSystem.TopListItem> kList, Vector4 vec4) // 公会战排名
    {
        List<object> kDataList = new List<object>();
        for (int i = 0; i < kList.Count; i++)
        {
            kDataList.Add(kList[i]);
        }

        m_kUIDragPanel.clipRange = vec4;
        m_kUIDragPanel.SetData(kDataList, false);
        m_kUIDragPanel.SetSpring();

        m_kObjTitle.transform.localPosition = new Vector3(0, 220f, -2f);
        // Indexes 0 to 4 are written directly, so m_kListTitle needs at least five labels on this
        // path.
        m_kListTitle[0].text = ConstString.UI_GuildWar_JoinTitle02;
        m_kListTitle[0].transform.localPosition = new Vector3(-310f, 3f, -9f);
        m_kListTitle[1].text = ConstString.UI_RankTitle09;
        m_kListTitle[1].transform.localPosition = new Vector3(-150f, 3f, -9f);
        m_kListTitle[2].text = ConstString.UI_GuildWar_Notice07;
        m_kListTitle[2].transform.localPosition = new Vector3(10f, 3f, -9f);
        m_kListTitle[3].text = ConstString.UI_Guild_MemberTitle;
        m_kListTitle[3].transform.localPosition = new Vector3(180f, 3f, -9f);
        m_kListTitle[4].text = ConstString.UI_Loading_ServerName;
        m_kListTitle[4].transform.localPosition = new Vector3(360f, 3f, -9f);

        for (int i = 0; i < m_kListTitle.Count; i++)
        {
            m_kListTitle[i].transform.localScale = new Vector3(22f, 22f, 1f);
        }

        // Guild-war lists have no own-player row.
        m_kObjMyRank.gameObject.SetActive(false);
    }

    List<string> GetComRankTitle(ERankType eType)
    {
        List<string> kListTitle = new List<string>();
        switch (eType)
        {
            case ERankType.ERT_Zhanli:
                kListTitle.Add(ConstString.UI_CupTeam_Name);
                kListTitle.Add(ConstString.Power);
                kListTitle.Add(ConstString.UI_RankTitle04);
                break;
            default:
                break;
        }
        return kListTitle;
    }

    void RefreshUI(int nType)
    {
        // The message carries the type that was updated; updates for any other type leave this
        // panel alone.
        if (nType != (int)m_eRankType)
        {
            return;
        }

        var listItem = Singleton<SYSRankingSystem>.Instance().GetRankItems(m_eRankType);
        if (listItem == null || listItem.Count == 0)
        {
            // An empty result still runs the code below, so the own-player row and the layout are
            // refreshed with the empty-rank notice shown.
            listItem = new List<SYSRankingSystem.TopListItem>();
            m_kStaticDesc.gameObject.SetActive(true);
            m_kStaticDesc.text = ConstString.EmptyRank;
        }
        else
        {
            m_kStaticDesc.gameObject.SetActive(false);
        }

        List<object> listData = new List<object>();
        SYSRankingSystem.TopListItem item = null;
        for (int i = 0; i < listItem.Count; i++)
        {
            if (m_kListRewardData != null && i < m_kListRewardData.Count)
            {
                // Rewards are rebuilt from the table on each refresh, replacing whatever the item
                // already held.
                listItem[i].rewardList.Clear();
                for (int j = 0; j < m_kListRewardData[i].kListData.Count; j++)
                {
                    listItem[i].rewardList.Add(Singleton<SYSRankingSystem>.Instance().FormatResDataToTopRewardData(m_kListRewardData[i].kListData[j]));
                }
            }

            listItem[i].nMaxCount = m_nMaxCount;
            // The loop stops at the first row past m_nMaxCount, so the player's own row is
            // searched for only among the rows that are shown.
            if (i < m_nMaxCount)
            {
                listData.Add(listItem[i]);
            }
            else
            {
                break;
            }

            if (listItem[i].playerID == PlayerData.Instance().GetPlayerID() && item == null)
            {
                item = listItem[i];
            }
        }

        // When the player is not among the shown rows, a row is built from local player data with
        // rank -1, which the item displays as the out-of-list text.
        if (item == null)
        {
            item = new SYSRankingSystem.TopListItem();
            item.rank = -1;
            item.head = PlayerData.Instance().GetShowCardCSVID();
            item.playername = PlayerData.Instance().GetPlayerName();
            item.playerID = (int)PlayerData.Instance().GetPlayerID();
            item.maxZhanli = PlayerData.Instance().GetReservedInt32Value((int)EReservedData32Type.RDT32_Zhanli_Max);
        }

        // The own-player row is cloned from the item template once and reused on later refreshes.
        if (m_kItemMy == null)
        {
            var go = NGUITools.AddChild(m_kObjMyRank, m_kItem.gameObject);
            go.transform.localPosition = Vector3.zero;
            m_kItemMy = go.GetComponent<UIComRankItem>();
        }

        m_kItemMy.SetData(item);
        // Places the own row just below the clip area. With clipRange.w 400 and a background
        // height of 70, y is -(200 + 35 + 5) = -240. The title then sits at 200 + 16 = 216.
        m_kObjMyRank.gameObject.transform.localPosition = new Vector3(0f, -(m_kUIDragPanel.clipRange.w / 2 + m_kItemMy.m_kSprBg.transform.localScale.y / 2 + 5), 
            m_kItemMy.gameObject.transform.localPosition.z);
        m_kObjTitle.transform.localPosition = new Vector3(0f, m_kUIDragPanel.clipRange.w / 2 + 16, m_kItemMy.gameObject.transform.localPosition.z);

        m_kUIDragPanel.SetData(listData, false);
        m_kUIDragPanel.SetSpring();
    }

}
