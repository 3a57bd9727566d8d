/*
 * Shows a profile panel for either the local player or another player, whose id arrives in
 * m_nParam1. SetData fetches that player's info from SYSRemotePlayerSystem and picks an avatar.
 * RefreshUI then fills the labels, creates the buttons on first use, shows the own-profile or
 * visitor section, and fills five troop and five mercenary portrait slots. Update polls the
 * user-data and self-avatar dirty flags and reruns SetData when either changes, and a rank-data
 * message refetches the info. The share button asks for a screenshot of a hidden share prefab, and
 * the result comes back through a message filtered by key.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

public class UICharacterInfo : UIScriptBase
{
    /// <summary>
    /// PlayerPrefs key that holds "1" when auto-fight is chosen; Start reads it and OnBtnAuto
    /// writes it, so the choice survives between sessions.
    /// </summary>
    private const string AutoFight = "CasualAutoFight";

    //截图相关
    private const string CAPTURE_NAME = "WCSPlayer.png";

    public GameObject m_kPanelBase;
    public UILabel m_kLabName;
    public UILabel m_kLabGuildName;
    public UILabel m_kLabArena;
    public UILabel m_kLabMaxZhanli;
    public UILabel m_kLabMaxZhanliLevel;
    public UILabel m_kLabTechLevelQiang;
    public UILabel m_kLabTechLevelGong;
    public UILabel m_kLabTechLevelQi;
    public GameObject m_kBtnChangeHead;
    public GameObject m_kTexChangeHead;

    /// <summary>
    /// Five troop portrait slots, built on the first RefreshUI and reused by every later refresh.
    /// </summary>
    List<UIPortraitById> m_kHeadList = new List<UIPortraitById>(); 
	/// <summary>
	/// Five mercenary portrait slots, built lazily by RefreshMercenaryHead in the same way as the
	/// troop slots.
	/// </summary>
	List<UIPortraitById> m_kMercenaryHeadList = new List<UIPortraitById>();

    private UIPlayerAvatarIcon m_kHeadIcon;
    public GameObject m_kObjMyInfo;
    public GameObject m_kObjTargetInfo;
    private UIPortraitById m_kHead;
    private UICommonButton m_kBtnFight;
    private UICommonButton m_kBtnChangeName;
    private UICommonButton m_kBtnShare;
    private UICommonButton m_kBtnAddFriend;
    private UICommonButton m_kBtnResource;
    public GameObject m_kBtnFightAuto;
    public GameObject m_kBtnChalleng;
    public UISprite m_kSpriteChallenge;
    /// <summary>
    /// Auto-fight choice, forwarded to EnterBuzhenScene by OnFight.
    /// </summary>
    bool m_bAuto = false;

    public UISprite m_kSpriteAuto;
    public UIGrid m_kGridTroop;
    public UIGrid m_kGridMercenary;
    public UILabel m_kLabMercenaryPlanName;

    /// <summary>
    /// Passed as the red side's name, together with m_kListEnemyHead, when OnFight sets the
    /// formation heads.
    /// </summary>
    private string strEnemyName = string.Empty;
    List<int> m_kListEnemyHead = new List<int>();
    public GameObject m_kAnchor;

    int m_nCharSelected = 0;
    /// <summary>
    /// Target player id, copied from m_nParam1 in SetData and used for fight and friend requests.
    /// </summary>
    UInt32 m_nPlayerId = 0;

    bool bIsFriend = false;
    private UICommoneWindow2 m_kBgWindow2;
    private UIShareHide m_kUIShareHide;

    private string CAPTURE_KEY = CAPTURE_NAME;
    /// <summary>
    /// Dirty flag taken when the object is built; Update compares it with the current value to spot
    /// changes to user data.
    /// </summary>
    private int m_iDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_User);
    /// <summary>
    /// Same snapshot for the self avatar, so an avatar change also triggers SetData.
    /// </summary>
    private int m_iAvatarDirtyFlag = SYSPlayerAvatarIconSystem.Instance().GetSelfAvatarDirtyFlag();

    private SelfAvatar m_kAvatar = null;
    /// <summary>
    /// Set through ShowAvatarConfig. Start reads it to request avatar info, so it must be set
    /// before Start for that request to happen; RefreshUI also uses it to gate the change-head
    /// texture.
    /// </summary>
    private bool bAvatarConfigMode = false;

    public List<GameObject> m_kBtnPortraitSelectList = new List<GameObject>();
    /// <summary>
    /// SetData and UpdateRank overwrite this with FillCommonPlayerInfo; when that returns null,
    /// RefreshUI does nothing.
    /// </summary>
    private SYSRemotePlayerSystem.CommonPlayerInfo m_kPlayerInfo = new SYSRemotePlayerSystem.CommonPlayerInfo();

    private void Awake()
    {
        m_kBgWindow2 = UIManager.Instance().AddCommonWindow2ToPanel(m_kAnchor, ConstString.UI_System_Title02, OnBtnClose, null, ECommonWindowSize.EWS_Big_Two);
        // Subscribed in Awake and removed in OnDestroy, so capture results are still received
        // while the panel is disabled.
        MessageHelper.AddListener<string, string>(MessageName.MN_CAPTURE_SCREEN_SUCCESS, OnCaptureCamera);
        InitShareHide();
    }

    void InitShareHide()
    {
        // Loads the share prefab and parents it at the origin of the panel base; if the component
        // is absent, m_kUIShareHide stays null.
        GameObject obj = ResourceMgr.LoadUIResources("UI/UI_Share_Hide_Prefab");
        m_kUIShareHide = obj.GetComponent<UIShareHide>();
        if(m_kUIShareHide != null)
        {
            m_kUIShareHide.transform.parent = m_kPanelBase.transform;
            m_kUIShareHide.transform.localPosition = Vector3.zero;
        }
    }

    void Start()
    {
        // Any stored value other than "1", including a missing key, which GetString returns as
        // empty, means auto-fight is off.
        m_bAuto = PlayerPrefs.GetString(AutoFight) == "1";
        m_kSpriteAuto.spriteName = m_bAuto ? "ButtonChoose_Tex" : "ButtonNot_Tex";
        // The challenge sprite starts out matching the auto flag; on the own profile, RefreshUI
        // overwrites it from the RIT_ChellengeDisable reserved value.
        m_kSpriteChallenge.spriteName = m_bAuto ? "ButtonChoose_Tex" : "ButtonNot_Tex";

        MessageHelper.AddListener<int>(MessageName.MN_Get_RankData, UpdateRank);
        // Plain assignment replaces any handlers already on these two buttons, while the
        // change-head handler is added with +=.
        UIEventListener.Get(m_kBtnChalleng).onClick = OnChanllengeToggle;
        UIEventListener.Get(m_kBtnFightAuto).onClick = OnBtnAuto;
        UIEventListener.Get(m_kBtnChangeHead).onClick += OnChangeHead;

        // The capture component is attached before SetData, so it is present on this object before
        // any share click.
        gameObject.AddComponent<UT_CaptureCamera>();
        SetData();

        // Avatar info is requested only when the panel was opened in avatar config mode.
        if (bAvatarConfigMode)
        {
            SYSPlayerAvatarIconSystem.Instance().RequestAvatarInfo();
        }
    }

    void OnEnable()
    {
        // On first activation OnEnable runs before Start, so m_kAvatar can still be null here;
        // RefreshUI calls ShowPlayerAvatarIcon again once SetData has chosen the avatar.
        ShowPlayerAvatarIcon();
        BindAvatarPrompt();
    }

    void ShowPlayerAvatarIcon()
    {
        // The icon is created once under the change-head button, 35 units up and at depth -1, and
        // then only its data is refreshed.
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = UIManager.Instance().GetPlayerAvatarIcon(m_kBtnChangeHead);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(0, 35f, -1);
            m_kHeadIcon.gameObject.SetActive(true);
        }

        m_kHeadIcon.SetData(m_kAvatar);
    }

    void UpdateRank(int nType)
    {
        // Refetches info for the same id but keeps the current m_kAvatar.
        m_kPlayerInfo = SYSRemotePlayerSystem.Instance().FillCommonPlayerInfo(m_nPlayerId);
        RefreshUI();
    }

    void Update()
    {
        // Checked every frame; the stored flags are updated only after SetData runs, so a change
        // in either one causes exactly one refresh.
        int iDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_User);
        int nAvatarDirtyFlag = SYSPlayerAvatarIconSystem.Instance().GetSelfAvatarDirtyFlag();
        if (m_iDirtyFlag != iDirtyFlag || m_iAvatarDirtyFlag != nAvatarDirtyFlag)
        {
            SetData();

            m_iDirtyFlag = iDirtyFlag;
            m_iAvatarDirtyFlag = nAvatarDirtyFlag;
        }
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<string, string>(MessageName.MN_CAPTURE_SCREEN_SUCCESS, OnCaptureCamera);
        MessageHelper.RemoveListener<int>(MessageName.MN_Get_RankData, UpdateRank);
    }

    public void ShowAvatarConfig(bool bFlag)
    {
        bAvatarConfigMode = bFlag;
    }

    void SetData()
    {
        // The same id decides whether the own avatar or the visitor's avatar is used.
        m_nPlayerId = (UInt32)m_nParam1;
        m_kPlayerInfo = SYSRemotePlayerSystem.Instance().FillCommonPlayerInfo(m_nPlayerId);

        if(m_nPlayerId == PlayerData.Instance().GetPlayerID())
            m_kAvatar = SYSPlayerAvatarIconSystem.Instance().GetSelfAvatarData();
        else if (m_kPlayerInfo != null)
        {
            // A visitor's avatar is taken from the remote info and replaced with a default built
            // from the first warrior card when invalid and that card is present.
            m_kAvatar = m_kPlayerInfo.m_kAvatarInfo;	//许诺自己是否合法
            if( !SYSPlayerAvatarIconSystem.Instance().ValidSelfAvatar(m_kAvatar) &&
                m_kPlayerInfo.m_kWarriorCards.Count > 0 && null != m_kPlayerInfo.m_kWarriorCards[0] )	//如果不合法用主英雄的头像作为默认头像
            {
                // The default avatar is built from the csv id of the first warrior card; the 2 is
                // passed as given.
                m_kAvatar = SYSPlayerAvatarIconSystem.Instance().GetDefultAvatar(m_kPlayerInfo.m_kWarriorCards[0].GetCsvId(), 2);
            }
        }

        RefreshUI();
    }

    void RefreshUI()
    {
        // With no info, every label keeps its previous text.
        if (m_kPlayerInfo == null)
            return;

        m_kLabName.text = SYSInfoSystem.Instance().SetColor(ConstString.UI_CharInfContent0, ETextColor.ETC_Yellow) + m_kPlayerInfo.m_strPlayerName;
        // For example, name "Abc" with id 1001 shows as the yellow prefix, then "Abc(1001)".
        m_kLabName.text += "(" + m_kPlayerInfo.m_nPlayerId + ")";

        m_kLabArena.text = SYSInfoSystem.Instance().SetColor(ConstString.UI_Arena_Adv_Level, ETextColor.ETC_Yellow)
            + SYSArenaSystem.Instance().GetArenaLevelName(m_kPlayerInfo.m_nArenaLevel);

        m_kLabGuildName.text = SYSInfoSystem.Instance().SetColor(ConstString.UI_CharInfContent2, ETextColor.ETC_Yellow) + m_kPlayerInfo.m_strGuildName;
        m_kLabMaxZhanli.text = SYSInfoSystem.Instance().SetColor(ConstString.UI_CharInfContent3, ETextColor.ETC_Yellow) + m_kPlayerInfo.m_nMaxZhanli.ToString();
        m_kLabMaxZhanliLevel.text = SYSInfoSystem.Instance().SetColor(ConstString.UI_CharInfContent4, ETextColor.ETC_Yellow) + SYSInfoSystem.Instance().GetZhanliTitle(m_kPlayerInfo.m_nMaxZhanli);
        // The three tech labels use the first three entries of ms_StrMiliName, for example "name:
        // Lv. 3".
        m_kLabTechLevelQiang.text = UTF8String.ms_StrMiliName[0] + ": Lv. " + m_kPlayerInfo.m_nTechLevelQiang;
        m_kLabTechLevelGong.text = UTF8String.ms_StrMiliName[1] + ": Lv. " + m_kPlayerInfo.m_nTechLevelGong;
        m_kLabTechLevelQi.text = UTF8String.ms_StrMiliName[2] + ": Lv. " + m_kPlayerInfo.m_nTechLevelQi;

        ShowPlayerAvatarIcon();

        // Each of the four buttons is created once. Share and change-name sit under the my-info
        // object, and add-friend and fight under the target object, so showing one parent and
        // hiding the other shows only the buttons that apply.
        if(m_kBtnShare == null)
        {
            Vector3 pos = new Vector3(230,40,-5);
            m_kBtnShare = UIManager.Instance().GetCommonButton(m_kObjMyInfo.gameObject, pos);
            m_kBtnShare.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnBtnShareClick, ConstString.UI_Facebook_Button3, string.Empty, string.Empty, false);
        }

        if ( m_kBtnAddFriend == null )
        {
            Vector3 pos = new Vector3(-188, -260, -5);
            m_kBtnAddFriend = UIManager.Instance().GetCommonButton(m_kObjTargetInfo.gameObject, pos);
            m_kBtnAddFriend.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnAddFriend, ConstString.UI_FRIEND_BTN_addfriend, string.Empty, string.Empty, false);
        }

        if (m_kBtnChangeName == null)
        {
            Vector3 pos = new Vector3(230, 197, -5);
            m_kBtnChangeName = UIManager.Instance().GetCommonButton(m_kObjMyInfo.gameObject, pos);
            m_kBtnChangeName.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnBtnChangeName, ConstString.UI_Char_Info_Title1, string.Empty, string.Empty, false);
        }

        if (m_kBtnFight == null)
        {
            Vector3 pos = new Vector3(215, -260, -2);
            m_kBtnFight = UIManager.Instance().GetCommonButton(m_kObjTargetInfo.gameObject, pos);
            m_kBtnFight.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnFight, ConstString.CharInfContent22, string.Empty, string.Empty, false);
        }

        if (m_kPlayerInfo.m_nPlayerId == PlayerData.Instance().GetPlayerID())
        {
            m_kObjMyInfo.SetActive(true);
            m_kObjTargetInfo.SetActive(false);

            m_kBtnChangeName.gameObject.SetActive(SYSInfoSystem.Instance().IsOpened((int)ModuleID.MID_Lucky_Name));

            // Share is shown only when the share module is open and social sharing is possible.
            if (!SYSInfoSystem.Instance().IsOpened((int)ModuleID.MID_Social_Share) || !SYSInfoSystem.Instance().CanSocialShare())
            {
                m_kBtnShare.gameObject.SetActive(false);
            }
            else
            {
                m_kBtnShare.gameObject.SetActive(true);
            }

            // A reserved value of 1 means challenges are disabled, and the checkbox then shows as
            // ticked.
            int nChallengeDisable = PlayerData.Instance().GetReservedInt32Value((int)ReservedInt32Type.RIT_ChellengeDisable);
            m_kSpriteChallenge.spriteName = (nChallengeDisable == 1) ? "ButtonChoose_Tex" : "ButtonNot_Tex";
            m_kBtnChalleng.SetActive(true);

            // OnChangeHead reads this active state to decide whether to open the avatar config UI.
            m_kTexChangeHead.SetActive(SYSInfoSystem.Instance().IsOpened((int)ModuleID.MID_Common_Head) && bAvatarConfigMode);
        }
        else
        {
            m_kObjMyInfo.SetActive(false);
            m_kObjTargetInfo.SetActive(true);

            // The add-friend button is hidden when the target is already a friend.
            m_kBtnAddFriend.gameObject.SetActive(!SYSFriendSystem.Instance().IsMyFriend((int)m_kPlayerInfo.m_nPlayerId));
            m_kTexChangeHead.SetActive(false);
        }

        // Always five slots, however many warrior cards the player has.
        if (m_kHeadList == null || m_kHeadList.Count < 1)
        {
            for (int i = 0; i < 5 ; ++i)
            {
                // Each lambda captures its own copy of the index; capturing the shared loop
                // variable would make every slot report 5.
                int nIndex = i;

                UIPortraitById head = UICardFactory.GetUIPortraitById();
                head.transform.parent = m_kGridTroop.transform;
                head.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
                head.transform.localPosition = Vector3.zero;
                head.gameObject.SetActive(false);
                BoxCollider boxCollider = head.gameObject.AddComponent<BoxCollider>();
                // The collider lets the portrait receive clicks.
                boxCollider.size = new Vector3(100, 100, -5f);

                m_kHeadList.Add(head);

                UIEventListener.Get(m_kHeadList[i].gameObject).onClick += (GameObject go) =>
                {
                    ShowCardTip(nIndex, 0);
                };
            }
        }

        for (int i = 0; i < m_kHeadList.Count; ++i)
        {
            // A slot shows a card only when the card exists and its csv id is not
            // INVALID_CARD_GUID. With three cards, slots 0 to 2 show cards and slots 3 and 4 are
            // empty, but all five stay active.
            if (m_kPlayerInfo.m_kWarriorCards != null && i < m_kPlayerInfo.m_kWarriorCards.Count &&
				null != m_kPlayerInfo.m_kWarriorCards[i] && 
				SanguoDef.INVALID_CARD_GUID != m_kPlayerInfo.m_kWarriorCards[i].GetCsvId())
            {
                m_kHeadList[i].SetCard(m_kPlayerInfo.m_kWarriorCards[i]);
                m_kHeadList[i].gameObject.SetActive(true);
            }
            else
            {
                //这位置要显示一个失败的头像！
                m_kHeadList[i].SetEmptyCard();
                m_kHeadList[i].gameObject.SetActive(true);
            }
        }

        // Tells the grid to lay out the slots again.
        m_kGridTroop.repositionNow = true;

		RefreshMercenaryHead();
    }

    void OnBtnShareClick()
    {
        // The share prefab is refreshed with BT_SHARE_INFO before the capture, so the screenshot
        // shows its current content.
        m_kUIShareHide.RefreshUI((int)Define.RID_Battle_Tip.BT_SHARE_INFO);

        // 2 to the 23rd, which is 8388608, passed to the capture as an int flag.
        double flagParm = System.Math.Pow(2, 15 + 8);
        // Requests a 711x401 capture of the share prefab; the result returns through
        // OnCaptureCamera.
        UT_CaptureCameraParam captureParam = new UT_CaptureCameraParam(m_kUIShareHide.gameObject, new Vector2(711, 401), CAPTURE_NAME, (int)flagParm, CAPTURE_KEY);
        MessageHelper.Broadcast<UT_CaptureCameraParam>(MessageName.MN_CAPTURE_SCREEN, captureParam);
    }

    private void OnCaptureCamera(string strKey, string strPath)
    {
        if (strKey == CAPTURE_KEY)
        {
            // The texture is fetched with the same key and passed along with the 711x401 size.
            m_kUIShareHide.SetShareBtns(UT_CaptureCamera.GetCaptureTexture(CAPTURE_KEY), new Vector3(711,401,1));
            m_kUIShareHide.SetSharePicturePath(strPath);
        }
    }

    void OnFight()
    {
        // The fight is refused only when the target has disabled challenges and is not a friend;
        // friendship lets it proceed.
        if (m_kPlayerInfo.m_bChallengeDisable && !SYSFriendSystem.Instance().IsMyFriend((int)m_kPlayerInfo.m_nPlayerId))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.ChallengeDenied);
            return;
        }

        // The panel closes before the formation scene is entered.
        OnBtnClose();

        SYSBuzhen.Instance().EnterBuzhenScene(EBattleType.EBT_Casual_Fight, (int)m_nPlayerId, m_bAuto);
        SYSBuzhen.Instance().SetBuzhenDataHead(ESide.SIDE_Red, strEnemyName, m_kListEnemyHead);
    }

    void OnAddFriend()
    {
        // An empty result means the request is allowed; any other text is shown as a notice and no
        // request is sent.
        string strTips = SYSFriendSystem.Instance().CheckFriend((int)m_nPlayerId);

        if (strTips != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strTips);
            return;
        }

        // The request also carries the real server id.
        SYSFriendSystem.Instance().ReqAddByFriendID((int)m_nPlayerId, SYSServerSystem.Instance().GetRealServerID());
    }

    void OnBtnClose()
    {
        UIManager.Instance().CloseUI(FULLSCREENUI.UI_CHAR_INFO);
    }

    void OnReturn()
    {
        OnBtnClose();
    }

    void OnBtnChangeName()
    {
        // Opens the input dialog. OnCheckName validates, OnChangeNameOk confirms and
        // OnBtnRandomName suggests a name. Name length limits come from GetNameLimit(0) and
        // GetNameLimit(1), and the cost is 50 money.
        GameObject obj = UIManager.Instance().ShowInputUI(gameObject, ConstString.UI_Char_Info_Title2, string.Empty, OnCheckName, OnChangeNameOk, null,
            SYSInfoSystem.Instance().GetNameLimit(0), SYSInfoSystem.Instance().GetNameLimit(1), ERewardType.RT_Money, 50, OnBtnRandomName);
    }

    string OnBtnRandomName()
    {
        // The character avatar id is passed as the sex used for random names.
        int Sex = PlayerData.Instance().GetCharAvatarID();
        return SYSNameSystem.Instance().GetRandomName(Sex);
    }

    string OnCheckName(string strName)
    {
        // Name rules are checked first, then the 50-money cost, matching the dialog's price. The
        // first non-empty message is returned, and an empty string means the name is accepted.
        string strCheck = SYSNameSystem.Instance().OnCheckName(strName);

        if (!string.IsNullOrEmpty(strCheck))
            return strCheck;

        strCheck = SYSInfoSystem.Instance().CheckResource(50, ERewardType.RT_Money);

        if (!string.IsNullOrEmpty(strCheck))
            return strCheck;

        return string.Empty;
    }

    void OnChangeNameOk(string strName)
    {
        // The label is not changed here; it is rewritten when Update sees the user-data dirty flag
        // change.
        SYSEventSystem.Instance().SendGameEvent((int)LogicSystemEvent.SEVT_Add_Player_Name, strName);
    }

    void OnChanllengeToggle(GameObject go)
    {
        int nChallengeDisable = PlayerData.Instance().GetReservedInt32Value((int)ReservedInt32Type.RIT_ChellengeDisable);
        // 1 minus the value flips 0 and 1; for example, 0 becomes 1, which disables challenges.
        nChallengeDisable = 1 - nChallengeDisable;

        SYSEventSystem.Instance().SendGameEvent((int)LogicSystemEvent.SEVT_Set_ChellengeDisable, nChallengeDisable);

        // The sprite updates at once, without waiting for the reserved value to change.
        UpdateToggleStatus(nChallengeDisable == 1);
    }

    void UpdateToggleStatus(bool isOn)
    {
        m_kSpriteChallenge.spriteName = isOn ? "ButtonChoose_Tex" : "ButtonNot_Tex";
    }

    void OnBtnResInfoClick()
    {
        OnBtnClose();
        // The panel closes before the resource UI opens.
        UIManager.Instance().ShowUI(FULLSCREENUI.UI_PLAYER_RESOURCE,true,0);
    }

    void OnBtnAuto(GameObject go)
    {
        m_bAuto = !m_bAuto;
        // The new value is saved right away, so it applies to later sessions too.
        PlayerPrefs.SetString(AutoFight, m_bAuto ? "1" : "0");
        m_kSpriteAuto.spriteName = m_bAuto ? "ButtonChoose_Tex" : "ButtonNot_Tex";
    }

    void ShowCardIllustrateUI(GameObject kGo)
    {
        // Finds the position of the clicked button in m_kBtnPortraitSelectList and shows the tip
        // for the warrior card at that position, returning when it is past the card count.
        int nCharId = -1;
        for (int i = 0; i < m_kBtnPortraitSelectList.Count; i++)
        {
            if (kGo == m_kBtnPortraitSelectList[i])
            {
                nCharId = i;
                break;
            }
        }

        if (nCharId >= m_kPlayerInfo.m_kWarriorCards.Count)
            return;

        SYSCardSystem.Instance().ShowCardTip(m_kPlayerInfo.m_kWarriorCards[nCharId].GetCsvId());
    }

    //点击相关
    void OnChangeHead(GameObject kGo)
    {
        // The texture is active only on the own profile with the head module open and config mode
        // set.
        if (m_kTexChangeHead.activeSelf)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Player_Avatar_Config);
        }
    }

    void BindAvatarPrompt()
    {
        bool flag = SYSPlayerAvatarIconSystem.Instance().HasNotice();
        // The prompt on the change-head button shows when the avatar system has a notice; the
        // numeric arguments are passed as given.
        UIPromptManager.BindPrompt(m_kBtnChangeHead, flag, true, 51f, 88f, 0.8f);
    }
	void RefreshMercenaryHead()
	{
		// Built like the troop slots, each with its own captured index, but clicks use type 1 so
		// ShowCardTip reads mercenary cards.
		if (m_kMercenaryHeadList == null || m_kMercenaryHeadList.Count < 1)
		{
			for (int i = 0; i < 5; ++i)
			{
				int nIndex = i;

				UIPortraitById head = UICardFactory.GetUIPortraitById();
				head.transform.parent = m_kGridMercenary.transform;
				head.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
				head.transform.localPosition = Vector3.zero;
				head.gameObject.SetActive(false);
				BoxCollider boxCollider = head.gameObject.AddComponent<BoxCollider>();
				boxCollider.size = new Vector3(100, 100, -5f);

				m_kMercenaryHeadList.Add(head);

				UIEventListener.Get(m_kMercenaryHeadList[i].gameObject).onClick += (GameObject go) =>
					{
						ShowCardTip(nIndex, 1);
					};
			}
		}
		// This is called only from RefreshUI after its null check, so m_kPlayerInfo is not null
		// here.
		List<Card> mercenaryCards = m_kPlayerInfo.m_kMercenaryCards;
		for (int i = 0; i < m_kMercenaryHeadList.Count; ++i)
		{
			if (mercenaryCards != null && i < mercenaryCards.Count && 
				null != mercenaryCards[i] && 
				SanguoDef.INVALID_CARD_GUID != mercenaryCards[i].GetCsvId() )
			{
				m_kMercenaryHeadList[i].SetCard(mercenaryCards[i]);
				m_kMercenaryHeadList[i].gameObject.SetActive(true);
			}
			else
			{
				//这位置要显示一个失败的头像！
				m_kMercenaryHeadList[i].SetEmptyCard();
				m_kMercenaryHeadList[i].gameObject.SetActive(true);
			}
		}
		m_kGridMercenary.repositionNow = true;
		// The plan name label is cleared on every refresh.
		m_kLabMercenaryPlanName.text = string.Empty;
	}
    /// <summary>
    /// Type 0 reads warrior cards and type 1 reads mercenary cards. Any other type, an index past
    /// the list, or a null card leaves -1, and no tip is shown.
    /// </summary>
    void ShowCardTip(int nIndex,int nType)
    {
        int nCardId = -1;
        switch(nType)
        {
            case 0:
            if (nIndex < m_kPlayerInfo.m_kWarriorCards.Count && m_kPlayerInfo.m_kWarriorCards[nIndex] != null)
            {
                nCardId = m_kPlayerInfo.m_kWarriorCards[nIndex].GetCsvId();
            }
            break;
            case 1:
            if (nIndex < m_kPlayerInfo.m_kMercenaryCards.Count && m_kPlayerInfo.m_kMercenaryCards[nIndex] != null)
            {
                nCardId = m_kPlayerInfo.m_kMercenaryCards[nIndex].GetCsvId();
            }
            break;
        }
        if (nCardId == -1)
        {
            return;
        }
        SYSCardSystem.Instance().ShowCardTip(nCardId);
    }
}
