/*
 * Shows the player's guild team-battle room: a member count, the room title, one row per member,
 * and the buttons that suit whether the local player leads the room. Update polls three PlayerData
 * dirty flags and reacts when one changes. New room info is pushed through SetData, a leave event
 * posts a notice and closes the panel, and a friend-list event opens the invite list. SetData
 * stores the leader id and the local player's role before it fills the rows, because each
 * UITeamBattleTeamInfoItem reads them back through GetMasterID and GetMasterState. Button handlers
 * either open confirm dialogs, whose confirm callbacks send requests through
 * SYSGuildTeamBattleSystem, or open other UIs.
 */
using UnityEngine;
using sanguoprotocol;
using System;
using System.Collections.Generic;

public class UITeamBattleTeamInfo : MonoBehaviour
{
	/// <summary>
	/// Dirty-flag snapshots are taken when the component is created, so Update reacts only to
	/// changes that happen afterwards; each snapshot is refreshed once its change has been handled.
	/// </summary>
	private int m_nTeamInfoFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_TeamInfo);

    private int m_nLeaveFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_LeaveTeam);
	
	private int m_nFriendFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattleInviteFriend);

    public UITeamBattle m_kBasePanel;

    public UILabel m_kLabTitle;

    public GameObject m_kBtnHelp;

    public GameObject m_kBtnReturn;

    public GameObject m_kBtnChat;

    public UILabel m_kLabTeamCount;

    public GameObject m_kBtnJoin;

    public GameObject m_kBtnInvite;

    public GameObject m_kBtnQuit;

    public UIGrid m_kGrid;

    public UITeamBattleTeamInfoItem m_kItem;

    private List<UITeamBattleTeamInfoItem> m_kItemList = new List<UITeamBattleTeamInfoItem>();

    /// <summary>
    /// Leader id and local role from the latest SetData; the rows read both to choose which buttons
    /// to show.
    /// </summary>
    private uint m_nTeamLeaderId;

    private EMemberState eState;

    /// <summary>
    /// Id of the player whose details were last requested through OnReqDetail.
    /// </summary>
    private uint m_nPlayerId;
	
	void Update()
	{	
		int nTeamInfoFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_TeamInfo);
		// A changed counter means new room info. If the system returns null, the rows stay as they
		// are, but the snapshot is still advanced.
		if(nTeamInfoFlag != m_nTeamInfoFlag)
		{
			SCNotifyGlobalRoomInfo teamInfo = Singleton<SYSGuildTeamBattleSystem>.Instance().GetTeamInfo();
			
			if(teamInfo != null)
			{
				SetData(teamInfo);
			}
			
			m_nTeamInfoFlag = nTeamInfoFlag;
		}

        int nLeaveFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_LeaveTeam);
        if (nLeaveFlag != m_nLeaveFlag)
        {
            // The snapshot is stored first, so each leave event produces one notice and one close.
            m_nLeaveFlag = nLeaveFlag;

            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TeamBattle_Notice04);

            OnReturn(null);
        }
		

        int nFriendFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattleInviteFriend);
        if (nFriendFlag != m_nFriendFlag)
        {
            m_nFriendFlag = nFriendFlag;
			
            ShowFriendList();
        }
	}
	
	void OnShowRemoteInfo(int nId)
    {
        // The message is ignored while the character info UI is already open and for id 0;
        // otherwise that UI opens over the base panel for the given player.
        if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_CHAR_INFO, true)) return;

        if (nId == 0) return;

        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CHAR_INFO, false, m_kBasePanel.gameObject, nId);
    }
	
	void Start()
	{
		UIEventListener.Get(m_kBtnReturn).onClick += OnReturn;
		
		UIEventListener.Get(m_kBtnQuit).onClick += OnLeaveTeam;
		UIEventListener.Get(m_kBtnInvite).onClick += OnInvite;
        UIEventListener.Get(m_kBtnJoin).onClick += OnTeamApply;
        UIEventListener.Get(m_kBtnChat).onClick += OnChat;
		
		UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;

        MessageHelper.AddListener<int>(MessageName.MN_Rec_RemotePlayerInfo, OnShowRemoteInfo);
	}

    void OnDestroy()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_Rec_RemotePlayerInfo, OnShowRemoteInfo);
    }
	
	public void SetData(SCNotifyGlobalRoomInfo data)
	{
		if (data == null) return;
		
		// The server's list decides how many rows are used, and the maximum comes from
		// CSVGlobalWar item 1. Without that item, nothing on the panel is updated.
		int nCurCount = data.player_list.member_list.Count;
		
        CSVGlobalWar.Item kGlobal = CSVGlobalWar.Instance().GetItem(1);
        if (kGlobal == null) return;
		
        int nMaxCount = kGlobal.nPlayerCountPerRoom;
		
		m_kLabTeamCount.text = string.Format(ConstString.UI_TeamBattle_MemberCount, nCurCount, nMaxCount);

        // Rows are pooled. Clones of the hidden template m_kItem are added only when there are
        // more members than rows, and surplus rows are never destroyed, only hidden below.
        // Example: 2 rows and 4 members adds 2 clones.
        if (m_kItemList.Count < nCurCount)
        {
            m_kItem.gameObject.SetActive(false);
			
            int nAddNum = nCurCount - m_kItemList.Count;
			
            for (int i = 0; i < nAddNum; ++i)
            {
                GameObject kItem = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
				
                var comp = kItem.GetComponent<UITeamBattleTeamInfoItem>();
				
                if (comp == null) return;
				
                m_kItemList.Add(comp);
            }
        }
		
        m_kLabTitle.text = string.Format(ConstString.UI_TeamBattle_Notice12, data.room_id);
		
        m_nTeamLeaderId = data.master_id;
		
        uint nId = PlayerData.Instance().GetPlayerID();
        // This must be set before the rows are filled, since each row's SetData reads it.
        eState = (nId == m_nTeamLeaderId) ? EMemberState.EMS_Master : EMemberState.EMS_Normal;//判断自己队长状态

        // Normal members see only Quit; the leader also gets Join and Invite.
        if (eState == EMemberState.EMS_Normal)
        {
            m_kBtnJoin.gameObject.SetActive(false);
            m_kBtnInvite.gameObject.SetActive(false);
            m_kBtnQuit.gameObject.SetActive(true);
        }
        else
        {
            m_kBtnJoin.gameObject.SetActive(true);
            m_kBtnInvite.gameObject.SetActive(true);
            m_kBtnQuit.gameObject.SetActive(true);
        }
		
        // All rows are hidden first, and each filled row reactivates itself in its SetData. This
        // keeps rows left over from a larger previous room from staying visible.
        HideAllItem();

        // Sorts the server's list in place, so the sorted order also remains in data.
        SortList(data.player_list.member_list);

        for (int i = 0; i < data.player_list.member_list.Count; ++i)
        {
            // Stops at the pool size so the index never runs past the row list.
            if (i >= m_kItemList.Count) break;

            m_kItemList[i].SetData(data.player_list.member_list[i]);
        }

        // Asks the UIGrid to lay out the rows again now that their visibility has changed.
        m_kGrid.repositionNow = true;
		
		gameObject.SetActive(true);
	}

    //按职位、战力排序
    private void SortList(List<GlobalWarRoomMemberInfo> kList)
    {
        kList.Sort(CompareZhanliFunc);
    }

    /// <summary>
    /// Orders members by a combined key, largest first: title times 10,000,000 plus fighting.
    /// Example: title 2 with fighting 500 gives 20,000,500, and title 1 with fighting 900,000 gives
    /// 10,900,000, so the first member sorts ahead. The result is f2 minus f1, which is positive
    /// when m2 is larger. Null entries are handled before the key is built.
    /// </summary>
    int CompareZhanliFunc(GlobalWarRoomMemberInfo m1, GlobalWarRoomMemberInfo m2)
    {
        if (m1 == null && m2 != null) return 0;
		
        if (m1 == null) return -1;
		
        if (m2 == null) return 1;
		
        float fZhanli1 = m1.title * 10000000 + m1.fighting;
		
        float fZhanli2 = m2.title * 10000000 + m2.fighting;
        
        return (int)(fZhanli2 - fZhanli1);
    }
	
	
	void HideAllItem()
	{
        for (int i = 0; i < m_kItemList.Count; ++i)
        {
            m_kItemList[i].gameObject.SetActive(false);
        }
	}
	
    /// <summary>
    /// Remembers the id, asks SYSRemotePlayerSystem for that player's details, and registers a
    /// screen wait tied to the SC_REMOTEPLAYER_DETAILEDINFO reply. Rows call this for players other
    /// than the local one.
    /// </summary>
    public void OnReqDetail(uint nId)
    {
        m_nPlayerId = nId;

        //设置别人的数据
        Singleton<SYSRemotePlayerSystem>.Instance().ReqRemotePlayerDetailedInfo(nId);

        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_REMOTEPLAYER_DETAILEDINFO, 0.1f, 3.0f);
    }

    public uint GetMasterID()
    {
        return m_nTeamLeaderId;
    }

    public EMemberState GetMasterState()
    {
        return eState;
    }

    /// <summary>
    /// Closes the team-battle UI through UIManager and then the owning UITeamBattle panel. Update
    /// also calls this when a leave event arrives.
    /// </summary>
    void OnReturn(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseTeamBattleUI();
		
		m_kBasePanel.OnClose(null);
    }
	
	/// <summary>
	/// Opens a confirm dialog. Only confirming sends the leave request; cancelling just closes the
	/// dialog.
	/// </summary>
	void OnLeaveTeam(GameObject kGo)
	{
        GameObject kObj = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_TeamBattle_Notice03);

        kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnLeaveTeamConfirm;

        kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
	}
	
	void OnLeaveTeamConfirm()
	{
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqLeaveTeam();
	}
	
	void OnCloseAskUI()
	{
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}
	
	void OnInvite(GameObject kGo)
	{
		// This only requests the list. The list is shown later by ShowFriendList, once Update sees
		// DTI_GuildTeamBattleInviteFriend change.
		Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqFriendList();
	}
	
	void ShowFriendList()
	{
		SCGlobalWarCanInvitedFriendList cur = Singleton<SYSGuildTeamBattleSystem>.Instance().GetFriendList();
		
		// A missing result, a null list or an empty list posts the no-online-friend notice instead
		// of opening the UI.
		if(cur == null || cur.friend_list == null || cur.friend_list.Count < 1)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.NoOnlineFriend);
			
			return;
		}
		
        GameObject kFriendList = Singleton<UIManager>.Instance().ShowFriendList();
		
        if (kFriendList == null) return;
		
        // Parents the list under this panel, then sets its local scale back to 1 so it takes this
        // panel's scale.
        kFriendList.transform.parent = gameObject.transform;
		
        kFriendList.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
        UIFriendList comp = kFriendList.GetComponent<UIFriendList>();
		
        if (comp == null) return;
		
        comp.SetData(cur.friend_list);
	}
	
	/// <summary>
	/// Passes the chosen ids straight into the invite request.
	/// </summary>
	public void InviteFriend(List<int> list)
	{
		Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqInviteMember(list);
	}
	
	void OnTeamApply(GameObject kGo)
	{
        GameObject kObj = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_TeamBattle_Notice02);

        kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnApplyConfirm;

        kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
	}
	
	void OnApplyConfirm()
	{
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqApply();
	}
	
	void OnChat(GameObject kGo)
	{
        GameObject kChat = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CHAT);
		
		// Shifts the chat UI by -5 on local z, as OnHelp does for the help UI, then makes the team
		// channel the default.
		kChat.transform.localPosition += new Vector3(0,0, -5);
		
        UIChat uiChat = kChat.GetComponent<UIChat>();
		
        if (uiChat != null)
        {
            uiChat.SetDefaultChannel(EChatMsgType.CMT_Team, null);
        }
	}
	
	void OnHelp(GameObject kGo)
	{
        // Opens the help UI with argument 58 and shifts it by -5 on z; returns quietly if
        // UIManager gives no object.
        GameObject obj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 58);

        if (obj == null) return;

        obj.transform.localPosition += new Vector3(0, 0, -5);
	}
}
