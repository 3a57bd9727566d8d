/*
 * Drives the battle result screen. ShowResult picks the win or lose panel and lights five star
 * slots. It then stores the battle info and record data that every later handler reads, and runs
 * ShowRoleUI and ShowReplayBtn. Update counts seconds in m_fTick, and the close broadcast and the
 * statistics switch both wait until more than 3 seconds have passed. In team battles, the OK
 * button can first send invites or a leave request, and the switch view builds member heads whose
 * clicks choose whose warrior statistics fill the pooled rows.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIBattleResult : MonoBehaviour
{
    public GameObject m_kPanelWin;
    public GameObject m_kPanelLose;
    public GameObject m_kObjWinLose;
    public GameObject m_kBtnOKWin;
    public UILabel m_kLabName;
    public UITexture m_kTexRoleBig;
    public UITexture m_kTexRoleSmall;
    /// <summary>
    /// Five slots, one per star; for each index ShowResult activates exactly one of the win or lose
    /// sprite.
    /// </summary>
    public UISprite[] m_kWinStars = new UISprite[5];
    public UISprite[] m_kLoseStars = new UISprite[5];
    public GameObject m_kBtnPublish;
    public GameObject m_kBtnSave;
	public UITexture m_kTexSave;
    public GameObject m_kObjWin;
    public GameObject m_kObjStar;
    public GameObject m_kPanelStar;
    /// <summary>
    /// Toggled by OnSwicthUI; false means the star and role view is shown, true means the
    /// statistics panel.
    /// </summary>
    bool _isShowStatictis = false;
    public GameObject m_kBtnSwitch;
    public GameObject m_kPanelStatictis;
    public UIGrid m_kGridWarriors;
    public GameObject m_kObjWarriorPrototype;
    public UILabel m_kLabDebug;
    /// <summary>
    /// Pool of statistics rows cloned from m_kObjWarriorPrototype; rows are never destroyed, only
    /// hidden when fewer warriors need showing.
    /// </summary>
    List<UIBattleResultStatisticsItem> m_lUIBattleResultStatisticsItems = new List<UIBattleResultStatisticsItem>();
    public UIGrid m_kTeamMemberGrid;
    public GameObject MemberItem;
    /// <summary>
    /// Filled once by ShowPlayerHead with three heads; list index equals team position iPos and
    /// becomes m_nController on click.
    /// </summary>
    List<UIBattleResultPlayerHeadItem> m_kBtnMemberList = new List<UIBattleResultPlayerHeadItem>();
    public UILabel m_kLabBattleTime;
    
    BattleInfo m_kBattleInfoData;
    BattleData m_kBattleData;
    bool m_bWin;
    /// <summary>
    /// Seconds since this component started updating; close and switch actions are ignored until it
    /// exceeds 3.
    /// </summary>
    float m_fTick;
    /// <summary>
    /// Controller index whose warriors GetStatictisData reports; starts at 0 until a member head is
    /// clicked.
    /// </summary>
    int m_nController;
    /// <summary>
    /// Cleared on the first switch so animations are disabled only once and stay off.
    /// </summary>
    bool m_bAnimationsActive = true;
    /// <summary>
    /// Set on the first failed captain check so the leave request and its notice are sent once.
    /// </summary>
    bool bLeave;
    /// <summary>
    /// Set after a save so further save clicks only show a notice.
    /// </summary>
    bool m_bSaved;


    void Start()
    {
        UIEventListener.Get(m_kBtnOKWin).onClick += OnBtnClick;
        UIEventListener.Get(m_kBtnSwitch).onClick += OnSwicthUI;
        UIEventListener.Get(m_kBtnPublish).onClick = OnPublish;
        UIEventListener.Get(m_kBtnSave).onClick = OnSave;

        SYSInfoSystem.Instance().SetAnchorAlign(m_kBtnSwitch, 2, false);

        InitSwitchUI();
    }

    void InitSwitchUI()
    {
        // With the battle system's m_bDemon flag set, the switch button is hidden, so the
        // statistics view cannot be opened.
        if (Singleton<SYSBattleSystem>.Instance().m_bDemon)
        {
            this.m_kBtnSwitch.SetActive(false);
        }
    }

    void Update()
    {
        // Accumulated frame time that gates OnBtnClick, OnCloseInviteAskUI, OnSendInviteRequest
        // and OnSwicthUI.
        m_fTick += Time.deltaTime;
    }

    /// <summary>
    /// Builds one bool per star slot: true lights the win star at that index, false lights the lose
    /// star. On a win, index 0 is always true. Indexes 1-2 fill from the right with nTroopScore,
    /// and indexes 3-4 fill from the left with nMiliScore. For example, nTroopScore 1 and
    /// nMiliScore 2 give [true, false, true, true, true]. The list has five entries only while both
    /// scores are within 0 to 2. A loss gives five false entries.
    /// </summary>
    public void ShowResult(bool bWin, int nStars, int nTroopScore, int nMiliScore)
    {
        int i;
        // Clears every slot first, so stars from an earlier call do not remain lit.
        for (i = 0; i < 5; ++i)
        {
            m_kWinStars[i].gameObject.SetActive(false);
            m_kLoseStars[i].gameObject.SetActive(false);
        }

        List<bool> list = new List<bool>();

        m_bWin = bWin;
        if (m_bWin)
        {
            this.m_kPanelWin.SetActive(true);
            this.m_kPanelLose.SetActive(false);

            list.Add(true);

            for (int j = 0; j < 2 - nTroopScore; ++j)
            {
                list.Add(false);
            }

            for (int j = 2 - nTroopScore; j < 2; ++j)
            {
                list.Add(true);
            }

            for (int j = 0; j < nMiliScore; ++j)
            {
                list.Add(true);
            }

            for (int j = nMiliScore; j < 2; ++j)
            {
                list.Add(false);
            }

            // Victory audio plays only on the win branch.
            Game.Instance().GetBattlefield().GetAudioLogic().PlayVictory();
        }
        else
        {
            m_kPanelWin.SetActive(false);
            this.m_kPanelLose.SetActive(true);

            for (int j = 0; j < 5; ++j)
            {
                list.Add(false);
            }
        }

        for (int j = 0; j < list.Count; ++j)
        {
            if (list[j])
            {
                m_kWinStars[j].gameObject.SetActive(true);
            }
            else
            {
                m_kLoseStars[j].gameObject.SetActive(true);
            }
        }

        // Both records are kept for later use. m_kBattleInfoData is read by OnConfirmSaveRecord
        // and OnSwicthUI. m_kBattleData is read by ShowRoleUI, ShowReplayBtn and EnableSwicthBtn.
        m_kBattleInfoData = Singleton<SYSBattleSystem>.Instance().GetBattleData();
        m_kBattleData = Singleton<SYSBattleSystem>.Instance().GetRecordBattleData();
        if (m_kBattleData != null)
        {
            if (m_kBattleData.type == (int)EBattleType.EBT_Date)
            {
                Singleton<SYSDate>.Instance().OnReqRoom(EDateOP.ED_BATTLE_OVER, 0, -1);
            }
        }

        // These run last because they depend on m_bWin and m_kBattleData being set above.
        ShowRoleUI();
        ShowReplayBtn();
    }

    /// <summary>
    /// Only a team-battle captain gets extra steps. If CheckTeamFight passes, the captain either
    /// closes at once or is asked whether to invite the other members. If it fails, the notice and
    /// leave request go out. Every other path only broadcasts the close message, and only after 3
    /// seconds; earlier clicks do nothing.
    /// </summary>
    void OnBtnClick(GameObject kGO)
    {
        if (Singleton<SYSBuzhen>.Instance().IsTeamBattleType()) // 军团战
        {
            if (Singleton<SYSBuzhen>.Instance().IsGeneralTeamCaptain((int)PlayerData.Instance().GetPlayerID()))
            {
                if (this.CheckTeamFight() == string.Empty)
                {
                    if (!this.IsNeedInvite()) { this.OnCloseInviteAskUI(); return; }
                    GameObject confirmaskui = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_GeneralTeam_Tip27);
                    confirmaskui.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += this.OnSendInviteRequest;
			        confirmaskui.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseInviteAskUI;
                }
                else
                {
                    // Repeated clicks after a failed check do not resend the leave request; they
                    // only retry the timed close.
                    if (!this.bLeave) 
                    {
                        this.bLeave = true;
                        SYSInfoSystem.Instance().AddUIMessageNotice(CheckTeamFight());
                        Singleton<SYSBuzhen>.Instance().SendLeaveTeam(Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyTeamType());
                    }
                    // Before 3 seconds the leave request is still sent, but the screen stays open
                    // until a later click.
                    if (this.m_fTick > 3.0f)
                    {
                        MessageHelper.Broadcast(MessageName.MN_BattleResultUIClose);
                    }
                }
            }
            else
            {
                if (this.m_fTick > 3.0f)
                {
                    MessageHelper.Broadcast(MessageName.MN_BattleResultUIClose);
                }
            }
        }
        else
        {
            if (this.m_fTick > 3.0f)
            {
                MessageHelper.Broadcast(MessageName.MN_BattleResultUIClose);
            }
        }
    }

    /// <summary>
    /// An empty string means the team's level cost in military orders can be paid. If the level
    /// lookup returns null, the result stays empty and counts as passing.
    /// </summary>
    string CheckTeamFight()
    {
        string isok = string.Empty;
        OneTeam myTeam = Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyTeam();
        CSVLevel.Item LevelData = CSVLevel.Instance().GetItem(myTeam.iLevel);
        if (LevelData != null)
        {
            isok = SYSInfoSystem.Instance().CheckResource(LevelData.nNeedMilitaryOrder, ERewardType.RT_Junling, 0);
        }
        return isok;
    }

    /// <summary>
    /// True when some non-mercenary member is not the captain. A captain alone, or with only
    /// mercenaries, needs no invite prompt.
    /// </summary>
    bool IsNeedInvite()
    {
        OneTeam myTeam = Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyTeam();
        if (myTeam != null && myTeam.kMembers != null)
        {
            for (int i = 0; i < myTeam.kMembers.Count; i++)
            {
                if (!myTeam.kMembers[i].isMercenary)
                {
                    if (!myTeam.kMembers[i].bIsCaptain)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    void OnCloseInviteAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
        if (this.m_fTick > 3.0f)
        {
            MessageHelper.Broadcast(MessageName.MN_BattleResultUIClose);
        }
    }

    /// <summary>
    /// Sends one invite to each non-mercenary member other than the local player, passing their
    /// server id, player id and team position. It then closes the dialog and applies the same
    /// 3-second close rule.
    /// </summary>
    void OnSendInviteRequest()
    {
        OneTeam myTeam = Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyTeam();
        if (myTeam != null && myTeam.kMembers != null)
        {
            for (int i = 0; i < myTeam.kMembers.Count; i++)
            {
                if (myTeam.kMembers[i].isMercenary)
                {
                    continue;
                }
                if (myTeam.kMembers[i].kPlayerBase.iPlayerId != (int)PlayerData.Instance().GetPlayerID())
                {
                    Singleton<SYSBuzhen>.Instance().SendInvitePlayer(Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyTeamType(),
                    myTeam.kMembers[i].kPlayerBase.iServerId, myTeam.kMembers[i].kPlayerBase.iPlayerId, myTeam.kMembers[i].iPos);
                }
            }
        }
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();

        if (this.m_fTick > 3.0f)
        {
            MessageHelper.Broadcast(MessageName.MN_BattleResultUIClose);
        }
    }

    /// <summary>
    /// On a win, a bandit battle shows the local player's name and avatar. Otherwise the attacker's
    /// name and head are shown, with a fixed notice string when the name is empty. With neither,
    /// the head id stays -1. A loss hides the win art and shifts the stars to x = -125.
    /// </summary>
    void ShowRoleUI()
    {
        if (m_bWin)
        {
            string name = string.Empty;
            int iHeadId = -1;

            if (m_kBattleData != null && m_kBattleData.type == (int)EBattleType.EBT_Bandit)
            {
                name = PlayerData.Instance().GetPlayerName();
                iHeadId = PlayerData.Instance().GetCharAvatarID();
            }
            else if (m_kBattleData != null && m_kBattleData.attack != null)
            {
                name = string.IsNullOrEmpty(m_kBattleData.attack.pname) ? ConstString.UI_SystemNotice05 : m_kBattleData.attack.pname;
                iHeadId = m_kBattleData.attack.head;
            }

            RenderUtility.LoadUITexture(m_kTexRoleBig, SYSInfoSystem.Instance().GetCharBigHeadTexName(iHeadId), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            RenderUtility.LoadUITexture(m_kTexRoleSmall, SYSInfoSystem.Instance().GetCharBigTexName(iHeadId), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kObjStar.transform.localPosition = new Vector3(0, 0, 0);
            m_kObjWin.SetActive(true);
            m_kLabName.text= name;
        }
        else
        {
            m_kObjStar.transform.localPosition = new Vector3(-125, 0, 0);
            m_kObjWin.SetActive(false);
        }
    }

	/// <summary>
	/// Chooses which replay buttons to show. If the record center feature is not opened, or
	/// m_bDemon is set, both buttons are hidden. In replay mode, a center-server replay hides both,
	/// and a replay of the local player's own battle as attacker or defender shows Publish only. In
	/// live mode, a defender with nonzero pid shows both, but a loss then hides them again.
	/// </summary>
	void ShowReplayBtn()
	{	
		if(!SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_BattleRecordCenter, false))
		{
			HideReplayBtn(true);
            m_kLabDebug.gameObject.SetActive(SYSServerSystem.Instance().BeConnectLan);
            return;
		}

		if(!Singleton<SYSBattleSystem>.Instance().m_bDemon)
		{
	        if(Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY))
	        {		// 回播时需要看看是不是中心服，是中心服则无需发布按钮。
				if (Singleton<SYSBattleSystem>.Instance().GetRecordCenterFlag())
				{
					HideReplayBtn(true);
                    m_kLabDebug.gameObject.SetActive(SYSServerSystem.Instance().BeConnectLan);
                    return;
				}
				
				if (m_kBattleData != null)
				{
					if (m_kBattleData.attack != null && PlayerData.Instance().GetPlayerID() == m_kBattleData.attack.pid)
					{
						m_kBtnPublish.gameObject.SetActive(true);
						m_kBtnSave.gameObject.SetActive(false);
                        // Save was just deactivated, so this reduces to showing the debug label
                        // exactly when BeConnectLan is true.
                        m_kLabDebug.gameObject.SetActive(!m_kBtnSave.activeSelf && SYSServerSystem.Instance().BeConnectLan);
                    }
					else if (m_kBattleData.defence != null && PlayerData.Instance().GetPlayerID() == m_kBattleData.defence.pid)
					{
						m_kBtnPublish.gameObject.SetActive(true);
						m_kBtnSave.gameObject.SetActive(false);
                        m_kLabDebug.gameObject.SetActive(!m_kBtnSave.activeSelf && SYSServerSystem.Instance().BeConnectLan);
                    }
					else
					{
						HideReplayBtn(true);
					}
				}
				else
				{	
					HideReplayBtn(true);
				}		
	        }
	        else
	        {
				// A defender pid of 0 is treated here as having no opposing player record, so both
				// buttons are hidden.
				if (m_kBattleData != null && m_kBattleData.defence != null && m_kBattleData.defence.pid != 0)
				{
					m_kBtnPublish.gameObject.SetActive(true);
					m_kBtnSave.gameObject.SetActive(true);
				}
				else
				{
					HideReplayBtn(true);
                    m_kLabDebug.gameObject.SetActive(SYSServerSystem.Instance().BeConnectLan);
                }
				
				// Checked after the block above, so on a loss this overrides the buttons it just
				// showed.
				if (!m_bWin)
				{
					HideReplayBtn(true);
                    m_kLabDebug.gameObject.SetActive(SYSServerSystem.Instance().BeConnectLan);
                }
	        }		
		}
		else
		{
			HideReplayBtn(true);
		}	
	}
    
	/// <summary>
	/// Hides or shows Publish and Save together; isHide true hides both.
	/// </summary>
	void HideReplayBtn(bool isHide)
	{
		m_kBtnPublish.gameObject.SetActive(!isHide);
		m_kBtnSave.gameObject.SetActive(!isHide);
	}

    void OnPublish(GameObject kGo)
    {
		Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_PublishBattleRecord, 1, 0);
    }

    /// <summary>
    /// After a successful save, this only shows a notice. When exactly 10 battles are already
    /// saved, a confirm dialog asks first; any other count saves at once.
    /// </summary>
    void OnSave(GameObject kGo)
    {	
		if (m_bSaved)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_SystemNotice06);
			return;
		}

		List<BattleInfo> Getall = Singleton<SYSBattleSystem>.Instance().GetSavedBattleData();
		if (Getall.Count == 10)
		{
			GameObject confirmaskui = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_BattleInfo06, 10));
			confirmaskui.gameObject.transform.localPosition += new Vector3(0, 0, -1);
			confirmaskui.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += this.OnConfirmSaveRecord;
			confirmaskui.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseAskUI;
		}
		else
		{
			OnConfirmSaveRecord();	
		}
    }

    /// <summary>
    /// Stores the battle info kept by ShowResult, marks the record saved, and swaps the save button
    /// texture to the green finished state.
    /// </summary>
    void OnConfirmSaveRecord()
    {    	
    	Singleton<SYSBattleSystem>.Instance().AddRecentlyBattle(m_kBattleInfoData);
        m_bSaved = true;
		RenderUtility.LoadUITexture(m_kTexSave, Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalGreen, EButtonState.EBS_Finish),
					RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

	void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}
    
    /// <summary>
    /// Enables the switch button's collider only in a live, non-demon battle where the local player
    /// is the attacker; every other case disables it.
    /// </summary>
    void EnableSwicthBtn() 
    {
        bool IsOk = false;
        if (!Singleton<SYSBattleSystem>.Instance().m_bDemon)
        {
            if (!Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY))
            {
                if (m_kBattleData != null && m_kBattleData.attack != null && PlayerData.Instance().GetPlayerID() == m_kBattleData.attack.pid)
                {   
                    IsOk = true;
                }
            }
        }
        
        BoxCollider collider = m_kBtnSwitch.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = IsOk;
        }
    }

    /// <summary>
    /// Each click after the first 3 seconds flips between the star view and the statistics panel.
    /// Star, win and panel objects are hidden first, and then restored only when switching back.
    /// </summary>
    void OnSwicthUI(GameObject go)
    {
        if (m_fTick <= 3.0f)
        {
            return;
        }

        _isShowStatictis = !_isShowStatictis;

        if (m_bAnimationsActive)
        {
            m_bAnimationsActive = false;
            disableAnimations();
        }
        this.m_kObjWin.SetActive(false);
        this.m_kObjStar.SetActive(false);
        this.m_kPanelStar.SetActive(false);
        if (Singleton<SYSBuzhen>.Instance().IsTeamBattleType())
        {
            this.m_kObjWinLose.SetActive(false);
            ShowPlayerHead();
            if (this.m_bWin)
            {
                // Integer division, so iround 20 shows 5 and iround 7 shows 1; the time label
                // appears only on a team-battle win.
                this.m_kLabBattleTime.text = string.Format(ConstString.UI_GeneralTeam_Tip29, m_kBattleInfoData.iround / 4);
                this.m_kLabBattleTime.gameObject.SetActive(true);
            }
            else
            {
                this.m_kLabBattleTime.gameObject.SetActive(false);
            }
        }
        else
        {
            this.m_kLabBattleTime.gameObject.SetActive(false);
        }

        // MemberItem is the template cloned by ShowPlayerHead; it is hidden here so only the
        // clones are visible.
        this.MemberItem.SetActive(false);
        if (!_isShowStatictis)
        {
            this.m_kObjStar.SetActive(true);
            this.m_kPanelStar.SetActive(true);
            this.m_kObjWinLose.SetActive(true);
            ShowRoleUI();
        }
        // This runs after ShowPlayerHead's automatic member click, which also called
        // ShowStatisticsUI(true), so this call decides the panel's final visibility.
        ShowStatisticsUI(_isShowStatictis);
    }

    /// <summary>
    /// Builds three heads once; later calls return early. Each head is matched to the member whose
    /// iPos equals its index. The local player's head is clicked automatically, so their position
    /// becomes m_nController and their statistics show first.
    /// </summary>
    void ShowPlayerHead()
    {
        if (this.m_kBtnMemberList.Count != 0)
        {
            return;
        }

        for (int i = 0; i < 3; ++i)
        {
            GameObject playerHeadObj = NGUITools.AddChild(m_kTeamMemberGrid.gameObject, this.MemberItem);
            UIBattleResultPlayerHeadItem playerHeadItem = playerHeadObj.GetComponent<UIBattleResultPlayerHeadItem>();
            this.m_kBtnMemberList.Add(playerHeadItem);
        }

        for (int i = 0; i < this.m_kBtnMemberList.Count; ++i)
        {
            UIEventListener.Get(m_kBtnMemberList[i].gameObject).onClick = OnBtnMemberClick;
        }

        OneTeam myTeam = Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyTeam();
        for (int i = 0; i < this.m_kBtnMemberList.Count; ++i)
        {
            if (myTeam != null && myTeam.kMembers != null)
            {
                for (int j = 0; j < myTeam.kMembers.Count; j++)
                {
                    if (i == myTeam.kMembers[j].iPos)
                    {
                        this.m_kBtnMemberList[i].SetData(myTeam.kMembers[j]);
                        if (myTeam.kMembers[j].kPlayerBase.iPlayerId == PlayerData.Instance().GetPlayerID())
                        {
                            OnBtnMemberClick(this.m_kBtnMemberList[i].gameObject);
                        }
                    }
                }
            }
        }
        // Asks the grid to lay out the newly added heads on its next update.
        m_kTeamMemberGrid.repositionNow = true;
    }

    /// <summary>
    /// Turns off the Animator on the win object and the Animation on every win and lose star.
    /// </summary>
    void disableAnimations()
    {
        activeAnimator(m_kObjWin, false);

        for (int i = 0; i < m_kWinStars.Length; i++)
        {
            activeAnimation(m_kWinStars[i].gameObject.gameObject, false);
        }

        for (int i = 0; i < m_kLoseStars.Length; i++)
        {
            activeAnimation(m_kLoseStars[i].gameObject.gameObject, false);
        }
    }

    void activeAnimation(GameObject go, bool enable)
    {
        Animation androidComp = go.GetComponent<Animation>();
        if (androidComp != null)
        {
            androidComp.enabled = false;
        }
    }

    void activeAnimator(GameObject go, bool enable)
    {
        Animator androidComp = go.GetComponent<Animator>();
        if (androidComp != null)
        {
            androidComp.enabled = false;
        }
    }

    /// <summary>
    /// Collects statistics for red-side warriors whose controller equals nController, skipping
    /// creatures. Each list holds damage, treatment, kills, deaths and assists in that order.
    /// Entries are keyed by CSV id, so when two warriors share a CSV id, the later one replaces the
    /// earlier.
    /// </summary>
    Dictionary<int, List<float>> GetStatictisData(int nController = 0)
    {
        Dictionary<int, List<float>> nAdd = new Dictionary<int, List<float>>();

        List<int> gids = Singleton<SYSBattleSystem>.Instance().GetSideGids(ESide.SIDE_Red);
        for (int i = 0; i < gids.Count; ++i)
        {
            Warrior warrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(gids[i]);
            if (warrior != null && warrior.GetData().m_nController == nController)
            {
                if (warrior.IsCreature())
                {
                    continue;
                }

                float fDamage = 0;
                float fTreatment = 0;
                float fKillCount = 0;
                float fDeathCount = 0;
                float fAssistCount = 0;
                LogicDllInterface.GetWarriorBattleResultStatistics(gids[i], ref fDamage, ref fTreatment, ref fKillCount, ref fDeathCount, ref fAssistCount);

                List<float> wareroInfoList = new List<float>();
                wareroInfoList.Add(fDamage);
                wareroInfoList.Add(fTreatment);
                wareroInfoList.Add(fKillCount);
                wareroInfoList.Add(fDeathCount);
                wareroInfoList.Add(fAssistCount);

                nAdd[warrior.GetCSVID()] = wareroInfoList;
            }
        }

        return nAdd;
    }

    /// <summary>
    /// Resizes the row pool to the number of warriors, then fills rows in dictionary order. For
    /// example, a pool of 4 with 2 entries hides rows 2 and 3 and fills rows 0 and 1. If a clone or
    /// its component is missing, the method returns before filling any row.
    /// </summary>
    void AddWarriorItems()
    {
        m_kObjWarriorPrototype.SetActive(false);
        Dictionary<int, List<float>> nAdd = GetStatictisData(m_nController);
        int nCount = nAdd.Count;
        int nCountCur = m_lUIBattleResultStatisticsItems.Count;
        if (nCount > nCountCur)
        {
            for (int i = nCountCur; i < nCount; ++i)
            {
                GameObject obj = NGUITools.AddChild(m_kGridWarriors.gameObject, m_kObjWarriorPrototype);
                if (obj == null)
                {
                    return;
                }
                UIBattleResultStatisticsItem itemUI = obj.GetComponent<UIBattleResultStatisticsItem>();
                if (itemUI == null)
                {
                    return;
                }

                m_lUIBattleResultStatisticsItems.Add(itemUI);
            }
        }
        else
        {
            for (int i = nCount; i < nCountCur; ++i)
            {
                m_lUIBattleResultStatisticsItems[i].gameObject.SetActive(false);
            }
        }

        int nIndex = 0;
        foreach (var item in nAdd)
        {
            m_lUIBattleResultStatisticsItems[nIndex].CleanObj();
            m_lUIBattleResultStatisticsItems[nIndex].gameObject.SetActive(true);
            // Each row gets its warrior's key along with the whole dictionary.
            m_lUIBattleResultStatisticsItems[nIndex].SetData(item.Key, nAdd);
            nIndex++;
        }

        m_kGridWarriors.repositionNow = true;
    }
        
    /// <summary>
    /// Rows are rebuilt even when the panel is being hidden.
    /// </summary>
    void ShowStatisticsUI(bool bActive)
    {
        this.m_kPanelStatictis.SetActive(bActive);
        AddWarriorItems();
    }

    /// <summary>
    /// Scales the clicked head to 1.2 and resets the others to 1. The clicked head's index becomes
    /// m_nController, and the statistics panel is shown for that controller.
    /// </summary>
    void OnBtnMemberClick(GameObject kGo)
    {
        for (int i = 0; i < this.m_kBtnMemberList.Count; ++i)
        {
            if (kGo == m_kBtnMemberList[i].gameObject)
            {
                this.m_kBtnMemberList[i].gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1);
                this.m_nController = i;
                ShowStatisticsUI(true);
            }
            else
            {
                this.m_kBtnMemberList[i].gameObject.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }
}
