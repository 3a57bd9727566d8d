/*
 * Row in the chat friend picker. SetData shows a friend's name, combat-power title and avatar. The
 * talk button creates a chat channel for that friend in UIChat and closes the friend panel.
 */
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

public class UIChatFriendItem : MonoBehaviour
{
    public UILabel m_kNameLabel;
    public UILabel m_kZhanliLabel;
    public UITexture m_kTexCharType;
    public GameObject m_kBtnTalk;
    public GameObject m_kFriendPanel;
    public UIChat m_kPanelChat;
    private UIPlayerAvatarIcon m_kHeadIcon;

    private FriendData m_kData;

    public void Start()
    {
        UIEventListener.Get(m_kBtnTalk).onClick += OnTalk;
    }

    public void SetData(FriendData rInfo)
    {
        if (rInfo == null)
        {
            return;
        }
        m_kData = rInfo;
        // An empty name or a zero player id keeps the data stored but leaves the labels and avatar
        // untouched, so OnTalk still works for that row.
        if (m_kData.strName == string.Empty || m_kData.iPlayerID == 0)
        {
            return;
        }
        m_kNameLabel.text = m_kData.strName;
        m_kZhanliLabel.text = SYSInfoSystem.Instance().GetZhanliTitle(rInfo.iZhanli);
        ShowPlayerAvatarIcon(rInfo);
        string charBigTexName = SYSInfoSystem.Instance().GetCharBigTexName(rInfo.iCharType);
        RenderUtility.LoadUITexture(m_kTexCharType, charBigTexName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kTexCharType.gameObject.SetActive(false);
    }

    public void OnTalk(GameObject kGo)
    {
        if (m_kData == null)
        {
            return;
        }
        ChatRecords chatRecords = new ChatRecords();
        // The new record uses channel type 99, starts with an empty message list, is already
        // marked read and carries the friend data; AddChannel receives false.
        chatRecords.channelType = 99;
        chatRecords.channelID = m_kData.iPlayerID;
        chatRecords.msgList = new List<ChatMessage>();
        chatRecords.beRead = true;
        chatRecords.channelName = m_kData.strName;
        chatRecords.kFriendData = m_kData;
        m_kPanelChat.AddChannel(chatRecords, false);
        m_kFriendPanel.SetActive(false);
    }

    /// <summary>
    /// The avatar icon is created once per row and reused. An invalid avatarInfo falls back to a
    /// default avatar built from the friend's card id.
    /// </summary>
    private void ShowPlayerAvatarIcon(FriendData rInfo)
    {
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-175f, 0f, -4f);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        SelfAvatar selfAvatar = new SelfAvatar();
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(rInfo.avatarInfo))
        {
            selfAvatar = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(rInfo.iCardID, 2);
        }
        else
        {
            selfAvatar = rInfo.avatarInfo;
        }
        m_kHeadIcon.SetData(selfAvatar);
    }
}
