/*
 * One row in a friend picker: SetData fills the name, power and avatar and shows the row, and a
 * click reports the row's player id to the owning friend list. The avatar icon is created on first
 * use and reused for later data.
 */
using UnityEngine;
using sanguoprotocol;

public class UITeamBattleFriendItem : MonoBehaviour
{
    public UIFriendList m_kPanelFriend;

    public UILabel m_kLabName;

    public UILabel m_kLabZhanli;

    public UISprite m_kSprBg;

    private UIPlayerAvatarIcon m_kHeadIcon;

    /// <summary>
    /// Stays -1 until SetData receives non-null data, so a click on a row never filled reports -1.
    /// </summary>
    int m_nPlayerId = -1;

    public void SetData(FriendData data)
    {
        if (data == null)
        {
            return;
        }

        m_kLabName.text = data.strName;

        m_kLabZhanli.text = ConstString.UI_Friend_ZhanliLv + data.iZhanli;

        ShowPlayerAvatarIcon(data);
        
        m_nPlayerId = data.iPlayerID;
        this.gameObject.SetActive(true);
    }

    public int GetFriendID()
    {
        return m_nPlayerId;
    }

    void OnClick()
    {        
        // The friend list receives only the id; SetSelect is how it then marks the chosen row.
        m_kPanelFriend.SelectFriend(m_nPlayerId);        
    }

    public void SetSelect(bool flag)
    {
        m_kSprBg.spriteName = flag ? "friend_btm_bg_03" : "friend_btm_bg_04";
    }

    void ShowPlayerAvatarIcon(FriendData data)
    {
        // The icon is fetched and placed as a child once; later calls only replace its data.
        if(m_kHeadIcon == null )
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(this.gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-123f, 0f, -2f);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.8f,0.8f,1f);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        SelfAvatar kSelfAvatar = new SelfAvatar();
        // Invalid avatar info falls back to a default avatar built from the friend's card id.
        if (false == Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(data.avatarInfo))
        {
            kSelfAvatar = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(data.iCardID, 2);
        }
        else
        {
            kSelfAvatar = data.avatarInfo;
        }        
        m_kHeadIcon.SetData(kSelfAvatar);
    }
}
