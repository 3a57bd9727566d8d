/*
 * Runs the main guild screen: base info, notice and news, plus buttons that open the guild list,
 * notice editor, donation panel, chat, manager panel and icon editor. Start sends four data
 * requests, and the results arrive through PlayerData dirty counters that Update polls each frame;
 * each change calls the matching refresh. Privileged buttons start hidden in Awake and are
 * revealed by SetUIByPower once member info gives the player's title. If the base info shows no
 * guild, the screen closes itself.
 */
using UnityEngine;

public class UIGuildInfo : MonoBehaviour {


    public UILabel m_kName;
    public UILabel m_kRank;
    public UILabel m_kLeader;
    public UILabel m_kMember;
    public UILabel m_kZhanli;
    public UILabel m_kLabTicket;
    public UILabel m_kNotice;
    public UILabel m_kNews;
    /// <summary>
    /// Shown only when connected over LAN (see Awake), and filled with the guild id.
    /// </summary>
    public UILabel m_kDebugInfo;

    public UIInput m_kBtnNotice;
    public UILabel m_kNoticeText;
    public GameObject m_kNoticeConfirm;
    public GameObject m_kNoticeCancel;

    public GameObject m_kGuildList;
    public GameObject m_kHelp;
    public GameObject m_kBtnModNotice;
    public GameObject m_kBtnContribute;
    public GameObject m_kBtnManager;
    public GameObject m_kBtnChat;
    public GameObject m_kQuit;
    public GameObject m_kCloseBase;
    public GameObject m_kCloseManager;

    public GameObject m_kPanelNotice;
    public GameObject m_kPanelContribute;
    public GameObject m_kPanelManager;
    public GameObject m_kPanelBase;

    public UILabel m_kLevel;

    public GameObject m_kBtnModifyIcon;

    /// <summary>
    /// Created on the first base-info refresh that gets past the level lookup, and reused
    /// afterwards.
    /// </summary>
    UIGuildIcon m_kGuildIcon;

