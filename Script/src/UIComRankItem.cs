/*
 * Draws one ranking row, either as a drag-panel item or when filled directly through SetData.
 * RefreshData takes the item's Data and passes it to SetData. SetData picks the guild-war layout
 * or the player layout from the row's type, and both layouts call ShowRank for the badge and
 * background. The player layout creates a head icon and a reward icon the first time it runs and
 * reuses them afterwards.
 */
using UnityEngine;
using sanguoprotocol;

public class UIComRankItem : UIDragBaseItem
{
    public UIComRank m_kPanelMain;
    public GameObject m_kObjMain;

    public BoxCollider m_kCollider;
    public UITexture m_kTexRank;
    public UILabel m_kLabRank;
    public UILabel m_kLabName;
    public UILabel m_kLabZhanliLv;
    public UILabel m_kLabContent;
    public UILabel m_kLabContent2;
    public UILabel m_kLabContent3;
    public UISprite m_kSprBg;
    public UIAtlas m_kAtlas1;
    public UIAtlas m_kAtlas2;

    private UIPlayerAvatarIcon m_kHeadIcon;
    int m_nPlayerID;
    SYSRankingSystem.TopListItem m_kData;
    UIResIcon m_kResIcon;
    bool m_bPluralReward = false;
    int m_nMaxCount;

    /// <summary>
    /// Hides the row's content and disables its collider so the slot takes no clicks.
    /// </summary>
    public void SetEmpty()
    {
        m_kObjMain.SetActive(false);
        m_kCollider.enabled = false;
    }

    protected override void RefreshData()
    {
        m_kObjMain.SetActive(true);
        m_kCollider.enabled = true;
        // Data is the object the drag panel assigned to this item; anything other than a
        // TopListItem becomes null here.
        m_kData = Data as SYSRankingSystem.TopListItem;
        SetData(m_kData);
        gameObject.SetActive(true);
    }

    public void SetData(SYSRankingSystem.TopListItem kData)
    {
        m_kData = kData;
        if (m_kData.eType == ERankType.ERT_GuildWarList)
        {
            RefreshGuildRank();
        }
        else
        {
            RefreshPlayerRank();
        }
        gameObject.SetActive(true);          
    }


    void RefreshPlayerRank()
    {
        if (m_kData == null)
        {
            return;
        }

        m_nPlayerID = m_kData.playerID;

        ShowRank();
        // Overrides the text ShowRank wrote. Ranks of zero or less, or past nMaxCount, show a
        // fixed string: the own row with rank -1, or rank 60 in a 50-row list.
        m_kLabRank.text = m_kData.rank <= 0 || m_kData.rank > m_kData.nMaxCount ? ConstString.UI_CupCountry_Harassing10: m_kData.rank.ToString();
        ShowPlayerAvatarIcon();

        m_kLabName.text = m_kData.playername;
        m_kLabZhanliLv.text = SYSInfoSystem.Instance().GetZhanliTitle(m_kData.maxZhanli);
        m_kLabContent.text = m_kData.param2;

        // Created once per item and parented under the main object; later refreshes only update
        // its data.
        if (m_kResIcon == null)
        {
            m_kResIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kResIcon.gameObject.transform.parent = m_kObjMain.transform;
            m_kResIcon.transform.localPosition = new Vector3(208, 0, -5f);
            m_kResIcon.transform.localScale = new Vector3(0.62f, 0.62f, 1f);
        }

        // No reward icon is shown for guild rankings or for rows without rewards.
        if (m_kData.rewardList == null || m_kData.rewardList.Count == 0 || m_kData.eType == ERankType.ERT_Guild)
        {
            m_kResIcon.gameObject.SetActive(false);
        }
        else
        {
            m_kResIcon.gameObject.SetActive(true);
            // With one reward, the icon shows it directly. With several, it shows the first
            // reward's icon under a combined name and description from the ranking system.
            m_bPluralReward = m_kData.rewardList.Count > 1;
            if (!m_bPluralReward)
            {
                m_kResIcon.SetResData(SYSInfoSystem.Instance().SetNewResData((ERewardType)m_kData.rewardList[0].nType, m_kData.rewardList[0].nParam1,
                    0, m_kData.rewardList[0].nCount));
                m_kResIcon.SetTip(1, ETipPosititon.ETC_Zero);
            }
            else
            {
                string name = Singleton<SYSRankingSystem>.Instance().GetPluralRewardName((int)m_kData.eType, m_kData);
                string desc = Singleton<SYSRankingSystem>.Instance().GetPluralRewardDesc((int)m_kData.eType, m_kData);

                m_kResIcon.SetResData(SYSInfoSystem.Instance().SetNewResData((ERewardType)m_kData.rewardList[0].nType, m_kData.rewardList[0].nParam1,
                    0, m_kData.rewardList[0].nCount));
                m_kResIcon.ResSetFakeRes(name, desc);
                m_kResIcon.SetTip(1, ETipPosititon.ETC_Zero);
            }
        }
    }

