/*
 * Shows the guild member list and the actions the current player may take on a picked member.
 * Start asks SYSGuild for the member list, and Update polls PlayerData dirty flags each frame: a
 * member-list change rebuilds the rows, a visit result shows a short-lived banner, and a
 * member-change result refills the rows. Rows (UIGuildMemberItem) report the picked member's id
 * and name back through SetPlayerID and SetPlayerName. The five action buttons read that
 * selection, ask for confirmation and send the matching SYSGuild request. Every refill clears the
 * selection, so a member must be picked again after any update.
 */
using UnityEngine;
using sanguoprotocol;

public class UIGuildMember : MonoBehaviour 
{
	/// <summary>
	/// Number of hidden rows InitUI adds to the grid up front; RefreshUI adds more when the member
	/// list is longer.
	/// </summary>
	private const int DefaultMemberCount = 1;
	public GameObject m_kGrid;
    public GameObject m_kItem;
	public GameObject[] m_kBtn;			//method:0.Visit,1.Exile,2.Promote,3.Demotion,4.Abdicate
	public GameObject m_kClose;
    public GameObject m_kPanelVisit;
    public UILabel m_kLabVisitDesc;
    public GameObject m_kHelp;
	public GameObject m_kBtnAddFriend;		
	
    /// <summary>
    /// Id of the picked member; 0 means nothing is picked, which OnClickBtn and OnAddFriend both
    /// reject with a notice.
    /// </summary>
    private int m_nPlayerId;
	private string strPlayerName = string.Empty;
	/// <summary>
	/// Title change chosen by the last promote, demote or abdicate click; the confirm handlers send
	/// whatever value it holds at the moment the player confirms.
	/// </summary>
	private EGuildChangeViceMasterTitleType m_eType;
	/// <summary>
	/// X positions for the visible action buttons, filled left to right, so at most five buttons
	/// may be active at once.
	/// </summary>
	private float[] fPos_X = new float[]{-135f,-5f,125f,255f,385f};
	
    private enum EButtonType
    {
		EBT_Visit,
		EBT_Exile,
		EBT_Promote,
		EBT_Demotion,
		EBT_Abdicate,
	}
	
