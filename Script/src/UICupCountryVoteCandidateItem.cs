/*
 * Fills one row of the candidate list. The drag panel passes each SCTopItem through Data, and
 * RefreshData fills the avatar and labels from it. The vote button asks for confirmation. On
 * confirm it sends a vote for this row's player and requests the election top list again. Start
 * and the MN_CC_UpdateSelfInfo message both run RefreshUI, which hides the button once the local
 * player's voteTarget is non-zero. The listener is removed in OnDestroy.
 */
using UnityEngine;
using sanguoprotocol;

public class UICupCountryVoteCandidateItem : UIDragBaseItem
{
#region ui

    public UITexture m_kTexHead;

    UIPlayerAvatarIcon m_kHeadIcon;

    public UILabel m_kLabName;   

    public UILabel m_kLabServerID;

    public UILabel m_kLabZhanLi;

    public UILabel m_kLabDeposit;

    public UILabel m_kLabPrestige;

    public UILabel m_kLabDeclare;

    public GameObject m_kBtn;

    public UILabel m_kLabKingCount;

    public UILabel m_kLabSupportRate;

    public UILabel m_kLabThreeAvfZhangong;
#endregion

    /// <summary>
    /// Set by RefreshData. OnBtn and OnVoteCandidate read its playerID, so they need RefreshData to
    /// have run first.
    /// </summary>
    SCTopItem m_kData;
	void Start () 
    {
        UIEventListener.Get(m_kBtn).onClick += OnBtn;
        RefreshUI();
        MessageHelper.AddListener(MessageName.MN_CC_UpdateSelfInfo, UpdateSelfInfo);
	}
    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_UpdateSelfInfo, UpdateSelfInfo);
    }
    void UpdateSelfInfo()
    {
        RefreshUI();
    }
	
	
	void Update () 
    {
	
	}

    void RefreshUI()
    {
        CCPlayer self = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        // A non-zero voteTarget hides the vote button. This method only ever hides it.
        if (self.voteTarget != 0)
        {
            m_kBtn.SetActive(false);
        }
    }
    void OnBtn(GameObject kGo)
    {
        CCPlayer self = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        // A vote for the local player's own row is refused with a notice before any dialog opens.
        if (self.playerID == m_kData.playerID)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice101);
            return;
        }
        GameObject win = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_CupCountry_Notice77);
        // Handlers are attached to the dialog that ShowConfirmAskUI returns: confirm triggers the
        // vote, and cancel closes the dialog.
        win.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnVoteCandidate;
        win.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    void OnVoteCandidate()
    {
        Singleton<SYSCupCountrySystem>.Instance().SendVoteCandidate(m_kData.playerID);
        // The vote is sent first, then the TOP_T_CC_ELECT list is requested again.
        Singleton<SYSCupCountrySystem>.Instance().ReqToplist(ECupCountryTopType.TOP_T_CC_ELECT);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    protected override void RefreshData()
    {
        m_kData = Data as SCTopItem;
        
        ShowPlayerAvatarIcon();      
        m_kLabName.text = m_kData.playername;
        m_kLabServerID.text = Singleton<SYSCupCountrySystem>.Instance().GetServerName(m_kData.serverID);
        m_kLabZhanLi.text = string.Format(ConstString.UI_CupCountry_Notice78, m_kData.param1);
        m_kLabDeposit.text = string.Format(ConstString.UI_CupCountry_Notice79, m_kData.param2);
        m_kLabPrestige.text = string.Format(ConstString.UI_CupCountry_Notice80, m_kData.score);
        m_kLabDeclare.text = m_kData.desc;
        // sparam1 is split on '|', and fields 0, 1 and 2 go to the king-count, support-rate and
        // m_kLabThreeAvfZhangong labels. For example, "2|35|1200" shows 2, 35 and 1200. Indexing
        // needs at least three fields.
        string[] dataSplit = m_kData.sparam1.Split('|');
        m_kLabKingCount.text = string.Format(ConstString.UI_CupCountry_Text09, dataSplit[0]);
        m_kLabSupportRate.text = string.Format(ConstString.UI_CupCountry_Text10, dataSplit[1]);
        m_kLabThreeAvfZhangong.text = string.Format(ConstString.UI_CupCountry_Text11, dataSplit[2]);
    }

    void ShowPlayerAvatarIcon()
    {
        // The avatar icon is created once under the head texture's parent, scaled to 0.9 and moved
        // forward. It is then reused each time the row is refilled with new data.
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kTexHead.gameObject.transform.parent.gameObject);          
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(0, 0, -1);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            m_kHeadIcon.gameObject.SetActive(true);
        }

        SelfAvatar kAvatar = new SelfAvatar();
        // If avatarInfo fails validation, it is replaced by the default avatar for avatarID.
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(m_kData.avatarInfo))
        {
            kAvatar = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(m_kData.avatarID, 1);
        }
        else
        {
            kAvatar = m_kData.avatarInfo;
        }
        m_kHeadIcon.SetData(kAvatar);
    }
}
