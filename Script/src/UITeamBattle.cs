/*
 * Root panel of the guild team battle screen, switching among a base panel, a room list panel and
 * a team info panel. Buttons only send requests through SYSGuildTeamBattleSystem; the answers are
 * picked up in Update by comparing PlayerData dirty flags for the invite list, the room list and
 * the team info against the last seen values. Start hides every panel, wires the buttons and asks
 * for war info, and the panel shown afterwards is chosen by the team info state that comes back.
 */
using UnityEngine;
using sanguoprotocol;

public class UITeamBattle : MonoBehaviour
{
    public GameObject m_kPanelBase;

    public UITeamBattleList m_kPanelList;

    public UITeamBattleTeamInfo m_kPanelInfo;

    public GameObject m_kBtnApply;

    public GameObject m_kBtnJoin;

    public GameObject m_kBtnCreate;

    public GameObject m_kBtnClose;

    public GameObject m_kBtnHelp;
    public GameObject m_kBtnList;

    public UIPrompt m_kPrompt;

    public GameObject m_kBg;

    /// <summary>
    /// These three flags are read when the component is constructed, so Update reacts only to data
    /// that changes after that point.
    /// </summary>
    int m_nInviteListFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_MyInviteList);
    int m_nTeamInfoFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_TeamInfo);
    int m_nTeamListFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_List);

    // Use this for initialization
    void Start()
    {        
        HideAllPanel();

        UIEventListener.Get(m_kBtnApply).onClick += OnApply;
        UIEventListener.Get(m_kBtnJoin).onClick += OnShowTeamList;
        UIEventListener.Get(m_kBtnCreate).onClick += OnCreate;
        UIEventListener.Get(m_kBtnList).onClick += OnShowInviteList;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;

        // Nothing is shown until this request's answer changes the team info flag and Update picks
        // a panel.
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqTeamBattleWarInfo();
    }

    // Update is called once per frame
    void Update()
    {        
        int nInviteFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_MyInviteList);
        // A changed invite flag only toggles the invite button and its prompt; the list itself is
        // opened on demand by OnShowInviteList.
        if (nInviteFlag != m_nInviteListFlag)
        {
            SCGlobalGetAllInviteList sClist = Singleton<SYSGuildTeamBattleSystem>.Instance().GetMyInviteList();
            // The button and prompt appear only when the nested room list exists and holds at
            // least one room.
            if (sClist != null && sClist.room_list!=null && sClist.room_list.room_list != null && sClist.room_list.room_list.Count > 0)
            {
                m_kBtnList.SetActive(true);
                m_kPrompt.SetData(true);
            }
            else
            {
                m_kBtnList.SetActive(false);
                m_kPrompt.SetData(false);
            }
            m_nInviteListFlag = nInviteFlag;
        }
        
        int nTeamListFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_List);
        if (m_nTeamListFlag != nTeamListFlag)
        {
            // The flag is stored before the null check, so a null list is skipped once and not
            // retried; the return also skips the team info check below for this frame.
            m_nTeamListFlag = nTeamListFlag;
            SCGlobalGetAllPreparingRooms sCList = Singleton<SYSGuildTeamBattleSystem>.Instance().GetTeamList();
            if (sCList == null)
            {
                return;
            }            
            // Showing the room list hides the base and info panels first, since the list panel
            // activates itself inside SetData.
            HideAllPanel();            
            m_kPanelList.SetData(sCList);
        }

        int nTeamFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_TeamInfo);
        if (nTeamFlag != m_nTeamInfoFlag)
        {
            m_nTeamInfoFlag = nTeamFlag;
            SCNotifyGlobalRoomInfo result = Singleton<SYSGuildTeamBattleSystem>.Instance().GetTeamInfo();
            if (result == null)
            {
                return;
            }
            // States 0 to 3 are handled below; any other value changes nothing.
            int nState = Singleton<SYSGuildTeamBattleSystem>.Instance().GetTeamInfoState();
            switch (nState)
            {
                case 0:
                    {                        
                        m_kPanelBase.gameObject.SetActive(true);
                        m_kBg.gameObject.SetActive(true);
                        // State 0 shows the base panel and requests the invite list, whose answer
                        // arrives through the invite flag check above.
                        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqMyInviteList();
                    }
                    break;
                case 1:
                    {
                        HideAllPanel();
                        m_kPanelInfo.SetData(result);
                        m_kBg.gameObject.SetActive(true);
                    }
                    break;
                case 2:
                    {
                        HideAllPanel();
                        // State 2 hands over to the waiting-time UI with the room's match start
                        // time, then closes and destroys this screen; if that UI or its component
                        // is missing, the method returns and this screen stays with every panel
                        // hidden.
                        GameObject kWaitingTimeGo = Singleton<UIManager>.Instance().ShowWaitingTime();
                        if (kWaitingTimeGo == null)
                        {
                            return;
                        }
                        UITeamBattleWaitTime kWatingTime = kWaitingTimeGo.GetComponent<UITeamBattleWaitTime>();
                        if (kWatingTime == null)
                        {
                            return;
                        }
                        kWatingTime.SetData(result.start_match_time, 0);
                        kWatingTime.gameObject.SetActive(true);
                        OnClose(null);
                    }
                    break;
                case 3:
                    {
                        GameEvent cGameEvent = new GameEvent();
                        // State 3 sends a global war info request carrying an empty event.
                        Game.Instance().GetNetMsgSender().Send(cGameEvent, ProtocolType.CS_REQ_GLOBAL_WAR_INFO);
                    }
                    break;
            }
        }
    }

    void OnApply(GameObject kGo)
    {
        // Applying goes through a confirmation box; the request is sent only from its confirm
        // handler, and cancelling closes the box.
        GameObject kWaitUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_TeamBattle_Notice02);
        kWaitUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnApplyConfirm;
        kWaitUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    void OnApplyConfirm()
    {
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqApply();
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnShowTeamList(GameObject kGo)
    {
        // The list is not shown here; it opens when the room list flag changes in Update.
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqTeamList();
    }

    void OnCreate(GameObject kGo)
    {
        GameObject kWaitUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_TeamBattle_Notice01);        
        // Moves the confirmation box one unit along z from where it was placed.
        kWaitUI.transform.localPosition += new Vector3(0, 0, -1);
        kWaitUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnCreateTeamConfirm;
        kWaitUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;        
    }

    void OnCreateTeamConfirm()
    {
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqCreateTeam();
    }

    void OnShowInviteList(GameObject kGo)
    {
        SCGlobalGetAllInviteList sClist = Singleton<SYSGuildTeamBattleSystem>.Instance().GetMyInviteList();
        // Only missing data is rejected here; an empty room list still reaches the list panel,
        // which draws its empty view.
        if (sClist == null || sClist.room_list == null || sClist.room_list.room_list == null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TeamBattle_Notice17);
            return;
        }
        m_kPanelList.SetData(sClist);
    }

    /// <summary>
    /// Public so the waiting-time branch in Update can call it with a null sender; the UI manager
    /// is told first, then this GameObject is destroyed.
    /// </summary>
    public void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseTeamBattleUI();
        Destroy(this.gameObject);
    }
    
    void OnHelp(GameObject kGo)
    {
        GameObject uiHelpGo = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 56);
        if (uiHelpGo == null)
        {
            return;
        }
        // Moves the help UI five units along z from where it was placed.
        uiHelpGo.transform.localPosition += new Vector3(0, 0, -5);
    }

    /// <summary>
    /// Hides all three panels but not the background.
    /// </summary>
    void HideAllPanel()
    {
        m_kPanelBase.gameObject.SetActive(false);
        m_kPanelList.gameObject.SetActive(false);
        m_kPanelInfo.gameObject.SetActive(false);        
    }

    /// <summary>
    /// Called by the list panel's close button to return to the base panel.
    /// </summary>
    public void OnShowBasePanel()
    {
        HideAllPanel();
        m_kPanelBase.gameObject.SetActive(true);
    }
}
