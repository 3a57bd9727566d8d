/*
 * Drives the chat window: a list of channel tabs, a text input with optional face, card or weapon
 * attachments, and a send button that is greyed out during the cooldown. Start wires buttons and
 * message listeners, then InitUI selects the default channel, and SelectChannel feeds
 * RefreshChannel, which rebuilds the tabs, switches the attachment buttons and reloads the message
 * panel. Update polls PlayerData dirty flags and the input text each frame, so new channels, asset
 * changes and edits to the input are picked up without events. The attached card or weapon lives
 * in m_kOneCard or m_kOneWeapon together with strItemName, the bracketed tag that must stay in the
 * input text; OnSendMsg serializes whichever one is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;


public class UIChat : MonoBehaviour
{
    public GameObject m_kPanelMain;

    public GameObject m_kBtnSendMsg;
    public GameObject m_kBtnSendTextMsg;
    public UIInput m_kWordInput;
    public GameObject m_kBtnClose;

    public UIChatContentPanel m_kChatContentPanel;
    public UIGrid m_kGrid;
    public GameObject m_kChannelItem;

    public UIChatFriendSelectPanel m_kFriendPanel;

    public GameObject m_kBtnFace;
    public UITexture m_kTexCurFace;
    public GameObject m_kBtnWarriors;
    public GameObject m_kBtnWeapon;
    public GameObject m_kWeaponTip;
    public UILabel m_kLabCD;

    public GameObject m_kBtnFlyer;
    public UILabel m_kLabFlyerCount;

    private List<UIChatChannelItem> m_kChannelList = new List<UIChatChannelItem>();

    /// <summary>
    /// Selected channel; the type starts at -1, meaning none, until InitUI calls SelectChannel.
    /// </summary>
    private int m_nSelectChannelId = 0;

    private int m_nSelectChannleType = -1;

    /// <summary>
    /// Channel that InitUI opens; SetDefaultChannel only has an effect if it runs before Start.
    /// </summary>
    private EChatMsgType m_eDefaultChannelType = EChatMsgType.CMT_None;

    private int m_nDefaultChannelId = 0;
    private EChatMode m_eChatMode = EChatMode.ECM_Text;

    /// <summary>
    /// Bracketed tag of the attached card or weapon as it appears in the input, e.g. "[Name+3]";
    /// empty means nothing is attached.
    /// </summary>
    private string strItemName = string.Empty;

    /// <summary>
    /// At most one of these two protos is meant to be attached; when both are set, OnSendMsg sends
    /// only the card.
    /// </summary>
    private sanguoprotocol.SingleCard m_kOneCard = null;
    private sanguoprotocol.OneMagicWeapon m_kOneWeapon = null;
    private int m_nCardGuid = 0;
    private int m_nWeaponGuid = 0;
    private uint m_nRemotePlayerId = 0;
    /// <summary>
    /// Record of the selected tab, captured in RefreshChannel; OnSendMsg reads its friend data for
    /// friend messages.
    /// </summary>
    private ChatRecords m_kChannelData = null;
    /// <summary>
    /// Flags are sampled when the component is created, so Update reacts only to changes made after
    /// that point.
    /// </summary>
    private int m_nChatChannelFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ChatNewChannel);
    private int m_nAssetDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);

    private enum EChatMode
    {
        ECM_Text = 0,		//文字
    }

    /// <summary>
    /// Input text seen on the previous frame; Update compares against it to run CheckText only when
    /// the text changes.
    /// </summary>
    private string m_strCurInput = string.Empty;

    /// <summary>
    /// Both button handlers and message listeners must be registered here and removed in OnDestroy;
    /// the Flyer button uses = so it replaces any earlier click handler.
    /// </summary>
    void Start()
    {
        MessageHelper.AddListener<Int32>(MessageName.MN_Rec_RemotePlayerInfo, OnShowRemoteInfo);

        UIEventListener.Get(m_kBtnSendTextMsg).onClick += OnSendMsg;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;

        UIEventListener.Get(m_kBtnFace).onClick += OnAddItems;
        UIEventListener.Get(m_kBtnWarriors).onClick += OnAddItems;
        UIEventListener.Get(m_kBtnWeapon).onClick += OnAddItems;
        UIEventListener.Get(m_kBtnFlyer).onClick = OnBuyFlyer;

        MessageHelper.AddListener<Int32>(MessageName.MN_GetNewChatMsg, OnGetNewMsg);
        MessageHelper.AddListener(MessageName.MN_UpdateDateInfo, OnEnterDateRoom);

        InitUI();
    }


    /// <summary>
    /// Reloads the tabs without resetting the content panel, and only when the new message belongs
    /// to the selected channel type.
    /// </summary>
    private void OnGetNewMsg(Int32 nType)
    {
        if (m_nSelectChannleType == nType)
        {
            RefreshChannel(false);
        }
    }
    /// <summary>
    /// Keeps UIManager informed whether chat is visible, tracking enable and disable rather than
    /// creation.
    /// </summary>
    void OnEnable()
    {
        Singleton<UIManager>.Instance().SetChatUIOpenFlag(true);
    }

    void OnDisable()
    {
        Singleton<UIManager>.Instance().SetChatUIOpenFlag(false);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<Int32>(MessageName.MN_Rec_RemotePlayerInfo, OnShowRemoteInfo);
        MessageHelper.RemoveListener<Int32>(MessageName.MN_GetNewChatMsg, OnGetNewMsg);
        MessageHelper.RemoveListener(MessageName.MN_UpdateDateInfo, OnEnterDateRoom);
    }

    /// <summary>
    /// Reply to OnReqRemotePlayerInfo; an id of 0 or an already open info screen is ignored.
    /// </summary>
    private void OnShowRemoteInfo(Int32 nId)
    {
        if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_CHAR_INFO) || nId == 0)
        {
            return;
        }

        var t = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CHAR_INFO, false, gameObject, nId);
    }

    /// <summary>
    /// Polled once per frame, covering four jobs: new-channel detection, flyer count, input-change
    /// checks and send-button cooldown tint.
    /// </summary>
    void Update()
    {
        int nChatChannelFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ChatNewChannel);
        if (nChatChannelFlag != m_nChatChannelFlag)
        {
            // A changed channel flag is taken to mean the newest channel is the last record in the
            // full list.
            var temp = Singleton<SYSChat>.Instance().GetChatRecords(null, 0);
            var chatRecord = temp[temp.Count - 1];
            AddChannel(chatRecord, true);
            m_nChatChannelFlag = nChatChannelFlag;
        }

        int nAssetFlag = PlayerData.Instance().GetDataDirtyFlag( DataTypeIndex.DTI_Base_Assets );
        if( nAssetFlag != m_nAssetDirtyFlag)
        {
            RefreshFlyer();
            m_nAssetDirtyFlag = nAssetFlag;
        }

        string str = m_kWordInput.text;
        if(str != m_strCurInput )
        {
            // Both branches set the same state, so any text change leaves the text send button
            // shown and the mode at text.
            if (str != string.Empty)
            {
                m_kBtnSendTextMsg.SetActive(true);
                m_kBtnSendMsg.SetActive(false);
                m_eChatMode = EChatMode.ECM_Text;
            }
            else
            {
            	m_kBtnSendTextMsg.SetActive(true);
                m_kBtnSendMsg.SetActive(false);
                m_eChatMode = EChatMode.ECM_Text;
            }

            CheckText();

            m_strCurInput = str;
        }

        int nCD = Singleton<SYSChat>.Instance().GetChatCD();

        // The countdown and grey tint (0.5) apply only when a cooldown is running and SYSChat
        // reports it applies to the selected channel type; otherwise both buttons are reset to
        // white.
        if (nCD != 0 && Singleton<SYSChat>.Instance().GheckMsgCDByType((EChatMsgType)m_nSelectChannleType))
        {
            m_kLabCD.text = nCD + "s";

            UITexture[] childSenderSprite1 = m_kBtnSendMsg.GetComponentsInChildren<UITexture>();
            foreach (UITexture child in childSenderSprite1)
                child.color = new Color(0.5f, 0.5f, 0.5f);

            UITexture[] childSenderSprite2 = m_kBtnSendTextMsg.GetComponentsInChildren<UITexture>();
            foreach (UITexture child in childSenderSprite2)
                child.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            m_kLabCD.text = string.Empty;

            UITexture[] childSenderSprite1 = m_kBtnSendMsg.GetComponentsInChildren<UITexture>();
            foreach (UITexture child in childSenderSprite1)
                child.color = new Color(1f, 1f, 1f);

            UITexture[] childSenderSprite2 = m_kBtnSendTextMsg.GetComponentsInChildren<UITexture>();
            foreach (UITexture child in childSenderSprite2)
                child.color = new Color(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Rebuilds the channel tabs from SYSChat records, reusing a pooled list of item components.
    /// The pool holds one more item than there are records; that extra item gets null data. bReset
    /// is passed on to the content panel.
    /// </summary>
    private void RefreshChannel(bool bReset = true)
    {
        List<ChatRecords> kChannelsList = new List<ChatRecords>();

        // A non-empty filter from SetChannelList restricts the records; otherwise all records are
        // used.
        if (m_kListCustChannel != null && m_kListCustChannel.Count > 0)
        {
            kChannelsList = Singleton<SYSChat>.Instance().GetChatRecords(m_kListCustChannel, 0);
        }
        else
        {
            kChannelsList = Singleton<SYSChat>.Instance().GetChatRecords(null, 0);
        }

        if (kChannelsList == null)
            return;

        m_kChannelItem.SetActive(false);

        // Grows the pool to records + 1 items, e.g. 4 records and 2 pooled items adds 3 clones; it
        // never shrinks. A clone without UIChatChannelItem stops the whole refresh.
        if (m_kChannelList.Count < kChannelsList.Count + 1)
        {
            int nCount = kChannelsList.Count + 1 - m_kChannelList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                var objChatChannel = NGUITools.AddChild(m_kGrid.gameObject, m_kChannelItem);
                var comChatChannel = objChatChannel.GetComponent<UIChatChannelItem>();
                if (comChatChannel == null)
                {
                    return;
                }

                m_kChannelList.Add(comChatChannel);
            }
        }

        // Every item is hidden first, so pooled items beyond the current records stay hidden.
        for (int i = 0; i < m_kChannelList.Count; ++i)
        {
            m_kChannelList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < m_kChannelList.Count; ++i )
        {
            // The item at index == record count is the extra slot and receives null data.
            if (i == kChannelsList.Count)
            {
                m_kChannelList[i].SetData(null);
                continue;
            }

            if (i > kChannelsList.Count )
            {
                continue;
            }

            // Kungfu channels are skipped in the unfiltered view, leaving their items hidden; with
            // a filter they are shown.
            if( (m_kListCustChannel == null || m_kListCustChannel.Count == 0) && (kChannelsList[i].channelType == (int)EChatMsgType.CMT_Kungfu || kChannelsList[i].channelType == (int)EChatMsgType.CMT_Kungfu_System))
            {
                continue;
            }

            m_kChannelList[i].SetData(kChannelsList[i]);

            // A tab matches only when both type and id equal the selection, and that tab's record
            // becomes m_kChannelData.
            if (kChannelsList[i].channelType == m_nSelectChannleType && kChannelsList[i].channelID == m_nSelectChannelId)
            {
                m_kChannelData = m_kChannelList[i].GetChatRecord();
                m_kChannelList[i].SetState(UIChatChannelItem.EChannelState.ECS_Selected);
            }
            else
            {
                m_kChannelList[i].SetState(UIChatChannelItem.EChannelState.ECS_Normal);
            }

            // Unread friend channels override the selected or normal state with the new-message
            // state.
            if (kChannelsList[i].channelType == (int)EChatMsgType.CMT_Friend && !kChannelsList[i].beRead)
                m_kChannelList[i].SetState(UIChatChannelItem.EChannelState.ECS_NewMsg);
        }

        // Hides the extra slot while the Kungfu lobby is open; the pool always has an item at this
        // index after the growth step.
        if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Kungfu_Lobby))
        {
            m_kChannelList[kChannelsList.Count].gameObject.SetActive(false);
        }

        m_kGrid.repositionNow = true;

        // Global channels show the flyer purchase button; Kungfu and Date channels hide all
        // attachment buttons; every other type allows card and weapon attachments.
        switch ((EChatMsgType)m_nSelectChannleType)
        {
            case EChatMsgType.CMT_AllCountry:
            case EChatMsgType.CMT_Global_World:
                m_kBtnWarriors.SetActive(false);
                m_kBtnWeapon.SetActive(false);
                m_kBtnFlyer.SetActive(true);
                break;
            case EChatMsgType.CMT_Kungfu_System:
            case EChatMsgType.CMT_Kungfu:
            case EChatMsgType.CMT_Date:
                m_kBtnWarriors.SetActive(false);
                m_kBtnWeapon.SetActive(false);
                m_kBtnFlyer.SetActive(false);
                break;
            default:
                m_kBtnWarriors.SetActive(true);
                m_kBtnWeapon.SetActive(true);
                m_kBtnFlyer.SetActive(false);
                break;
        }

        RefreshFlyer();

        RefreshChatContent(bReset);
    }

    /// <summary>
    /// Shifts the panel left by the dock offset, sets the default face icon and opens the default
    /// channel.
    /// </summary>
    private void InitUI()
    {
        m_kPanelMain.transform.localPosition -= new Vector3(UIUtility.GetDockOffsetX(), 0, 0);

        m_kBtnSendTextMsg.SetActive(true);

        RenderUtility.LoadUITexture(m_kTexCurFace, "UI/Chat/icon_dx_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        m_eChatMode = EChatMode.ECM_Text;

        SelectChannel((int)m_eDefaultChannelType, m_nDefaultChannelId);
    }

    /// <summary>
    /// A null kData leaves the default channel id unchanged.
    /// </summary>
    public void SetDefaultChannel( EChatMsgType eType, sanguoprotocol.FriendData kData = null)
    {
        m_eDefaultChannelType = eType;
        if (kData != null)
        {
            m_nDefaultChannelId = kData.iPlayerID;
        }
    }

    /// <summary>
    /// Stores the selection before refreshing, because RefreshChannel reads these fields to mark
    /// the selected tab.
    /// </summary>
    public void SelectChannel(int nChannelType, int nChannelId)
    {
        m_nSelectChannleType = nChannelType;
        m_nSelectChannelId = nChannelId;

        RefreshChannel(true);
    }

    private void RefreshChatContent( bool bReset )
    {
        m_kChatContentPanel.RefreshMsg(m_nSelectChannleType, m_nSelectChannelId, bReset );
    }

    /// <summary>
    /// AddChatRecords returns an empty string on success and a notice text on failure. On success,
    /// if no default channel has been set yet, the record only becomes the default; otherwise it is
    /// selected at once.
    /// </summary>
    public void AddChannel( ChatRecords kRecord, bool bNewMsg = false )
    {
        string strInfo = Singleton<SYSChat>.Instance().AddChatRecords( kRecord );
        if (string.IsNullOrEmpty(strInfo))
        {
            if (m_eDefaultChannelType == EChatMsgType.CMT_None )
            {
                SetDefaultChannel((EChatMsgType)kRecord.channelType, kRecord.kFriendData);
            }
            else
            {
                SelectChannel(kRecord.channelType, kRecord.kFriendData.iPlayerID);
            }
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strInfo);
        }
    }

    public void DeleteChannel(ChatRecords kRecord)
    {
        Singleton<SYSChat>.Instance().DeletChatRecord(kRecord);
        
        //选中
        foreach (UIChatChannelItem item in m_kChannelList)
        {
            if (item.GetChannelType() == 1)
            {
                SelectChannel(item.GetChannelType(), item.GetChannelID());
            }
        }

        RefreshChannel(true);
    }

    public void OnShowFriend( GameObject kGo )
    {
        m_kFriendPanel.SetData();
    }

    /// <summary>
    /// Checks run in order: SYSChat conditions, flyer cost for global channels, empty input, then
    /// length. Any failure shows a notice or prompt and sends nothing.
    /// </summary>
    private void OnSendMsg( GameObject kGo )
    {
        string strInfo = Singleton<SYSChat>.Instance().CheckCondition(m_nSelectChannleType);
        if (strInfo != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strInfo);
            return;
        }

        int nPlayerId = 0;
        int nServerId = 0;
        string strName = string.Empty;

        // Friend messages take the recipient from the selected tab's record.
        if (m_nSelectChannleType == (int)EChatMsgType.CMT_Friend)
        {
            nPlayerId = m_kChannelData.kFriendData.iPlayerID;
            nServerId = m_kChannelData.kFriendData.iServerID;
            strName = m_kChannelData.kFriendData.strName;
        }

        // When CheckResource returns a message, the flyer cost is not covered, so the player is
        // asked to buy flyers instead of sending.
        if (m_nSelectChannleType == (int)EChatMsgType.CMT_Global_World || m_nSelectChannleType == (int)EChatMsgType.CMT_AllCountry)
        {
            string strTipInfo = SYSInfoSystem.Instance().CheckResource(Singleton<SYSChat>.Instance().GetMsgCostFlyerByType((EChatMsgType)m_nSelectChannleType), ERewardType.RG_NORMAL, (int)EResourceItemType.ERIT_Flyer);

            if( !string.IsNullOrEmpty(strTipInfo ))
            {
                string name = SYSInfoSystem.Instance().GetResourceName(ERewardType.RG_NORMAL, (int)EResourceItemType.ERIT_Flyer);
                Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop02, name), OnAskBuyFlyer );
                return;
            }
        }

        // The length limit counts the raw text, newlines included; the emptiness test uses trimmed
        // text.
        int nWordCount = m_kWordInput.text.Length;

        if (m_kWordInput.text.Trim() == string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_EmptyInput);            
        }
        else if(nWordCount > Singleton<SYSChat>.Instance().GetMaxWordNum())
	    {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_WordNumLimit);
	    }
        else
        {
            // Newlines are stripped from the text that is sent.
            string strWord = m_kWordInput.GetComponent<UIInput>().text.Replace("\n", string.Empty);

            //道具
            List<sanguoprotocol.ChatItem> kItems = new List<sanguoprotocol.ChatItem>();
            sanguoprotocol.ChatItem item = new sanguoprotocol.ChatItem();
            // The attachment is protobuf-serialized into ChatItem.item with type 1 for a card or 2
            // for a weapon; a card takes precedence when both are set.
            if (m_kOneCard != null)
            {
                item.iType = 1;
                MemoryStream strm = new MemoryStream();
                NetReciever.m_kSerializer.Serialize(strm, m_kOneCard);
                item.item = strm.ToArray();
                kItems.Add(item);
            }
            else if (m_kOneWeapon != null)
            {
                item.iType = 2;
                MemoryStream strm = new MemoryStream();
                NetReciever.m_kSerializer.Serialize(strm, m_kOneWeapon);
                item.item = strm.ToArray();
                kItems.Add(item);
            }
             

            // Input and attachment state are cleared right after the send call.
            Singleton<SYSChat>.Instance().SendMsg(m_nSelectChannleType, strName, nPlayerId, strWord, nServerId, kItems, strItemName, null, 0, null );

            ClearInput();
        }
    }

    /// <summary>
    /// Clears the text and every attachment field together, so strItemName never refers to a tag
    /// that is gone.
    /// </summary>
    private void ClearInput()
    {
        m_kWordInput.text = string.Empty;
        m_kOneCard = null;
        m_kOneWeapon = null;
        strItemName = string.Empty;
    }

    void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CHAT);
    }

    void OnClose( GameObject kGo )
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CHAT);
    }

    /// <summary>
    /// Each picker opens one z unit in front of this window and reports back through an event:
    /// faces to OnFaceSelectOK, cards to OnCardSelectUIOK, weapons to onSelectWeaponOK.
    /// </summary>
    void OnAddItems( GameObject kGo )
    {
        if( kGo == m_kBtnFace )
        {
            GameObject objFaceSelect = ResourceMgr.LoadUIResources("UI/UI_Face_Select_Prefab");
            if (objFaceSelect == null)
            {                
                return;
            }
            objFaceSelect.gameObject.transform.localPosition = gameObject.transform.localPosition + new Vector3(0, 0, -1);
            UIFaceSelect kSelect = objFaceSelect.GetComponent<UIFaceSelect>();
            kSelect.m_eventOnFaceSelect += OnFaceSelectOK;
        }
        else if (kGo == m_kBtnWarriors)
        {
            //兵牌选择按崇拜星级降序，星级相同按战力降序，兵牌ID小的放在前面
            CardSorter kSorter = new CardSorter();
            CardQualityComparer kQualitySorter = new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT);
            CardAbilityComparer kAbilitySorter = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT);
            CardLevelComparer kLevelSorter = new CardLevelComparer(CardLevelComparer.LEVEL_SORT_TYPE.LST_BIG_IN_FRONT);
            CardIdComparer kIdSorter = new CardIdComparer(CardIdComparer.ID_SORT_TYPE.IST_SML_IN_FRONT);

            kSorter.AddComparer(kQualitySorter);
            kSorter.AddComparer(kAbilitySorter);
            kSorter.AddComparer(kLevelSorter);
            kSorter.AddComparer(kIdSorter);

            CardListGenerator kGenerator = new CardListGenerator();
            kGenerator.SetSorter(kSorter);

            GameObject objCardSelect = Singleton<UIManager> .Instance().ShowSelectCardUI();

            if (objCardSelect == null)
            {
                return;
            }
            objCardSelect.transform.localPosition = gameObject.transform.localPosition + new Vector3(0, 0, -1);

            UICardSelect com = objCardSelect.GetComponent<UICardSelect>();

            com.m_eventOnCardSelect += OnCardSelectUIOK;
			com.m_eventOnCardSelectCancel += OnCardSelectUICancel;
            com.SetParams(kGenerator, ESelectMode.SM_Single, ESelectSortType.SST_None);
        }
        else if (kGo == m_kBtnWeapon)
        {
            // Weapons come from the full owned set and are sorted before the picker gets them; the
            // picker is single-select.
            List<MagicWeapon> kWeaponList = new List<MagicWeapon>();
            kWeaponList.AddRange(Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Values);

            MagicWeaponSort kSorter = new MagicWeaponSort();
            kSorter.Sort(kWeaponList, false);

            GameObject objWeaponSelect = Singleton<UIManager> .Instance().ShowSelectWeaponUI();

            if (objWeaponSelect == null)
            {
                return;
            }
            objWeaponSelect.transform.localPosition = gameObject.transform.localPosition + new Vector3(0, 0, -1);

            UIWeaponList com = objWeaponSelect.GetComponent<UIWeaponList>();

            com.SetMulitySelect(false);

            com.SetWeaponList(kWeaponList);

            com.gameObject.SetActive(true);

            com.m_eventOnWeaponSelect += onSelectWeaponOK;            
        }
    }

    /// <summary>
    /// Only the first chosen face is used; an unknown id does nothing.
    /// </summary>
    void OnFaceSelectOK(List<int> nFaceList)
    {
        if (nFaceList.Count < 1)
            return;

        CSVChatFace.Item item = CSVChatFace.Instance().GetItem( nFaceList[0] );

        if (item == null)
            return;

        string strIndex = item.StrIndex;

        // An existing face token in the text is replaced, so the message holds one face; otherwise
        // the token is appended. The preview icon then shows the chosen face.
        string strOldFace = Singleton<SYSChat>.Instance().GetFaceNameInMsg(m_kWordInput.text);

        if (strOldFace != string.Empty)
        {
            m_kWordInput.text = m_kWordInput.text.Replace(strOldFace, strIndex);
        }
        else
        {
            m_kWordInput.text += strIndex;
        }

        RenderUtility.LoadUITexture(m_kTexCurFace, item.strPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

    /// <summary>
    /// With no attachment, the card's "[Name]" tag is prepended to the input. With one already
    /// attached, the new card proto is stored, and the old tag is swapped for the new one only if
    /// the text still contains it; the weapon is then dropped.
    /// </summary>
    void OnCardSelectUIOK(List<int> nCardList)
    {
        if (nCardList.Count < 1)
            return;

        m_nCardGuid = nCardList[0];
        
        // strItemName is empty when nothing is attached yet.
        if (strItemName == string.Empty)
        {
            //增加单个兵牌proto
            m_kOneCard = new sanguoprotocol.SingleCard();
            Singleton<SYSCardSystem>.Instance().SetSingleCard(m_nCardGuid, out m_kOneCard);

            Card temp = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nCardGuid);
            if (temp == null)
            {
                return;
            }
            strItemName = "[" + temp.Name() + "]";
            m_kWordInput.text = strItemName + m_kWordInput.text;
        }
        else
        {
            //增加单个兵牌proto
            m_kOneCard = new sanguoprotocol.SingleCard();
            Singleton<SYSCardSystem>.Instance().SetSingleCard(m_nCardGuid, out m_kOneCard);

            Card temp = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nCardGuid);
            if (temp == null)
            {
                return;
            }

            string newItemName = "[" + temp.Name() + "]";

            string strMessage = m_kWordInput.text;

            if (newItemName != string.Empty && strMessage.IndexOf(strItemName) > -1)
            {
                m_kWordInput.text = m_kWordInput.text.Replace(strItemName, newItemName);
                strItemName = newItemName;
                m_kOneWeapon = null;
            }
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_ChatNotice12);
        }
    }

	void OnCardSelectUICancel(List<int> nCardList)
	{
	}

    /// <summary>
    /// Follows the same steps as OnCardSelectUIOK. FillWeaponProto provides the proto, and a
    /// replaced tag drops the card.
    /// </summary>
    void onSelectWeaponOK(List<int> nWeaponList)
    {
        if (nWeaponList.Count < 1)
            return;

        m_nWeaponGuid = nWeaponList[0];

        if (strItemName == string.Empty)
        {
            m_kOneWeapon = new sanguoprotocol.OneMagicWeapon();

            MagicWeapon temp = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(m_nWeaponGuid);
            if (temp == null)
                return;

            strItemName = GetWeaponFixName(temp);
            m_kWordInput.text = strItemName + m_kWordInput.text;

            // 增加兵器proto
            m_kOneWeapon = Singleton<SYSMagicWeapon>.Instance().FillWeaponProto(temp);
        }
        else
        {
            string strMessage = m_kWordInput.text;

            MagicWeapon temp = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(m_nWeaponGuid);
            if (temp == null)
                return;

            string newItemName = GetWeaponFixName(temp);
            if (newItemName != string.Empty && strMessage.IndexOf(strItemName) > -1)
            {
                m_kWordInput.text = strMessage.Replace(strItemName, newItemName);
                strItemName = newItemName;
                m_kOneCard = null;
            }

            // 增加兵器proto
            m_kOneWeapon = Singleton<SYSMagicWeapon>.Instance().FillWeaponProto(temp);
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_ChatNotice12);
        }
    }

    /// <summary>
    /// Builds the weapon tag, e.g. name "Blade" at enhance level 3 gives "[Blade+3]", and level 0
    /// gives "[Blade]"; null gives an empty string.
    /// </summary>
    string GetWeaponFixName(MagicWeapon weapon)
    {
        if (weapon == null)
            return string.Empty;

        int nLev = weapon.GetEnhanceLev();

        string strName = string.Empty;

        if (nLev > 0)
        {
            strName = "[" + weapon.GetName() + "+" + weapon.GetEnhanceLev() + "]";
        }
        else
        {
            strName = "[" + weapon.GetName() + "]";
        }

        return strName;
    }

    /// <summary>
    /// Runs on each input change. It resets the face preview when no face token is left, and
    /// detaches the card or weapon once its tag no longer appears in the text.
    /// </summary>
    void CheckText()
    {
        if (Singleton<SYSChat>.Instance().GetFaceNameInMsg(m_kWordInput.text) == string.Empty)
            RenderUtility.LoadUITexture(m_kTexCurFace, "UI/Chat/icon_dx_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // Rebuilds a Card from the proto's id and advance level so SYSChat can look for its name
        // in the text.
        if (m_kOneCard != null)
        {
            Card card = new Card();
            card.SetCsvId(m_kOneCard.cardID);
            card.SetAdvancedLevel(m_kOneCard.cardAdvLevel);
            string strTemp = Singleton<SYSChat>.Instance().GetWarriornameInMsg(m_kWordInput.text, card);
            if (strTemp == string.Empty)
            {
                m_kOneCard = null;
                strItemName = string.Empty;
                Debug.LogWarning("card = null");
            }
        }

        // Recomputes the tag from the live weapon, so a changed enhance level changes the expected
        // text; a weapon that can no longer be found ends the check early.
        if (m_kOneWeapon != null)
        {
            MagicWeapon temp = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(m_nWeaponGuid);
            if (temp == null)
                return;
            strItemName = GetWeaponFixName(temp);
            if (!m_kWordInput.text.Contains(strItemName))
            {
                m_kOneWeapon = null;
                strItemName = string.Empty;
                Debug.LogWarning("weapon = null");
            }
        }
    }

    //点击玩家聊天处理
    public void OnReqRemotePlayerInfo( uint id, int nServerId = 0 )
    {
        // Players from another server get a notice instead of a request. The reply arrives as
        // MN_Rec_RemotePlayerInfo and is handled by OnShowRemoteInfo.
        m_nRemotePlayerId = id;
        if (nServerId != 0 && nServerId != SYSServerSystem.Instance().GetRealServerID())
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_FriendNotice13);
            return;
        }        

        Singleton<SYSRemotePlayerSystem>.Instance().ReqRemotePlayerDetailedInfo(id);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((UInt16)NET_SCPROTO_F_CODE.MSG.S2C_CLIEND_REMOTEPLAYER_INFO, 0.1f, 3f);
    }

    void OnAskBuyFlyer()
    {
        OnBuyFlyer(null);
    }

    /// <summary>
    /// Opens the purchase window for the shop entry selling flyers, priced in money; nothing opens
    /// if no such entry exists.
    /// </summary>
    void OnBuyFlyer(GameObject kGo)
    {
        CSVShop.Item sItem = Singleton<SYSShopSystem>.Instance().GetShopCSVItemByRewardType(ERewardType.RG_NORMAL, (int)EResourceItemType.ERIT_Flyer);
        if (sItem == null)
        {
            return;
        }
        GameObject objFlyer = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BuyPluralGoods);

        objFlyer.transform.localPosition = gameObject.transform.localPosition + new Vector3(0, 0, -1);
        UIBuyPluralGoods com = objFlyer.GetComponent<UIBuyPluralGoods>();
        com.SetData((ERewardType)sItem.nType, sItem.nSubType, 0, 0, sItem.nPrice, ERewardType.RT_Money);
    }

    /// <summary>
    /// Shows "owned / cost" through a format string; the owned count turns red when short, e.g. 2
    /// owned and a cost of 5.
    /// </summary>
    void RefreshFlyer()
    {
        int nFlyerCount = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RG_NORMAL,(int)EResourceItemType.ERIT_Flyer);
        int nMsgCostFlyer = Singleton<SYSChat>.Instance().GetMsgCostFlyerByType((EChatMsgType)m_nSelectChannleType);

        string str = nFlyerCount.ToString();
        if (nFlyerCount < nMsgCostFlyer)
        {
            StringHelper.GetNormalColor(ENormalColor.ENC_Red, nFlyerCount.ToString(), out str);   
        }

        m_kLabFlyerCount.text = string.Format(ConstString.UI_BattleArray_Text15, str, nMsgCostFlyer);
    }

    /// <summary>
    /// Leaves chat and opens the date room, unless the date UI is already open.
    /// </summary>
    private void OnEnterDateRoom()
    {
        if (!Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Date))
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CHAT);
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Date, 0, 0);
        }
    }

    //new系统
    List<EChatMsgType> m_kListCustChannel = new List<EChatMsgType>();
    /// <summary>
    /// Stores the channel filter used by RefreshChannel; it takes effect on the next refresh.
    /// </summary>
    public void SetChannelList(List<EChatMsgType> kList)
    {
        m_kListCustChannel = kList;
    }
}