    void RefreshGuildRank() //公会战Rank
    {
        // The guild layout moves and rescales the shared labels and background on every call;
        // RefreshPlayerRank does not set these back.
        m_kSprBg.transform.localScale = new Vector3(928f, 70f, 1f);
        m_kLabRank.transform.localPosition = new Vector3(-425f, -2f, -9f);
        m_kTexRank.transform.localPosition = new Vector3(-422f, 7f, -5f);
        ShowRank();

        m_kLabName.text = m_kData.guildName;
        m_kLabName.transform.localPosition = new Vector3(-355f, -2f, -9f);
        m_kLabName.transform.localScale = new Vector3(22f, 22f, 1f);

        m_kLabZhanliLv.transform.localPosition = new Vector3(-185f, -2f, -9f);
        m_kLabZhanliLv.transform.localScale = new Vector3(22f, 22f, 1f);
        m_kLabZhanliLv.text = m_kData.maxZhanli.ToString();

        int nServerID = m_kData.serverId;
        m_kLabContent.text = SYSInfoSystem.Instance().GetLocalRegionServerName(nServerID);
        // On a LAN connection, the server ID is appended to the region server name.
        if (SYSServerSystem.Instance().BeConnectLan) // 公会战服务器换成数字
        {
            m_kLabContent.text += nServerID;
        }
        m_kLabContent.transform.localPosition = new Vector3(360f, -2f, -9f);
        m_kLabContent.transform.localScale = new Vector3(22f, 22f, 1f);

        // param2 holds the guild level as text and must parse as an integer. param1 is shown over
        // the member cap for that level, for example 18/30.
        int nGuildLv = int.Parse(m_kData.param2);
        int nMemberCount = Singleton<SYSGuild>.Instance().GetMaxMemberCount(nGuildLv);
        m_kLabContent2.text = m_kData.param1 + "/" + nMemberCount;
        m_kLabContent2.transform.localPosition = new Vector3(180f, -2f, -9f);
        m_kLabContent2.transform.localScale = new Vector3(22f, 22f, 1f);

        m_kLabContent3.text = m_kData.param3;
        m_kLabContent3.transform.localPosition = new Vector3(10f, -2f, -9f);
        m_kLabContent3.transform.localScale = new Vector3(22f, 22f, 1f);
    }

    private void ShowRank()
    {
        m_kLabRank.gameObject.SetActive(true);
        m_kTexRank.gameObject.SetActive(false);
        string info;
        // Ranks 1 to 3 show a badge texture and a matching frame: rank 2 loads UI/Ranking/Badge_12
        // and uses sprite Kuang03.
        if (m_kData.rank < 4 && m_kData.rank > 0)
        {
            m_kTexRank.gameObject.SetActive(true);
            m_kLabRank.gameObject.SetActive(false);
            RenderUtility.LoadUITexture(m_kTexRank, "UI/Ranking/Badge_1" + m_kData.rank, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

            m_kSprBg.atlas = m_kAtlas1;
            m_kSprBg.spriteName = "Kuang0" + (m_kData.rank + 1);
        }
        else
        {
            // Ranks of zero or less show an empty label here; a player row then writes its own
            // rank text.
            info = m_kData.rank > 0 ? m_kData.rank.ToString() : string.Empty;
            m_kLabRank.text = info;

            // Outside the top three, the local player's row gets its own frame, and other rows get
            // the plain background.
            if (m_kData.playerID == PlayerData.Instance().GetPlayerID())
            {
                m_kSprBg.atlas = m_kAtlas1;
                m_kSprBg.spriteName = "Kuang05";
            }
            else
            {
                m_kSprBg.atlas = m_kAtlas2;
                m_kSprBg.spriteName = "Bg03";
            }
        }
    }

    private void ShowPlayerAvatarIcon()
    {
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kObjMain);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-120f, -1.5f, -4f);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.51f, 0.51f, 1f);
            m_kHeadIcon.gameObject.SetActive(true);
        }

        SelfAvatar avatar = new SelfAvatar();
        // Falls back to a default avatar built from the row's head value when its avatar info
        // fails the validity check.
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(m_kData.avatarInfo))
        {
            avatar = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(m_kData.head, 2);
        }
        else
        {
            avatar = m_kData.avatarInfo;
        }
        m_kHeadIcon.SetData(avatar);
    }
}
