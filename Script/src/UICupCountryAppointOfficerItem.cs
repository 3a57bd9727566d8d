/*
 * Shows one candidate row of the office appointment list. RefreshData casts the row data to
 * SCTopItem and fills the avatar, name, server name and the two stat labels. The button opens a
 * confirm box whose office title comes from the type stored in param2. Confirming sends the
 * appointment for that row's player and hides m_kPanelAppoint; cancelling only closes the box.
 */
using UnityEngine;

public class UICupCountryAppointOfficerItem : UIDragBaseItem
{

    public UITexture m_kTexHead;
    UIPlayerAvatarIcon m_kHeadIcon;
    public UILabel m_kLabName;
    public UILabel m_kLabServerID;
    public UILabel m_kLabZhanLi;
    public UILabel m_kLabZhanGong;

    public GameObject m_kBtn;
    public GameObject m_kPanelAppoint;

    /// <summary>
    /// Set only in RefreshData; OnBtn and OnAppointOfficer use whichever entry was last assigned to
    /// this row.
    /// </summary>
    sanguoprotocol.SCTopItem m_kData;

	// Use this for initialization
	void Start () {

        UIEventListener.Get(m_kBtn).onClick += OnBtn;
	}

    /// <summary>
    /// 点击按钮
    /// </summary>
    void OnBtn(GameObject kGo)
    {
        string strOfficer = string.Empty;
        // If param2 holds neither office type, strOfficer stays empty and the confirm text is
        // formatted with an empty title.
        if (m_kData.param2 == (int)CSDefine.EFaction.EFaction_Association)
        {
            strOfficer = CSVCupCountryOffice.Instance().GetItem((int)CSDefine.EFaction.EFaction_Association).strOfficeTitle;      
        }
        else if (m_kData.param2 == (int)CSDefine.EFaction.EFaction_General)
        {
            strOfficer = CSVCupCountryOffice.Instance().GetItem((int)CSDefine.EFaction.EFaction_General).strOfficeTitle; 
        }
        GameObject kObject = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CupCountry_Notice93, strOfficer));
        // Handlers are attached on every click to the box that ShowConfirmAskUI returns for that
        // click.
        kObject.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnAppointOfficer;
        kObject.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    /// <summary>
    /// 任命官职
    /// </summary>
    void OnAppointOfficer()
    {
        // param2 is the office type written by UICupCountryAppointOfficer when it built the list.
        SYSCupCountrySystem.Instance().SendAppointOfficer(m_kData.param2, m_kData.playerID);
        m_kPanelAppoint.SetActive(false);
    }

    /// <summary>
    /// 关闭询问
    /// </summary>
    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 刷新数据
    /// </summary>
    protected override void RefreshData()
    {
        // The cast relies on the list supplying SCTopItem objects, as UICupCountryAppointOfficer
        // does.
        m_kData = Data as sanguoprotocol.SCTopItem;

        ShowPlayerAvatarIcon();

        m_kLabName.text = m_kData.playername;
        m_kLabServerID.text = Singleton<SYSCupCountrySystem>.Instance().GetServerName(m_kData.serverID);
        m_kLabZhanLi.text = string.Format(ConstString.UI_CupCountry_Notice78, m_kData.param1);
        m_kLabZhanGong.text = string.Format(ConstString.UI_CupCountry_Notice94, m_kData.score);
    }

    void ShowPlayerAvatarIcon()
    {
        // The icon is created once, under the head texture's parent, and reused by later refreshes
        // of this row.
        if (null == m_kHeadIcon)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kTexHead.gameObject.transform.parent.gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(0, 0, -1.0f);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);

            m_kHeadIcon.gameObject.SetActive(true);
        }

        sanguoprotocol.SelfAvatar kAvatarInfo = new sanguoprotocol.SelfAvatar();
        // When avatarInfo fails ValidSelfAvatar, a default avatar is built from avatarID instead.
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(m_kData.avatarInfo))
        {
            kAvatarInfo = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(m_kData.avatarID, 1);      
        }
        else
        {
            kAvatarInfo = m_kData.avatarInfo;
        }

        // 设置数据
        m_kHeadIcon.SetData(kAvatarInfo);
    }
}