    /// <summary>
    /// Snapshots taken at construction; Update refreshes a part only when PlayerData's counter for
    /// that data has moved since the last check.
    /// </summary>
    int m_nSGuildInfoFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildInfo);
    int m_nSGuildNoticeFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildNotice);
    int m_nSGuildNewsFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildNews);
    int m_nSMemberInfoFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMemberInfo);
    int m_nSQuitFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildQuit);
    int m_nApplyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildApplyList);

    /// <summary>
    /// X positions for the quit button; index 0 is used when the player is a plain member.
    /// </summary>
    float[] fBtnPosX = new float[] {-70,50};

	// Use this for initialization
	void Awake () {
        this.gameObject.transform.localPosition = new Vector3(0, 0, 0);
        // These stay hidden while member info is still unknown; SetUIByPower shows whichever ones
        // the title allows.
        m_kBtnModNotice.SetActive(false);
        m_kBtnManager.SetActive(false);
        m_kQuit.SetActive(false);
        m_kBtnModifyIcon.SetActive(false);

        if(SYSServerSystem.Instance().BeConnectLan)
        {
            m_kDebugInfo.gameObject.SetActive(true);
        }
        else
        {
            m_kDebugInfo.gameObject.SetActive(false); 
        }
        
	}

    void Start()
    {
        // These only send requests; the replies change dirty counters that Update reacts to.
        Singleton<SYSGuild>.Instance().OnReqGuildBaseInfo();
        Singleton<SYSGuild>.Instance().OnReqGuildNews();
        Singleton<SYSGuild>.Instance().OnReqMemberInfo();
        Singleton<SYSGuild>.Instance().OnReqApplyList();

        UIEventListener.Get(m_kCloseBase).onClick += OnClose;
        // Both close buttons share OnClose, which tells them apart by the sender; OnOpenUI does
        // the same for the open buttons.
        UIEventListener.Get(m_kCloseManager).onClick += OnClose;
        UIEventListener.Get(m_kGuildList).onClick += OnOpenUI;
        UIEventListener.Get(m_kBtnModNotice).onClick += OnOpenUI;
        UIEventListener.Get(m_kBtnContribute).onClick += OnOpenUI;
        UIEventListener.Get(m_kBtnChat).onClick += OnOpenUI;
        UIEventListener.Get(m_kBtnManager).onClick += OnOpenUI;
        UIEventListener.Get(m_kNoticeConfirm).onClick += OnFinishNotice;
        UIEventListener.Get(m_kNoticeCancel).onClick += OnFinishNotice;
        UIEventListener.Get(m_kQuit).onClick += OnQuitGuild;
        UIEventListener.Get(m_kHelp).onClick += OnHelp;
        
        UIEventListener.Get(m_kBtnModifyIcon).onClick += OnModifyIcon;
        
        
    }

    void Update()
    {
        int nNewDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildInfo);
        if (nNewDirty != m_nSGuildInfoFlag )
        {
            RefreshBaseInfo();
            m_nSGuildInfoFlag = nNewDirty;
        }

        int nNew2Dirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildApplyList);
        if (nNew2Dirty != m_nApplyFlag)
        {
            // Apply-list changes rebuild all base info too, because RefreshBaseInfo also sets the
            // prompt on the manager button.
            RefreshBaseInfo();
            m_nApplyFlag = nNew2Dirty;
        }

        int nNoticeDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildNotice);
        if (nNoticeDirty != m_nSGuildNoticeFlag)
        {
            RefreshNotic();
            m_nSGuildNoticeFlag = nNoticeDirty;
        }

        int nNewsDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildNews);
        if (nNewsDirty != m_nSGuildNewsFlag)
        {
            RefreshNews();
            m_nSGuildNewsFlag = nNewsDirty;
        }

        int nMemberinfoNew = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMemberInfo);
        if (nMemberinfoNew != m_nSMemberInfoFlag)
        {
            // Member info decides which buttons the player's title allows.
            SetUIByPower();
            m_nSMemberInfoFlag = nMemberinfoNew;
        }

        int nQuitNew = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildQuit);
        if (nQuitNew != m_nSQuitFlag)
        {
            // The quit counter is only recorded; no refresh follows it.
            m_nSQuitFlag = nQuitNew;
        }
    }

    void RefreshBaseInfo()
    {
        sanguoprotocol.SCGuildBaseInfo info = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
        // No guild info, or an id of 0 or less, closes the whole screen.
        if (info == null || info.guild_info == null || info.guild_info.id <= 0)
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_Info);
            return;
        }

		//工会管理里的
		m_kPanelManager.GetComponent<UIGuildManager>().m_kCurLabDesc = info.guild_info.desc;

        m_kName.text = ConstString.UI_Guild_Name + ": " + info.guild_info.name;
        m_kLevel.text = ConstString.UI_Guild_Level + ": " + info.guild_info.level;
        m_kRank.text = ConstString.UI_Guild_Rank + ": " + info.guild_info.ranking;
        m_kLeader.text = ConstString.UI_Guild_Leader + ": " + info.guild_info.master_name;
        CSVGuildLevel.Item item = CSVGuildLevel.Instance().GetItem((int)info.guild_info.level);
        // Without a CSVGuildLevel row for this level, the rest of the refresh is skipped: member
        // count, notice, prompt and icon.
        if (item == null) return;
        m_kMember.text = ConstString.UI_Guild_Member + ": " + info.guild_info.mem_count + "/"+item.nMemCount;
        m_kZhanli.text = ConstString.UI_Guild_Zhanli + ": " + info.guild_info.total_fighting;
        m_kLabTicket.text = "[fedc6f]" + ConstString.UI_GuildInfo_Ticekt + ": [-]" + info.guild_info.money;

        // An empty notice falls back to the default text.
        if (string.IsNullOrEmpty(info.guild_info.notice))
        {
            m_kNotice.text = ConstString.UI_Guild_DefaultNotice01;
        }
        else
        {
            m_kNotice.text = info.guild_info.notice;
        }

        sanguoprotocol.SCReqGuildApplicants applyInfo = Singleton<SYSGuild>.Instance().OnGetApplyList();
        // Pending applicants put a prompt on the manager button; no applicants removes it.
        if (applyInfo == null || applyInfo.applicants == null || applyInfo.applicants.Count == 0)
        {
            UIPromptManager.BindPromptForButton(m_kBtnManager, false);
        }
        else if (applyInfo != null || applyInfo.applicants != null || applyInfo.applicants.Count > 0)
        {
            UIPromptManager.BindPromptForButton(m_kBtnManager, true);
            // After the prompt is bound, the button's third child is scaled to 0.8.
            Transform cornerMark = m_kBtnManager.transform.GetChild(2);
            if (cornerMark != null)
            {
                cornerMark.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            }
        }

        m_kDebugInfo.text = "Debug: GuildId = "+info.guild_info.id; 

        // The icon comes from SYSGuild, is parented under the base panel at half size and a fixed
        // position, and is kept for later refreshes.
        if (m_kGuildIcon == null)
        {
            GameObject kGuildIcon = Singleton<SYSGuild>.Instance().GetGuildIcon();
            kGuildIcon.transform.parent = m_kPanelBase.transform;
            kGuildIcon.transform.localPosition = new Vector3(-325f, 118f, -3f);
            kGuildIcon.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            m_kGuildIcon = kGuildIcon.GetComponent<UIGuildIcon>();
        }

        // labels[0] is passed as the icon type and labels[1] as the border type; with fewer than
        // two labels the icon keeps its previous look.
        if (info != null&&info.guild_info != null && info.guild_info.labels != null && info.guild_info.labels.Count>=2)
        {
            m_kGuildIcon.SetData(info.guild_info.labels[0], info.guild_info.labels[1]);
        }
    }

    void RefreshNotic()
    {
        // Notice and news updates arrive as ready-made strings from SYSGuild, so only the label
        // text changes.
        m_kNotice.text = Singleton<SYSGuild>.Instance().OnGetNewNtoice();
    }

    void RefreshNews()
    {
        m_kNews.text = Singleton<SYSGuild>.Instance().OnGetNewNews();
    }

    void OnClose(GameObject kGo)
    {
        // The base close button shuts the whole screen; the manager close button only hides the
        // manager panel.
        if (kGo == m_kCloseBase)
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_Info);
        }
        else if (kGo == m_kCloseManager)
        {
            m_kPanelManager.SetActive(false);
        }
    }

    void OnOpenUI(GameObject kGo)
    {

        if (kGo == m_kGuildList)
        {
            GameObject ui = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Guild_List, 0, 0);
            ui.GetComponent<UIGuildList>().SetType(false);
        }
        else if (kGo == m_kBtnModNotice)
        {
            // The editor starts from the notice currently shown.
            m_kNoticeText.text = m_kNotice.text;
            m_kPanelNotice.SetActive(true);
        }
        else if (kGo == m_kBtnContribute)
        {
            m_kPanelContribute.SetActive(true);
        }
        else if (kGo == m_kBtnChat)
        {
            GameObject kUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CHAT, false, 0, 0);
            // Chat is pushed 1.5 units forward on z so it draws above this screen, and it opens on
            // the group channel.
            kUI.transform.localPosition += new Vector3(0, 0, -1.5f);
            UIChat kUIChat = kUI.GetComponent<UIChat>();
            if (kUIChat != null)
            {
                kUIChat.SetDefaultChannel(EChatMsgType.CMT_Group, null);
            }

        }
        else if (kGo == m_kBtnManager)
        {
            m_kPanelManager.SetActive(true);
        }

    }

    void OnFinishNotice(GameObject kGo)
    {
        if (kGo == m_kNoticeConfirm)
        {
            string strErr;
            // Notice text is checked with a second argument of 0; an empty result means the text
            // is accepted, sent, and the editor closes.
            strErr = Singleton<SYSGuild>.Instance().OnCheckContent(m_kNoticeText.text, 0);
			if (strErr != string.Empty) 
            {
				SYSInfoSystem.Instance().AddUIMessageNotice (strErr);
				return;
			}
			Singleton<SYSGuild>.Instance().OnReqModifiedNotice(m_kNoticeText.text);
			m_kPanelNotice.SetActive(false);
		}
		else if (kGo == m_kNoticeCancel)
        {
            m_kPanelNotice.SetActive(false);
        }
    }

    void OnQuitGuild(GameObject kGo)
    {
        sanguoprotocol.SCGuildMemberInfo memberInfo = Singleton<SYSGuild>.Instance().GetMemberInfo();
        if (memberInfo == null || memberInfo.member_self == null) return;
        // The leader cannot quit; other titles get a confirm box placed one unit forward on z.
        if (memberInfo.member_self.title == (uint)EGuildMemberTitle.EGM_Leader)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_LeardLimit);
            return;
        }

        GameObject kMsgBox = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Guild_QuitConfirm);
        kMsgBox.transform.localPosition += new Vector3(0.0f, 0.0f, -1.0f);
        kMsgBox.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnQuitGuildConfirm;
        kMsgBox.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    void OnQuitGuildConfirm()
    {
        // This only sends the request; the screen itself is not closed here.
        Singleton<SYSGuild>.Instance().OnReqQuitGuild();
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnHelp(GameObject kGo)
    {
        GameObject kUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 42, 0);
        // Help is offset by this screen's position plus one unit forward on z.
        kUI.transform.localPosition += transform.localPosition + new Vector3(0, 0, -1);

        ELevel eCurLevel = Game.Instance().GetCurScene() ;
    }

    void SetUIByPower()
    {
        sanguoprotocol.SCGuildMemberInfo memberInfo = Singleton<SYSGuild>.Instance().GetMemberInfo();
        if (memberInfo == null || memberInfo.member_self == null) return;
        // Leader and manager get the same buttons; a member gets only quit, moved to fBtnPosX[0];
        // any other title leaves the buttons as they were.
        switch (memberInfo.member_self.title)
        {
            case (uint)EGuildMemberTitle.EGM_Member: //成员
            {
                m_kBtnModNotice.SetActive(false);
                m_kBtnManager.SetActive(false);
                m_kQuit.SetActive(true);
				m_kBtnModifyIcon.SetActive(false);
                m_kQuit.transform.localPosition = new Vector3(fBtnPosX[0], m_kQuit.transform.localPosition.y,
                                                                m_kQuit.transform.localPosition.z);
                break;
            }
            case (uint)EGuildMemberTitle.EGM_Leader: //领导
            {
                m_kBtnModNotice.SetActive(true);
                m_kBtnManager.SetActive(true);
                m_kQuit.SetActive(true);
                m_kBtnModifyIcon.SetActive(true);
                break;
            }
            case (uint)EGuildMemberTitle.EGM_Manager: //管理员
            {
                m_kBtnModNotice.SetActive(true);
                m_kBtnManager.SetActive(true);
                m_kQuit.SetActive(true);
                m_kBtnModifyIcon.SetActive(true);
                break;
            }
        }
    }

    void OnModifyIcon(GameObject kGo)
    {
        GameObject kUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_SetGuildIcon, 0, 0);
        if (kUI == null) return;
        // The icon editor is placed at this screen's position, one unit nearer on z; if ShowUI
        // returns null, nothing happens.
        kUI.transform.localPosition = this.gameObject.transform.localPosition + new Vector3(0, 0, -1);
    }
}
