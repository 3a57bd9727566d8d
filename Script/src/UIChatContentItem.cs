/*
 * Draws one chat message bubble and handles taps on it. SetData copies the message's extra info
 * into m_kMsg, builds the time and title labels, picks the avatar, places an inline face icon,
 * sizes the background and collider to the wrapped text, highlights a linked card or weapon name,
 * and stores the step UIChatContentPanel uses to stack items. Bubble taps go to OnShowTip, which
 * opens a battle record, a date-room dialog or an item tip. Avatar-button taps go to OnCharInfo.
 * The handlers read m_kMsg, so they reflect the last successful SetData.
 */
using System;
using System.IO;
using ProtoBuf;
using sanguoprotocol;
using UnityEngine;

//单个聊天消息项
public class UIChatContentItem : MonoBehaviour
{
    public UIChat m_kPanelChat;
    public UILabel m_kLabContent;
    public UILabel m_kLabTime;
    public UISprite m_kSpriteBg;
    private UIPlayerAvatarIcon m_kHeadIcon;
    public UILabel m_kLabName;
    public UITexture m_kTexFaceIcon;
    public BoxCollider m_kCollider;
    public GameObject m_kBtnCharInfo;
    /// <summary>
    /// Local position of the avatar icon inside this item, applied once when the icon is created.
    /// </summary>
    private Vector3 vHeadPos = new Vector3(-250f, -30f, -2f);

    /// <summary>
    /// Vertical step stored at the end of SetData as minus (background height plus 70) and returned
    /// by GetOffset; it is zero until SetData completes.
    /// </summary>
    private float m_fOffsetY;
    /// <summary>
    /// Starts as an empty message so the tap handlers have an object before the first SetData,
    /// which replaces it with the incoming extra info.
    /// </summary>
    private ChatMsg m_kMsg = new ChatMsg();
    private int m_nIndex;

    private void Start()
    {
        UIEventListener.Get(m_kCollider.gameObject).onClick += OnShowTip;
        UIEventListener.Get(m_kBtnCharInfo).onClick += OnCharInfo;
    }

    private void Update()
    {
    }

    /// <summary>
    /// Does nothing when the object has no UIPortrait component.
    /// </summary>
    private void SetRankFx(GameObject kGo, bool flag)
    {
        UIPortrait component = kGo.GetComponent<UIPortrait>();
        if (component == null)
        {
            return;
        }
        component.SetTopListFx(flag);
    }

