/*
 * One row in the chat channel list, bound either to a ChatRecords entry or to null. A null record
 * turns the row into the private-chat entry, whose click asks UIChat to show friends. A real
 * record shows its name, and friend channels also show a close button that asks UIChat to delete
 * the channel. Clicking a real row marks it read and selects it in UIChat; guild channels are
 * gated on the guild feature and on membership. The getters fall back to -1 or true when no record
 * is bound.
 */
using sanguoprotocol;
using ProtoBuf;
using UnityEngine;

public class UIChatChannelItem : MonoBehaviour
{
    public UILabel m_kNameLabel;
    public GameObject m_kBtnItemClose;
    //已读
    public UISprite m_kTextureOn;
    //未读
    public UISprite m_kTextureNew;
    public GameObject m_kBtnPrivate;
    public UIChat m_kPanel;

    private ChatRecords kInfo;
    private int m_iIndex;

    public void Start()
    {
        UIEventListener.Get(m_kBtnItemClose).onClick += OnItemClose;
    }

    public void SetData(ChatRecords rInfo)
    {
        // Null is a valid input here; the row is still activated so it can serve as the
        // private-chat button.
        kInfo = rInfo;
        gameObject.SetActive(true);
        if (kInfo == null)
        {
            m_kNameLabel.gameObject.SetActive(false);
            m_kBtnItemClose.gameObject.SetActive(false);
            m_kBtnPrivate.SetActive(true);
        }
        else
        {
            m_kBtnPrivate.SetActive(false);
            m_kNameLabel.gameObject.SetActive(true);
            if (rInfo.channelType != (int)EChatMsgType.CMT_Friend)
            {
                m_kBtnItemClose.gameObject.SetActive(false);
            }
            else
            {
                m_kBtnItemClose.gameObject.SetActive(true);
            }

            m_kNameLabel.text = rInfo.channelName;
        }
    }

    public enum EChannelState { ECS_Selected, ECS_NewMsg, ECS_Normal }

    /// <summary>
    /// Only the three enum values are handled: Selected shows the read marker, NewMsg shows the
    /// unread marker, and Normal hides both. Any other value leaves the sprites as they were.
    /// </summary>
    public void SetState(EChannelState eState)
    {
        int nState = (int)eState;
        if (nState == 0)
        {
            m_kTextureOn.gameObject.SetActive(true);
            m_kTextureNew.gameObject.SetActive(false);
        }
        else if (nState == 1)
        {
            m_kTextureOn.gameObject.SetActive(false);
            m_kTextureNew.gameObject.SetActive(true);
        }
        else if (nState == 2)
        {
            m_kTextureOn.gameObject.SetActive(false);
            m_kTextureNew.gameObject.SetActive(false);
        }
    }

    public int GetChannelID()
    {
        if (kInfo == null)
        {
            return -1;
        }
        return kInfo.channelID;
    }

    public int GetChannelType()
    {
        if (kInfo == null)
        {
            return -1;
        }
        return kInfo.channelType;
    }

    public bool GetChannelReadState()
    {
        if (kInfo == null)
        {
            return true;
        }
        return kInfo.beRead;
    }

    public ChatRecords GetChatRecord()
    {
        return kInfo;
    }

    public void OnClick()
    {
        if (kInfo == null)
        {
            m_kPanel.OnShowFriend(null);
        }
        else
        {
            // The read flag is set before the guild checks, so a rejected guild click still leaves
            // the record marked read.
            kInfo.beRead = true;
            if (kInfo.channelType == (int)EChatMsgType.CMT_Group)
            {
                if (!SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_Guild, false))
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_Limit);
                }
                else
                {
                    SCGuildBaseInfo sCGuildBaseInfo = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
                    // A zero guild id means the player has no guild; returning here skips
                    // selection and also skips the friend delete request below.
                    if (sCGuildBaseInfo.guild_info.id == 0u)
                    {
                        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_NotJoin);
                        return;
                    }
                    m_kPanel.SelectChannel(kInfo.channelType, kInfo.channelID);
                }
            }
            else
            {
                m_kPanel.SelectChannel(kInfo.channelType, kInfo.channelID);
            }
            // Runs after selection for friend channels, passing the friend's channel id to
            // SYSChat's delete request.
            if (kInfo.channelType == (int)EChatMsgType.CMT_Friend)
            {
                Singleton<SYSChat>.Instance().OnReqDeleteMsg(kInfo.channelID);
            }
        }
    }

    public void OnItemClose(GameObject kGo)
    {
        if (kInfo == null)
        {
            return;
        }
        m_kPanel.DeleteChannel(kInfo);
    }
}
