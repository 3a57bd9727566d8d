/*
 * Shows one member of the player's own team, or an empty placeholder. SetData chooses between the
 * two, fills in name, power and up to five card portraits, and calls ShowPlayerAvatarIcon for the
 * avatar. The portraits and the avatar icon are created on first use and reused on later calls.
 */
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

public class UIWorldCupCreateTeamMemberItem : MonoBehaviour
{
    /// <summary>
    /// Number of portrait slots created under m_kGrid.
    /// </summary>
    private const int MAX_WARRIORS_COUNT = 5;

    public UILabel m_kLabName;

    public UILabel m_kLabZhanli;

    public UITexture m_kTexPlayer;
    private UIPlayerAvatarIcon m_kHeadIcon = null;
    public UIGrid m_kGrid;

    public GameObject m_kObjPlayer;

    public GameObject m_kObjNone;

    private List<UIPortraitById> m_kHeadList = new List<UIPortraitById>();

    private CompetitorTeamMember m_kMemberData;

    public void SetData(CompetitorTeamMember data)
    {
        m_kMemberData = data;

        // A null member and a playerID of 0 both show the placeholder, and both leave the earlier
        // name and portraits untouched.
        if (m_kMemberData == null)
        {
            m_kObjNone.SetActive(true);
            m_kObjPlayer.SetActive(false);
            return;
        }

        int player = m_kMemberData.playerID;

        if (player == 0)
        {
            m_kObjNone.SetActive(true);
            m_kObjPlayer.SetActive(false);
            return;
        }

        m_kLabName.text = m_kMemberData.playerName;
        m_kLabZhanli.text = ConstString.PowerWithColon + "[fed655]" + m_kMemberData.zhanli;

        this.ShowPlayerAvatarIcon();
        // The portraits are built only on the first call that reaches this point. Later calls just
        // rebind the same five objects.
        if (m_kHeadList.Count == 0)
        {
            for (int i = 0; i < MAX_WARRIORS_COUNT; i++)
            {
                UIPortraitById go = UICardFactory.GetUIPortraitById();
                go.gameObject.transform.parent = m_kGrid.gameObject.transform;
                go.transform.localPosition = new Vector3(0.0f, 0.0f, -5.0f);
                // Scaled down to fit the member card.
                go.gameObject.transform.localScale = new Vector3(0.55f, 0.55f, 1);
                m_kHeadList.Add(go);
            }
            m_kGrid.repositionNow = true;
        }

        for (int i = 0; i < m_kHeadList.Count; i++)
        {
            // A portrait shows only for a positive card ID at its index. For example, cardCsvList
            // 12, 0, 40 shows portraits 0 and 2 and hides portraits 1, 3 and 4.
            if (i < m_kMemberData.cardCsvList.Count && m_kMemberData.cardCsvList[i] > 0)
            {
                m_kHeadList[i].SetId(m_kMemberData.cardCsvList[i]);
                m_kHeadList[i].gameObject.SetActive(true);
            }
            else
            {
                m_kHeadList[i].gameObject.SetActive(false);
            }
        }

        m_kObjNone.SetActive(false);
        m_kObjPlayer.SetActive(true);
    }

    /// <summary>
    /// 显示玩家形象头像组件
    /// </summary>
    private void ShowPlayerAvatarIcon()
    {
        // The avatar icon is fetched once for m_kObjPlayer, and the static texture is hidden from
        // then on.
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kObjPlayer);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(0f, 30f, -1f);
            m_kHeadIcon.gameObject.SetActive(true);
            m_kTexPlayer.gameObject.SetActive(false);
        }

        SelfAvatar avatar = new SelfAvatar();
        // If the member's avatar info fails validation, a default avatar built from avatarID is
        // shown instead.
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(m_kMemberData.avatarInfo))
        {
            avatar = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(m_kMemberData.avatarID, 2);
        }
        else
        {
            avatar = m_kMemberData.avatarInfo;
        }
        m_kHeadIcon.SetData(avatar);
    }
}