    /// <summary>
    /// Builds the name line from NGUI color-tagged pieces: the sender name, a bracketed
    /// combat-power title from CSVZhanliLevel, a rank description, and server or officer tags
    /// depending on chat type. Types 0 and 5 skip all of this and return only the fixed bracketed
    /// title. Example: type 6 gives name + title + rank text + server name.
    /// </summary>
    private string SetNameTitle(ChatMsg rInfo)
    {
        string text = string.Empty;
        string text2 = "[fedc6f]" + rInfo.strSrcName + "[-]";
        string text3 = string.Empty;
        string text4 = string.Empty;
        string text5 = string.Empty;
        if (rInfo.iChatType == 0 || rInfo.iChatType == 5)
        {
            text = "[" + ConstString.UI_Chat_Title01 + "]";
            return text;
        }

        int i = SYSInfoSystem.Instance().GetZhanliLevel(rInfo.iZhanliLevel);
        CSVZhanliLevel.Item item = CSVZhanliLevel.Instance().GetItem(i);
        if (item != null)
        {
            text3 = "[" + item.strTitle + "]";
        }

        // Rank text needs a non-negative rank type and a rank number from 1 to 10; rank 0 or 11
        // leaves it empty.
        if (rInfo.iRankType >= 0 && rInfo.iRankNum >= 1 && rInfo.iRankNum <= 10)
        {
            text4 = UTF8String.GetChatRankDesc(rInfo.iRankType, rInfo.iRankNum);
        }

        string text6 = string.Empty;
        if (rInfo.iChatType == 6)
        {
            text6 = "[" + SYSInfoSystem.Instance().GetAllRegionServerName(rInfo.iServerID) + "]";
        }
        switch (rInfo.iChatType)
        {
            // Type 4 prefixes an officer tag recolored through StringHelper, then adds the name,
            // title and server name. The server lookup is skipped for server id 0.
            case 4:
            {
                string strText = string.Empty;

                CSVCupCountryServers.Item item2 = null;
                if (rInfo.iServerID != 0)
                    item2 = Singleton<SYSCupCountrySystem>.Instance().GetCSVCupCountryServersItemByServerID(rInfo.iServerID);
                if (item2 != null)
                {
                    text5 = "[" + item2.nServerName + "]";
                }
                if (rInfo.iOfficer != 0)
                {
                    strText = "[" + UTF8String.GetCupCountryOfficerName((ECCOfficer)rInfo.iOfficer) + "]";
                    StringHelper.GetNormalColor(ENormalColor.ENC_Red, strText, out strText);
                }
                // A faction above 4 omits the officer tag; faction 4 or lower puts it in front of
                // the name.
                if (rInfo.iFaction > 4)
                {
                    text = text2 + text3 + text5;
                }
                else
                {
                    text = strText + text2 + text3 + text5;
                }
                break;
             }
            case 6:
                text = text2 + text3 + text4 + text6;
                break;
            // Type 7 starts with country text from SYSChat and uses the server name in place of
            // the combat-power title. The officer tag appears only for a nonzero officer and a
            // faction of 4 or lower.
            case 7:
            {
                string chatCountryText = Singleton<SYSChat>.Instance().GetChatCountryText(rInfo.iFaction);
                string text7 = "[" + UTF8String.GetCupCountryOfficerName((ECCOfficer)rInfo.iOfficer) + "]";
                string strText2 = string.Empty;
                CSVCupCountryServers.Item item3 = Singleton<SYSCupCountrySystem>.Instance().GetCSVCupCountryServersItemByServerID(rInfo.iServerID);
                if (item3 != null)
                {
                    text5 = "[" + item3.nServerName + "]";
                }
                if (rInfo.iOfficer != 0)
                {
                    StringHelper.GetNormalColor(ENormalColor.ENC_Red, text7, out strText2);
                }
                else
                {
                    StringHelper.GetNormalColor(ENormalColor.ENC_White, text7, out strText2);
                }
                strText2 = ((rInfo.iOfficer != 0) ? text7 : string.Empty);
                if (rInfo.iFaction > 4)
                {
                    text = chatCountryText + text2 + text5;
                }
                else
                {
                    text = chatCountryText + strText2 + text2 + text5;
                }
                break;
            }
            case 9:
            // Type 9 adds the server name only when the all-region lookup returns non-empty text.
            if (!string.IsNullOrEmpty(SYSInfoSystem.Instance().GetAllRegionServerName(rInfo.iServerID)))
            {
                text5 = "[" + SYSInfoSystem.Instance().GetAllRegionServerName(rInfo.iServerID) + "]";
            } 
                text = text2 + text3 + text5;
                break;
            default:
                text = text2 + text3 + text4;
                break;
        }
        return text;
    }

