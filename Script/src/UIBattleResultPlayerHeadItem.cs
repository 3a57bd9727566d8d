/*
 * Shows one team member in the battle result: SetData stores the member, shows their avatar and
 * position label, and hides the add-friend button on the local player's own head. Clicking the add
 * texture asks SYSFriendSystem whether the player can be added; a non-empty result is shown as a
 * notice. Otherwise a confirm dialog appears, and confirming sends a friend request with the
 * stored player and server ids.
 */
using UnityEngine;
using sanguoprotocol;

public class UIBattleResultPlayerHeadItem : MonoBehaviour {
    /// <summary>
    /// Created on the first SetData and reused for later calls.
    /// </summary>
    UIPlayerAvatarIcon m_kHeadIcon;
    public UILabel m_kLable;
    public UITexture m_kTexAdd;

    TeamMember m_kTeamMember;

	// Use this for initialization
	void Start () 
    {
        // OnAdd reads m_kTeamMember, so SetData must have run before the button is clicked.
        UIEventListener.Get(m_kTexAdd.gameObject).onClick += this.OnAdd;
	}
	
	void OnAdd(GameObject kGo)
    {
        string result = Singleton<SYSFriendSystem>.Instance().CheckFriend(m_kTeamMember.kPlayerBase.iPlayerId);
        if (result != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(result);
            return;
        }

        GameObject confirmaskui = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_GeneralTeam_Tip24, m_kTeamMember.kPlayerBase.strName));
        confirmaskui.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += this.OnSendAddFriendRequest;
        confirmaskui.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseAskUI;
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnSendAddFriendRequest()
    {
        Singleton<SYSFriendSystem>.Instance().ReqAddByFriendID(m_kTeamMember.kPlayerBase.iPlayerId, m_kTeamMember.kPlayerBase.iServerId);
    }

    public void SetData(TeamMember kTeamMember)
    {
        this.m_kTeamMember = kTeamMember;
        this.ShowPlayerAvatarIcon(kTeamMember.kPlayerBase.avatarInfo);
        // Positions outside 0 to 2 leave the label text unchanged.
        if (kTeamMember.iPos == 0)
        {
            m_kLable.text = ConstString.UI_GeneralTeam_Tip14;
        }
        else if (kTeamMember.iPos == 1)
        {
            m_kLable.text = ConstString.UI_GeneralTeam_Tip15;
        }
        else if (kTeamMember.iPos == 2)
        {
            m_kLable.text = ConstString.UI_GeneralTeam_Tip16;
        }

        if (kTeamMember.kPlayerBase.iPlayerId == PlayerData.Instance().GetPlayerID())
        {
            m_kTexAdd.gameObject.SetActive(false);
        }
		this.gameObject.SetActive(true);
    }

    void ShowPlayerAvatarIcon(SelfAvatar avatar)
    {
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(this.gameObject);
            // Placed at z = -1 and scaled to 0.9 inside this head item.
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(0, 0, -1);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        m_kHeadIcon.SetData(avatar);
    }
}