	/// <summary>
	/// Read when the component is created; Update compares the member, visit and member-change
	/// flags with their current values, so any change after creation triggers a redraw.
	/// </summary>
	private int m_nSGuildMemberFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMember);
	private int m_nSMemberInfoFlag	= PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMemberInfo);
	private int m_nSVisitFlag		= PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildVisit);
	private int m_nSMasterFlag		= PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMemberChange);
	
	/// <summary>
	/// The list is not drawn here; Update draws it once the DTI_GuildMember flag differs from the
	/// value captured at creation.
	/// </summary>
	void Start () 
	{
		//向服务器请求公会成员列表
		SYSGuild.Instance().OnReqGuildMember();

		for (int i = 0; i < m_kBtn.Length; i++)
		{
			UIEventListener.Get(m_kBtn[i]).onClick += OnClickBtn;
		}
		
		UIEventListener.Get(m_kClose).onClick += OnClose;
		UIEventListener.Get(m_kHelp).onClick += OnHelp;	
		
		UIEventListener.Get(m_kBtnAddFriend).onClick += OnAddFriend;
	}
	
	void Update () {
		//刷新UI
		int nFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMember);
		// Returning after a rebuild leaves the visit and member-change checks for the next frame;
		// their stored flags stay unsynced, so those changes are still picked up.
		if(m_nSGuildMemberFlag != nFlag)
		{
			InitUI();
			m_nSGuildMemberFlag = nFlag;
			return;
		}
		
		int nVisitFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildVisit);
		if(m_nSVisitFlag != nVisitFlag)
        {
            ShowVisitTex();
            m_nSVisitFlag = nVisitFlag;
        }
        
		int nMasterFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMemberChange);
		if(m_nSMasterFlag != nMasterFlag)
        {
            RefreshUI();
            m_nSMasterFlag = nMasterFlag;
        }
	}

    private void InitUI()
    {
        for (int i = 0; i < DefaultMemberCount; i++)
        {
            // Each call adds these rows on top of any already in the grid, then hides the template
            // so only filled rows show.
            GameObject go = NGUITools.AddChild(m_kGrid, m_kItem);
            go.SetActive(false);
        }
        m_kItem.SetActive(false);
        RefreshUI();
    }

    private void RefreshUI()
    {
        //根据公会成员状态列表刷新UI
        HideAllItem();

        //检查
        SCReqGuildMemberList kGuildMemberResp = SYSGuild.Instance().GetGuildMember();
        // With no response or no member list, every row stays hidden from HideAllItem and the
        // selection is not reset.
        if (null == kGuildMemberResp || null == kGuildMemberResp.members)
            return;

        if (m_kGrid.transform.childCount < kGuildMemberResp.members.Count)
        {
            // The child count is captured first because AddChild parents each new row at once,
            // which would shrink the loop bound while rows are added. Example: 1 row and 3 members
            // adds 2 rows, then fills rows 0 to 2.
            int nNum = m_kGrid.transform.childCount;
            for (int i = 0; i < (kGuildMemberResp.members.Count - nNum); i++)
            {
                GameObject go = NGUITools.AddChild(m_kGrid, m_kItem);
                go.SetActive(false);
            }

            for (int i = 0; i < m_kGrid.transform.childCount; i++)
            {
                UIGuildMemberItem kItem = m_kGrid.transform.GetChild(i).GetComponent<UIGuildMemberItem>();
                // A row without UIGuildMemberItem stops the refill, which also skips the grid
                // reposition and the selection reset below.
                if (null == kItem)
                    return;

                kItem.SetParam(kGuildMemberResp.members[i]);
                // Only the current player's own entry sets the action buttons; if the player is
                // missing from the list, the buttons keep their previous state.
                if (kGuildMemberResp.members[i].uid == PlayerData.Instance().GetPlayerID())
                    SetUIByPower((int)kGuildMemberResp.members[i].title);
            }
        }
        else
        {
            // Surplus rows keep the hidden state set by HideAllItem. Example: 5 rows and 3 members
            // fills rows 0 to 2 and leaves rows 3 and 4 hidden.
            for (int i = 0; i < kGuildMemberResp.members.Count; i++)
            {
                UIGuildMemberItem kItem = m_kGrid.transform.GetChild(i).GetComponent<UIGuildMemberItem>();
                if (null == kItem)
                    return;

                kItem.SetParam(kGuildMemberResp.members[i]);
                if (kGuildMemberResp.members[i].uid == PlayerData.Instance().GetPlayerID())
                    SetUIByPower((int)kGuildMemberResp.members[i].title);
            }
        }
        // Under the grid the template is filled and shown as a member row, so it is hidden again
        // only when it lies outside the grid.
        if (m_kItem.transform.parent != m_kGrid.transform)
            m_kItem.SetActive(false);
        // UIGrid repositions its children on its next update.
        m_kGrid.GetComponent<UIGrid>().repositionNow = true;
		
		//reset
		m_nPlayerId = 0;
		// Together with the id reset above, this drops the selection, matching the check marks
		// HideAllItem cleared, so the actions need a fresh pick.
		strPlayerName = string.Empty;
    }

    //根据玩家职位 显示操作成员按钮
    private void SetUIByPower(int nType)
	{	        
        // Titles 0, 1 and 2 show one, two and five buttons; any other value leaves the buttons as
        // they were.
        switch (nType)
        {
        case 0:
            m_kBtn[0].SetActive(true);
            m_kBtn[1].SetActive(false);
            m_kBtn[2].SetActive(false);
            m_kBtn[3].SetActive(false);
            m_kBtn[4].SetActive(false);
            break;
        case 1:
            m_kBtn[0].SetActive(true);
            m_kBtn[1].SetActive(true);
            m_kBtn[2].SetActive(false);
            m_kBtn[3].SetActive(false);
            m_kBtn[4].SetActive(false);
            break;
        case 2:
            m_kBtn[0].SetActive(true);
            m_kBtn[1].SetActive(true);
            m_kBtn[2].SetActive(true);
            m_kBtn[3].SetActive(true);
            m_kBtn[4].SetActive(true);
            break;
        }
        //按钮列
		int nCount = 0;
        // Packs the active buttons from the left: for title 1, buttons 0 and 1 land at x -135 and
        // -5.
        for (int i = 0; i < m_kBtn.Length; i++)
        {
            if (m_kBtn[i].activeSelf == true)
            {
                m_kBtn[i].transform.localPosition = new Vector3(fPos_X[nCount], -195f, -1f);
				nCount +=1;
            }
        }
	}
	
	//操作按钮响应
	private void OnClickBtn(GameObject kGo)
	{
		// m_nPlayerId is set only by a row click and is cleared on every refill.
		if (m_nPlayerId ==0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_PickFirst);
			return;
		}
		
		// Each branch rejects the player's own id, then opens a confirm box naming the member and
		// binds its confirm and cancel handlers.
		if (kGo == m_kBtn[0])
		{
			if (m_nPlayerId == PlayerData.Instance().GetPlayerID())
			{
				 SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_DontVisitYourSelf);
				 return;
			}
			
			GameObject  go = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format( ConstString.UI_Guild_MemberNotice01, strPlayerName));
			// Shifted by -1 on z, as the help window is.
			go.gameObject.transform.localPosition  += new Vector3(0,0,-1);
			go.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmVisit;
            go.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
		} 
		else if (kGo == m_kBtn[1])
		{
			if (m_nPlayerId == PlayerData.Instance().GetPlayerID())
			{
				 SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_CannotBeSelf);
				 return;
			}
			
			GameObject  go = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format( ConstString.UI_Guild_MemberNotice02, strPlayerName));
			go.gameObject.transform.localPosition  += new Vector3(0,0,-1);
			go.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmExile;
            go.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
		}
		else if (kGo == m_kBtn[2])
		{
			if (m_nPlayerId == PlayerData.Instance().GetPlayerID())
			{
				 SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_CannotBeSelf);
				 return;
			}
			// Stored before the confirm box opens because OnConfirmPromoteUp reads the field
			// rather than taking a parameter.
			m_eType = EGuildChangeViceMasterTitleType.CHANGE_UP_TO_VICE_MASTER;
			GameObject  go = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format( ConstString.UI_Guild_MemberNotice03, strPlayerName));
			go.gameObject.transform.localPosition  += new Vector3(0,0,-1);
			go.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmPromoteUp;
            go.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
		}
		else if (kGo == m_kBtn[3])
		{
			if (m_nPlayerId == PlayerData.Instance().GetPlayerID())
			{
				 SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_CannotBeSelf);
				 return;
			}
			m_eType = EGuildChangeViceMasterTitleType.CHANGE_DOWN_FROM_VICE_MASTER;
			GameObject  go = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format( ConstString.UI_Guild_MemberNotice04, strPlayerName));
			go.gameObject.transform.localPosition  += new Vector3(0,0,-1);
			go.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmPromoteDown;
            go.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
		}
		else if (kGo == m_kBtn[4])
		{
			if (m_nPlayerId == PlayerData.Instance().GetPlayerID())
			{
				 SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_CannotBeSelf);
				 return;
			}
			m_eType = EGuildChangeViceMasterTitleType.CHANGE_UP_FROM_VICE_MASTER;
			
			GameObject  go = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format( ConstString.UI_Guild_MemberNotice05, strPlayerName));
			go.gameObject.transform.localPosition  += new Vector3(0,0,-1);
			go.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmPromoteChange;
            go.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
		}
	}
	
	#region //////////发协议
	//访问
	private void OnConfirmVisit()
	{		
		SYSGuild.Instance().OnReqVisit(m_nPlayerId);
	}
	
	//开除
	void OnConfirmExile()
	{
		SYSGuild.Instance().OnReqExile(m_nPlayerId);
	}

	//升职
	void OnConfirmPromoteUp()
	{
		// The three promote handlers send the same request; only m_eType, set by the clicked
		// button, tells them apart.
		SYSGuild.Instance().OnReqPromote((int)m_eType, m_nPlayerId);
	}
	
	//降职
	void OnConfirmPromoteDown()
	{
		SYSGuild.Instance().OnReqPromote((int)m_eType, m_nPlayerId);
	}
	
	//禅让
	void OnConfirmPromoteChange()
	{
		SYSGuild.Instance().OnReqPromote((int)m_eType, m_nPlayerId);
	}
	
    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
    #endregion
	
	//访问
	private void ShowVisitTex()
	{
		SCVisitGuildMember kMsg = SYSGuild.Instance().GetVisit();
		if (null == kMsg)
			return;
		
		// obtained_junling is cast to int before formatting.
		m_kLabVisitDesc.text = string.Format( ConstString.UI_GuildVisitDesc, kMsg.visited_name,(int)kMsg.obtained_junling);
		m_kPanelVisit.SetActive(true);
		// Invoke finds HideVisitTex by its name string, so renaming that method stops the banner
		// from hiding.
		Invoke("HideVisitTex",1.5f);		
	}
	
	private void HideVisitTex()
	{
		m_kPanelVisit.SetActive(false);
	}
			
    #region
    //选择某个成员，保存信息
    public void SetPlayerID(int nId)
    {
        //设置玩家ID
        m_nPlayerId = nId;
    }

	//strName
    public void SetPlayerName(string strName)
    {
        //设置玩家名字
        strPlayerName = strName;
    }
	
    //除当前选择外，设为未选状态
    public void DisableAllItem()
    {
        // Every grid child must carry UIGuildMemberItem, since the component is used without a
        // null check; the clicked row checks itself after this.
        for (int i = 0; i < m_kGrid.transform.childCount; i++ )
        {
            m_kGrid.transform.GetChild(i).GetComponent<UIGuildMemberItem>().SetState(false);
        }
    }
    #endregion

    public void HideAllItem()
    {
        for (int i = 0; i < m_kGrid.transform.childCount; i++ )
        {
            // Rows are only hidden here; SetParam shows each row it fills again.
            m_kGrid.transform.GetChild(i).gameObject.SetActive(false); 
            m_kGrid.transform.GetChild(i).GetComponent<UIGuildMemberItem>().SetState(false);
        }
    }

    #region  ////点击 叉叉
    //点击 叉叉
    void OnClose(GameObject kGo)
	{
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_Member);
	}
    #endregion
	
    #region //////点击 帮助
    //点击 帮助
    void OnHelp(GameObject kGo)
    {
        GameObject go = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 44, 0);
        if (go != null)
        {
            go.transform.localPosition += new Vector3(0, 0, -1);
        }
    }
    #endregion
		
	#region //////点击 加好友
    //点击 加好友
    void OnAddFriend(GameObject kGo)
    {
			// Requires a picked member, like the action buttons.
			if (0 == m_nPlayerId)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_PickFirst);
			return;
		}
			
		// CheckFriend returns an empty string when the request may go ahead, and otherwise the
		// message to show.
		string strRes = Singleton<SYSFriendSystem>.Instance().CheckFriend(m_nPlayerId);
        if (strRes != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strRes);
            return;
        }

        // Sends the picked id together with the server id from GetRealServerID.
        Singleton<SYSFriendSystem>.Instance().ReqAddByFriendID(m_nPlayerId, SYSServerSystem.Instance().GetRealServerID());
    }
    #endregion
}