    /// <summary>
    /// Fills the bubble from one ChatMessage and stores nIndex. A null message, or empty text
    /// outside chat type 0, returns after clearing the label and hiding the face icon. In that case
    /// the item's active state, time, name and bubble size stay as the previous call left them.
    /// </summary>
    public void SetData(ChatMessage rInfo, int nIndex)
    {
        m_kTexFaceIcon.gameObject.SetActive(false);
        m_kLabContent.text = string.Empty;
        if (rInfo == null)
        {
            return;
        }
        if (rInfo.m_extraInfo.strContent == string.Empty && rInfo.m_extraInfo.iChatType != 0)
        {
            return;
        }
        m_kMsg = rInfo.m_extraInfo;
        m_nIndex = nIndex;

        // iChatTime goes through UT_TimeSystem and is shown as month/day and time, wrapped in an
        // NGUI color tag.
        DateTime dateTime = UT_TimeSystem.CTimeToDate((ulong)m_kMsg.iChatTime);
        string strText = "[FFCC33]" + dateTime.ToString("MM/dd  HH:mm:ss") + "[-]";
        m_kLabTime.text = strText;
        m_kLabName.text = SetNameTitle(m_kMsg);
        // When BeConnectLan is set, the sender id is appended to the time label.
        if (SYSServerSystem.Instance().BeConnectLan)
        {
            m_kLabTime.text += " ID:" + rInfo.m_extraInfo.iSrcID;
        }

        string text = string.Empty;
        // Types 0 and 5 use the head image path from the GM section of the ini config. If the key
        // is missing, the path stays empty and the normal avatar is built instead.
        if (rInfo.m_extraInfo.iChatType == 0 || rInfo.m_extraInfo.iChatType == 5)
        {
            if (!Singleton<UT_IniConfigSystem>.Instance().Get("GM", "HeadPath", out text))
            {
                text = string.Empty;
            }
            string value;
            int num;
            if (!Singleton<UT_IniConfigSystem>.Instance().Get("GM", "HeadQuilty", out value))
            {
                num = 4;
            }
            else
            {
                num = int.Parse(value);
            }
        }

        // For type 4 messages whose first param is 1, the two sender ids listed below also take
        // the GM head path.
        if (rInfo.m_extraInfo.iChatType == 4 && rInfo.m_extraInfo.iParams != null && rInfo.m_extraInfo.iParams.Count >= 1 && rInfo.m_extraInfo.iParams[0] == 1)
        {
            if (rInfo.m_extraInfo.iSrcID == 7205 || rInfo.m_extraInfo.iSrcID == 7400)
            {
                if (!Singleton<UT_IniConfigSystem>.Instance().Get("GM", "HeadPath", out text))
                {
                    text = string.Empty;
                }
            }
        }

        // A non-empty path shows that fixed head image; an empty one builds the avatar from the
        // message's avatar data.
        ShowPlayerAvatarIcon(text);

        string strContent = m_kMsg.strContent;
        string faceNameInMsg = Singleton<SYSChat>.Instance().GetFaceNameInMsg(strContent);
        Vector3 vector = Vector3.zero;
        string text2 = string.Empty;
        // A face is handled only when SYSChat finds a face name and it occurs in the text.
        // GetFacePosByLabel gives the position in label units, with the CSVChatFace id in z, plus
        // the text to display. If no position comes back the icon stays hidden, but that returned
        // text is still shown.
        if (strContent.IndexOf(faceNameInMsg) > -1 && faceNameInMsg != string.Empty)
        {
            Singleton<SYSChat>.Instance().GetFacePosByLabel(strContent, m_kLabContent, out vector, out text2);
            if (vector != Vector3.zero)
            {
                // Converts label space to item space: x is scaled by the label scale, y is offset
                // by one, negated and scaled, and then nudged up by 2. Example: label at origin
                // with scale 20 and position (3, 2) gives (60, -18).
                m_kTexFaceIcon.transform.localPosition = m_kLabContent.transform.localPosition + new Vector3(vector.x * m_kLabContent.transform.localScale.x, -(vector.y - 1f) * m_kLabContent.transform.localScale.y, 0f) + new Vector3(0f, 2f, 0f);
                string strPath = string.Empty;
                CSVChatFace.Item item = CSVChatFace.Instance().GetItem((int)vector.z);
                if (item != null)
                {
                    strPath = item.strPath;
                }
                // If the face id has no table row, the path is empty, and LoadUITexture is still
                // called with the transparent fallback texture.
                RenderUtility.LoadUITexture(m_kTexFaceIcon, strPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                m_kTexFaceIcon.gameObject.SetActive(true);
            }
        }
        else
        {
            text2 = strContent;
        }
        m_kLabContent.text = text2;

        // The text is wrapped at the label width, converted to font units, so it can be measured.
        // Width = 40 + printed width × scale, capped at 370, and height = 50 + (printed height −
        // 1) × scale. Example at scale 22: a 10×1 print gives 260×50; a 20×3 print gives 370×94.
        string text3 = m_kLabContent.font.WrapText(m_kLabContent.text, m_kLabContent.lineWidth / m_kLabContent.transform.localScale.x, 0, true);
        Vector2 vector2 = m_kLabContent.font.CalculatePrintedSize(text3, false);
        float x = 40f + vector2.x * m_kLabContent.transform.localScale.x;  //最大 370f
        if (x > 370f)
        {
            x = 370f;
        }
        m_kSpriteBg.transform.localScale = new Vector3(x, 50f + (vector2.y - 1f) * m_kLabContent.transform.localScale.x, 1f);

        int iType;
        MemoryStream dataStream;

        // Only the first attached item is read, deserialized from its bytes with the shared
        // protobuf serializer. Type 1 is a card and type 2 a magic weapon. The item's bracketed
        // name in the text is wrapped in a color tag; if that exact bracketed name is absent, the
        // text is unchanged.
        if (m_kMsg.items != null && m_kMsg.items.Count > 0)
        {
            iType = m_kMsg.items[0].iType;
            dataStream = new MemoryStream(m_kMsg.items[0].item);

            switch (iType)
            {
                case 1:
                    {
                        Card card = new Card();
                        SingleCard singleCard = new SingleCard();
                        singleCard = (SingleCard)NetReciever.m_kSerializer.Deserialize(dataStream, null, typeof(SingleCard));
                        card.SetCsvId(singleCard.cardID);
                        card.SetAdvancedLevel(singleCard.cardAdvLevel);
                        string text4 = card.Name();
                        m_kLabContent.text = m_kLabContent.text.Replace("[" + text4 + "]", "[FF0033][" + text4 + "][-]");
                    }
                    break;
                case 2:
                    {
                        OneMagicWeapon oneMagicWeapon = new OneMagicWeapon();
                        oneMagicWeapon = (OneMagicWeapon)NetReciever.m_kSerializer.Deserialize(dataStream, null, typeof(OneMagicWeapon));
                        MagicWeapon magicWeapon = Singleton<SYSMagicWeapon>.Instance().ParseWeapon(oneMagicWeapon);
                        magicWeapon.SetEnhanceLev(oneMagicWeapon.enhanceLev);
                        string text5 = magicWeapon.GetName();
                        // A positive enhance level is appended as +N, so the text must contain the
                        // bracketed name with +N for the highlight to apply.
                        if (oneMagicWeapon.enhanceLev > 0)
                        {
                            text5 = text5 + "+" + oneMagicWeapon.enhanceLev;
                        }
                        m_kLabContent.text = m_kLabContent.text.Replace("[" + text5 + "]", "[0000FF][" + text5 + "][-]");
                    }
                    break;
            }
        }

        // The collider is centered on the background sprite, which extends right and down from its
        // position. Center x is position plus half the width, center y is position minus half the
        // height, and the size equals the sprite scale.
        m_kCollider.center = new Vector3(m_kSpriteBg.transform.localPosition.x + m_kSpriteBg.transform.localScale.x / 2f, m_kSpriteBg.transform.localPosition.y - m_kSpriteBg.transform.localScale.y / 2f, -1f);
        m_kCollider.size = new Vector3(m_kSpriteBg.transform.localScale.x, m_kSpriteBg.transform.localScale.y, 1f);
        // The local player's own messages use the second bubble sprite; everyone else's use the
        // first.
        if (rInfo.m_extraInfo.iSrcID != (long)((ulong)PlayerData.Instance().GetPlayerID()))
        {
            m_kSpriteBg.spriteName = "chat_bg_1";
        }
        else
        {
            m_kSpriteBg.spriteName = "chat_bg_2";
        }
        // Example: a background height of 94 gives -164, which makes UIChatContentPanel place the
        // next item 164 units above this one.
        m_fOffsetY = -(m_kSpriteBg.transform.localScale.y + 70f);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// A nonzero record id takes priority: it opens the battle record detail UI, cast to int, and
    /// returns before params and items are checked.
    /// </summary>
    private void OnShowTip(GameObject kGo)
    {
        if (m_kMsg.iRecordID != 0L)
        {
            int iRecord = (int)m_kMsg.iRecordID;
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BattleRecordDetail, iRecord, 0);
            return;
        }
      
        if (m_kMsg.iParams != null && m_kMsg.iParams.Count > 1)
        {
            // Type 9 messages with at least two params from this sender open a confirm dialog:
            // confirm enters the date room to challenge, cancel enters it to watch. Processing
            // then continues on to the item checks.
            if (m_kMsg.iChatType == 9)//GM 约会活动跳转
            {
                switch (m_kMsg.iSrcID)
                {
                    case 7500://挑战
                        {
                            Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_Inherit_Notice11, m_kMsg.strSrcName), ConstString.UI_Date_Notice11, new UIMessageBoxConfirm.OnConfirm(OnEnterDateRoomFight), new UIMessageBoxConfirm.OnCancel(OnEnterDateRoomWatch), ConstString.UI_Date_Notice05, new UIMessageBoxConfirm.OnClose(OnCloseUI));
                            break;
                        }
                }
            }
        }

