/*
 * Drives the friends screen, where a left tab bar switches between the friend-list panel and the
 * add-friend panel. The friend-list side shows gift counters, the friend total, the player's
 * avatar and a show card with its friend skill. Start builds the title, bottom and left anchors,
 * and tab clicks go through OnChangeType into RefreshFriendList and RefreshPanelCore. Update polls
 * PlayerData dirty flags against cached copies and rebuilds only when a counter has moved.
 * Friend-row buttons call back into the gift, chat and delete handlers, which send requests
 * through SYSFriendSystem or open other screens.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFriend :MonoBehaviour {

    public GameObject m_kAnchor;
    public GameObject m_kPanelMain;
    public UIFriendAdd m_kPanelAddFriend;
    UIFriendListNew m_kPanelFriendList;

    public GameObject m_kObjMyInfo;
    UIPlayerAvatarIcon m_kHeadIcon;

    public UILabel m_kLabSkillDesc;
    public UILabel m_kCardName;
    public GameObject m_kBtnChangeCore;

    public UILabel m_kLabSendGiftCount;
    public UILabel m_kLabGetGiftCount;

    public GameObject m_kObjNoFriend;

    UIAnchorLeft m_kAnchorPanelLeft;
    UIAnchorButtom m_kAnchorPanelButtom;
    UITitle m_kAnchorPanelTitle;

    /// <summary>
    /// Keyed by the same indices OnChangeType switches on: 0 is the friend list and 1 is the
    /// add-friend panel.
    /// </summary>
    Dictionary<int, TabData> m_kListTitleData = new Dictionary<int, TabData>();

    private bool bFirstOpen = true;

    /// <summary>
    /// Cached dirty-flag counters, read when the component is created; Update reacts only when the
    /// live PlayerData value differs from these.
    /// </summary>
    int m_nDetailFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_RemotePlayerDetailedInfo);
    int m_nDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_FriendAsset);
    int m_nRefreshCD = 60;

    int m_nUserFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_User);
    void Start()
    {
        if (m_kAnchorPanelTitle == null)
        {
            m_kAnchorPanelTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false,
                ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        }

        m_kAnchorPanelTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Junling,
            ERewardType.RG_NORMAL, 0, true, true, 0, 0, 75);

        if (m_kAnchorPanelButtom == null)
        {
            m_kAnchorPanelButtom = Singleton<UIManager>.Instance().AddAnchorButtomToPanel(m_kAnchor, UIHelp.HelpItem.HI_Friend);
        }
        // RefreshFriendList writes into m_kAnchorPanelButtom, so the bottom anchor is created
        // before the tabs are wired here.
        InitLeftPanel();

        UIEventListener.Get(m_kBtnChangeCore).onClick = OnChangeCore;
    }

    void OnEnable()
    {
        // Resyncing on enable keeps a detail-info change made while this screen was hidden from
        // opening the character-info window as soon as it reappears.
        m_nDetailFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_RemotePlayerDetailedInfo);
    }

    void InitLeftPanel()
    {
        RefreshLeftPanel();
        m_kAnchorPanelLeft.SetTitleName("_Word/icon_Title_Friend_Tex", false);

        

    }

    void RefreshLeftPanel()
    {
        if (m_kAnchorPanelLeft == null)
        {
            m_kAnchorPanelLeft = Singleton<UIManager>.Instance().AddAnchorLeftToPanel(m_kAnchor);
        }
        // Both tabs are rebuilt on every call. The add-friend tab's second argument is true only
        // when the request list is non-null and non-empty, and 0 is passed as the initial tab.
        m_kListTitleData.Clear();
        m_kListTitleData[0] = Singleton<UIManager>.Instance().GetTabData(ConstString.FRIENDLIST, false, true);
        bool bAddFriend = Singleton<SYSFriendSystem>.Instance().GetReqFriendList() != null && Singleton<SYSFriendSystem>.Instance().GetReqFriendList().Count > 0;
        m_kListTitleData[1] = Singleton<UIManager>.Instance().GetTabData(ConstString.UI_FRIEND_BTN_addfriend, bAddFriend, true);
        m_kAnchorPanelLeft.SetLeftTabData(m_kListTitleData,
            new UIAnchorLeft.OnClickItem(OnChangeType), 0);

    }

    /// <summary>
    /// Only one panel stays active: 0 shows m_kPanelMain, 1 shows the add-friend panel, and any
    /// other index hides both and refreshes nothing.
    /// </summary>
    public void OnChangeType(int nIndex)
    {
        m_kPanelMain.SetActive(nIndex == 0);
        m_kPanelAddFriend.gameObject.SetActive(nIndex == 1);
        switch (nIndex)
        {
            //friendlist view
            case 0:

                {
                    RefreshFriendList();
                    RefreshPanelCore();
                    break;
                }
            case 1:
                {
                    if (bFirstOpen)
                    {
                        bFirstOpen = false;
                    }
                    m_kPanelAddFriend.SetData();
                    break;
                }
            default:
                break;
        }
        
    }

    /// <summary>
    /// Full rebuild used by Update, which also re-evaluates the add-friend tab flag.
    /// </summary>
    void RefreshUI()
    {
        RefreshLeftPanel();
        RefreshFriendList();
        RefreshPanelCore();
    }

    void RefreshFriendList()
    {

        sanguoprotocol.FriendAesst kFriendAssert = PlayerData.Instance().GetDataObject<sanguoprotocol.FriendAesst>
            (DataTypeIndex.DTI_FriendAsset);
        int nFriendCount = 0;
        int nCurrentSendCount = 0;
        int nReceiveCount = 0;
        string strFriend = string.Empty;
        // The shared list is fetched from UIManager once, reparented under the main panel and
        // given the gift, chat and delete callbacks; later calls only reload its data.
        if (m_kPanelFriendList == null)
        {
            m_kPanelFriendList = Singleton<UIManager>.Instance().GetCommonFriendList();
            m_kPanelFriendList.transform.parent = m_kPanelMain.transform;
            m_kPanelFriendList.OnRegisterButtonFunc(OnSendGift, OnChat, OnBtnDelete,
                Singleton<SYSFriendSystem>.Instance().strBtnSendGift,
                Singleton<SYSFriendSystem>.Instance().strBtnChat,
                Singleton<SYSFriendSystem>.Instance().strBtnDelete);
            m_kPanelFriendList.transform.localPosition = new Vector3(72, -80, -2);
        }
        m_kPanelFriendList.SetData(EFriendListType.EFLT_AllFriend, gameObject, true);
        // With no friend asset, both gift labels show zero against the fixed second values 6 and
        // 3, the bottom bar shows a notice and the empty-list object is shown.
        if (kFriendAssert == null || kFriendAssert.kFriendAesst == null)
        {
            m_kLabSendGiftCount.text = string.Format(ConstString.UI_FriendNotice03, nCurrentSendCount, 6);
            m_kLabGetGiftCount.text = string.Format(ConstString.UI_FriendNotice03, nReceiveCount, 3);
            m_kAnchorPanelButtom.SetContent(ConstString.UI_FriendNotice06);
            m_kObjNoFriend.SetActive(true);
            return;
        }
       
        nCurrentSendCount = kFriendAssert.iSendGiftCount;
        nReceiveCount = kFriendAssert.iReciveGiftCount;

        nFriendCount = kFriendAssert.kFriendAesst.Count;
        m_kLabSendGiftCount.text = string.Format(ConstString.UI_FriendNotice03, nCurrentSendCount, 6);
        m_kLabGetGiftCount.text = string.Format(ConstString.UI_FriendNotice03, nReceiveCount, 3);
        // For example, 12 friends with iFriendLimit 50 formats FriendCount with 12 and 50 in
        // yellow; the empty-list object shows only at zero friends.
        strFriend = string.Format(ConstString.FriendCount, nFriendCount, kFriendAssert.iFriendLimit);
        m_kAnchorPanelButtom.SetContent(SYSInfoSystem.Instance().SetColor(strFriend, ETextColor.ETC_Yellow));
        m_kObjNoFriend.SetActive(nFriendCount == 0);
    }

    void RefreshPanelCore()
    {
        ShowPlayerAvatarIcon();
        // A show-card ID of 0 falls back to GetMaxZhanliGuiIDInTroops, and only a positive result
        // fills the card name and skill.
        int nCardID = PlayerData.Instance().GetShowCardID();
        if (nCardID == 0)
        {
            nCardID = SYSBuduiSystem.GetMaxZhanliGuiIDInTroops();
        }
        if(nCardID > 0)
        {
            Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nCardID);
            m_kCardName.text = "[fed655]" + ConstString.UI_FRIEND_MyFriendCard + " [-]" + kCard.Name();
            
            SYSBattleSystem.CSVSkillItem kSkillItem = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(kCard.FriendSkillId());
            // If the friend skill is not found, the previous skill text stays.
            if (kSkillItem != null)
            {
                m_kLabSkillDesc.text = "[fed655]" + ConstString.FriendSkill
                    + " [-]" + kSkillItem.strName + "\n" + kSkillItem.strBrife;
            }
        }
        else
        {
            // Only the skill text is cleared here; the card name label keeps its old value.
            m_kLabSkillDesc.text = string.Empty;
        }


    }

    void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_FRIEND);
    }

    void OnChangeCore(GameObject kGo)
    {
        // The picker excludes cards in the show-card using state and orders the rest by quality,
        // then Zhanli, then level, each largest first, in the order the comparers are added.
        CardFilterController kFilterContr = new CardFilterController();

        CardUsingFilter kCardUsingFilterShowCard =
            new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UTF_REMOVE, true);

        kCardUsingFilterShowCard.AddUsingState(ECardUsingState.CUS_ShowCard);

        kFilterContr.AddFilter(kCardUsingFilterShowCard);

        //create card sorter 
        CardSorter kCS = new CardSorter();

        CardQualityComparer kCardQualityComp = new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT);
        CardAbilityComparer kCardAbilityComp = new CardAbilityComparer(ECardAbility.CA_Zhanli,
            CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT);
        CardLevelComparer kCardLevelComp = new CardLevelComparer(CardLevelComparer.LEVEL_SORT_TYPE.LST_BIG_IN_FRONT);
        kCS.AddComparer(kCardQualityComp);
        kCS.AddComparer(kCardAbilityComp);
        kCS.AddComparer(kCardLevelComp);

        ///contact them all 
        CardListGenerator kListGen = new CardListGenerator();
        kListGen.SetFitlerController(kFilterContr);
        kListGen.SetSorter(kCS);

        GameObject kSelectUI =
            Singleton<UIManager>.Instance().ShowSelectCardUI(true);

        if (kSelectUI == null)
            return;

        UICardSelect kCardSelect = kSelectUI.GetComponent<UICardSelect>();
        kCardSelect.m_eventOnCardSelect += OnCardSelectUIOK;
        kCardSelect.m_eventOnCardSelectCancel += OnCardSelectUICancel;
        kCardSelect.SetParams(kListGen, ESelectMode.SM_Single, ESelectSortType.SST_None, false);
    }

    void OnCardSelectUIOK(List<int> nCardList)
    {

        // An empty selection sends nothing; with several IDs only the first is used.
        if (nCardList.Count < 1)
        {
            return;
        }
        Singleton<SYSCardSystem>.Instance().OnReqSetShowCard(nCardList[0]);

    }

    void OnCardSelectUICancel(List<int> nCardList)
    {

        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();

    }

    void Update()
    {
        int nDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_FriendAsset);
        int nUserDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_User);
        // These two flags are acted on only while the list panel is active, so after a hidden
        // spell the cached values are stale and the first frame back triggers a rebuild.
        if (m_kPanelMain.activeSelf)
        {
            if(m_nDataDirtyflag != nDataDirtyflag)
            {
                m_nDataDirtyflag = nDataDirtyflag;
                RefreshUI();
                
            }

            if(nUserDirtyFlag != m_nUserFlag)
            {
                m_nUserFlag = nUserDirtyFlag;
                RefreshUI();
            }
        }

        int nDetailFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_RemotePlayerDetailedInfo);

        // This is watched on either tab. A new counter value opens character info for the selected
        // remote player, but if that screen is already open the change is only recorded.
        if (nDetailFlag != m_nDetailFlag)
        {
            m_nDetailFlag = nDetailFlag;
            if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_CHAR_INFO))
                return;
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CHAR_INFO, true, gameObject,
                    Singleton<SYSRemotePlayerSystem>.Instance().GetSelectPlayerID(), 0);
        }
    }

    void OnSendGift(sanguoprotocol.FriendData data){
        // A non-positive player ID means no friend row is selected.
        if(data.iPlayerID <= 0){
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Friend_SelectOneFriend);
            return;
        }

        sanguoprotocol.FriendAesst kFriendAssert = PlayerData.Instance().GetDataObject<sanguoprotocol.FriendAesst>
            (DataTypeIndex.DTI_FriendAsset);
        if (kFriendAssert == null)
            return;

        // Gifting is refused once the sent count reaches SYSFriendSystem's allowed count; with a
        // limit of 5 and 5 sent, the notice shows instead of ReqGiveJunLin.
        if (kFriendAssert.iSendGiftCount >= Singleton<SYSFriendSystem>.Instance().GetSendGiftCount())
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Friend_NoFriendValue);
        }
        else
        {
            Singleton<SYSFriendSystem>.Instance().ReqGiveJunLin(data.iPlayerID, data.iServerID);
            
        }
    }

    void OnChat(sanguoprotocol.FriendData data)
    {

        if (data.iPlayerID <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Friend_SelectOneFriend);
            return;
        }

        sanguoprotocol.FriendAesst kFriendAssert = PlayerData.Instance().GetDataObject<sanguoprotocol.FriendAesst>
            (DataTypeIndex.DTI_FriendAsset);
        if (kFriendAssert == null || kFriendAssert.kFriendAesst == null)
            return;


        // The friend's player ID becomes the channel ID and their name the channel name, with an
        // empty message list marked as read.
        ChatRecords kRecords = new ChatRecords();
        kRecords.channelType = 99;
        kRecords.channelID = data.iPlayerID;
        kRecords.msgList = new List<ChatMessage>();
        kRecords.beRead = true;
        kRecords.channelName = data.strName;
        kRecords.kFriendData = data;
        GameObject kChatUI = Singleton<UIManager>
            .Instance().ShowUI(FULLSCREENUI.UI_CHAT, false);
        if (kChatUI == null)
            return;
        UIChat kChatChannel = kChatUI.GetComponent<UIChat>();
        if (kChatChannel == null)
            return;
        kChatUI.transform.localPosition = gameObject.transform.localPosition + new Vector3(0, 0, -1);
        kChatChannel.AddChannel(kRecords);
    }

    void OnBtnDelete(sanguoprotocol.FriendData data){
        // The confirm callbacks take no arguments, so the target ID waits in m_nDeleteID until
        // OnConfirmDelete runs.
        m_nDeleteID = data.iPlayerID;
        string strNewFriendsMsg = string.Format(ConstString.UI_Friend_DelFriend);
        GameObject kConfirmUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(strNewFriendsMsg);
        kConfirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmDelete;
        kConfirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    int m_nDeleteID;
    void OnConfirmDelete()
    {
        // The delete request uses this client's real server ID, not the friend's iServerID.
        Singleton<SYSFriendSystem>.Instance().ReqDeleteFriend(m_nDeleteID, SYSServerSystem.Instance().GetRealServerID());
    }

    void OnCloseAskUI(){
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void ShowPlayerAvatarIcon()
    {
        // The icon is created under m_kObjMyInfo once with a fixed position and 0.8 scale; every
        // call reloads the player's own avatar data.
        if(m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kObjMyInfo);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-220, 191, 0);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        m_kHeadIcon.SetData(Singleton<SYSPlayerAvatarIconSystem>.Instance().GetSelfAvatarData());
    }
}