        if (m_kMsg == null || m_kMsg.items == null || m_kMsg.items.Count < 1)
        {
            return;
        }

        // Tips use only the first attached item. Type 1 loads the card tip prefab, type 2 the
        // shared tip with a parsed weapon, and type 3 a rune tip. Each tip is placed at the chat
        // panel's position, one unit nearer in z, and a missing prefab or component returns
        // without a tip. Other types do nothing.
        int iType = m_kMsg.items[0].iType;
        MemoryStream dataStream = new MemoryStream(m_kMsg.items[0].item);
        switch (iType)
        {
            case 1:
                {
                    SingleCard singleCard = new SingleCard();
                    singleCard = (SingleCard)NetReciever.m_kSerializer.Deserialize(dataStream, null, typeof(SingleCard));
                    GameObject gameObject = ResourceMgr.LoadUIResources("UI/UI_Card_Tip_Prefab");
                    if (gameObject == null)
                    {
                        return;
                    }
                    UICardTip component = gameObject.GetComponent<UICardTip>();
                    if (component == null)
                    {
                        return;
                    }
                    gameObject.transform.localPosition = m_kPanelChat.gameObject.transform.localPosition + new Vector3(0f, 0f, -1f);
                    Card card = new Card();
                    card.SetCsvId(singleCard.cardID);
                    card.SetAdvancedLevel(singleCard.cardAdvLevel);
                    card.SetLevel(singleCard.caredLevel);
                    component.SetData(singleCard, card, 0, false);
                    break;
                }
            case 2:
                {
                    OneMagicWeapon oneMagicWeapon = new OneMagicWeapon();
                    oneMagicWeapon = (OneMagicWeapon)NetReciever.m_kSerializer.Deserialize(dataStream, null, typeof(OneMagicWeapon));
                    MagicWeapon magicWeapon = Singleton<SYSMagicWeapon>.Instance().ParseWeapon(oneMagicWeapon);
                    GameObject gameObject = Singleton<UIManager>.Instance().ShowTip();
                    if (gameObject == null)
                    {
                        return;
                    }
                    gameObject.transform.localPosition = m_kPanelChat.transform.localPosition + new Vector3(0f, 0f, -1f);
                    UITip component = gameObject.GetComponent<UITip>();
                    if (component == null)
                    {
                        return;
                    }
                    component.SetWeapon(magicWeapon);
                    break;
                }
            case 3:
                {
                    Item protoInfo = new Item();
                    protoInfo = (Item)NetReciever.m_kSerializer.Deserialize(dataStream, null, typeof(Item));
                    RuneInfo runeInfoItem = Singleton<SYSRuneSystem>.Instance().ParseRune(protoInfo);
                    UIRuneTip uIRuneTip = SYSRuneSystem.GetUIRuneTip(true);
                    if (uIRuneTip == null)
                    {
                        return;
                    }
                    uIRuneTip.gameObject.transform.localPosition = m_kPanelChat.transform.localPosition + new Vector3(0f, 0f, -1f);
                    uIRuneTip.SetData(runeInfoItem, true, true, 0, true);
                    break;
                }
        }
    }
    private void OnCloseUI()
    {

    }

    /// <summary>
    /// Ignores the player's own messages and chat types 0 and 3 through 9. Only other types ask
    /// UIChat for the remote player's info, with the sender id cast to uint.
    /// </summary>
    private void OnCharInfo(GameObject kGo)
    {
        if (m_kMsg.iSrcID == (long)((ulong)PlayerData.Instance().GetPlayerID()))
        {
            return;
        }
        switch (m_kMsg.iChatType)
        {
            case 0:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                break;
            default:
                {
                    m_kPanelChat.OnReqRemotePlayerInfo((uint)m_kMsg.iSrcID);
                    break;
                }
        }
    }

    public Vector3 GetOffset()
    {
        return new Vector3(0f, m_fOffsetY, 0f);
    }

    /// <summary>
    /// The avatar icon is created on first use through UIManager, parented to this item at scale
    /// 0.7, and reused afterwards. Without a fixed head path, an invalid avatarInfo falls back to a
    /// default avatar built from the head card id.
    /// </summary>
    private void ShowPlayerAvatarIcon(string strHead)
    {
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = vHeadPos;
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        if (strHead != string.Empty)
        {
            m_kHeadIcon.SetFakeAvatatIcon(strHead);
        }
        else
        {
            SelfAvatar selfAvatar = new SelfAvatar();
            if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(m_kMsg.avatarInfo))
            {
                selfAvatar = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(m_kMsg.iHeadCardID, 2);
            }
            else
            {
                selfAvatar = m_kMsg.avatarInfo;
            }
            m_kHeadIcon.SetData(selfAvatar);
        }
    }

    /// <summary>
    /// Entry to challenge is refused for the player's own message, a missing CSVDateConf row 1, or
    /// combat-power levels that differ by more than 2. For example, levels 5 and 8 show a notice,
    /// while 5 and 7 proceed. The room id is taken from the second param.
    /// </summary>
    void OnEnterDateRoomFight()
    {

        if (m_kMsg == null || m_kMsg.iParams == null || m_kMsg.iParams.Count < 1)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("m_kMsg is null or m_kMsg.iParams is empty");
            return;
        }

        if (m_kMsg.iSrcID == (long)((ulong)PlayerData.Instance().GetPlayerID()))
        {
            return;
        }

        int iSrcZhanliLevel = SYSInfoSystem.Instance().GetZhanliLevel(m_kMsg.iZhanliLevel);
        int iZhanliLevel = SYSInfoSystem.Instance().GetZhanliLevel(PlayerData.Instance().GetReservedInt32Value((int)EReservedData32Type.RDT32_Zhanli_Max));

        var dateConfItem = CSVDateConf.Instance().GetItem(1);
        if (dateConfItem == null)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("CSVDateConf error");
            return;
        }

        int iEnterDateMinLevel = dateConfItem.nEnterLimit;

        if (Mathf.Abs(iZhanliLevel - iSrcZhanliLevel) > 2)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Inherit_Notice10);
            return;
        }

        Singleton<SYSDate>.Instance().OnReqRoom(EDateOP.ED_ENTER_ROOM, m_kMsg.iParams[1], 2);// 1 旁观 2 挑战
    }

    /// <summary>
    /// Watching has no level check, only the own-message test, and sends the same second-param room
    /// id.
    /// </summary>
    void OnEnterDateRoomWatch()
    {
        if (m_kMsg == null || m_kMsg.iParams == null || m_kMsg.iParams.Count < 1)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("m_kMsg is null or m_kMsg.iParams is empty");
            return;
        }

        if (m_kMsg.iSrcID == (long)((ulong)PlayerData.Instance().GetPlayerID()))
        {
            return;
        }
        Singleton<SYSDate>.Instance().OnReqRoom(EDateOP.ED_ENTER_ROOM, m_kMsg.iParams[1], 1);// 1 旁观 2 挑战
    }
}
