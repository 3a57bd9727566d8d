/*
 * Runs the guild notice window with two tabs: the guild tab shows the guild announcement and lets
 * the master or vice master edit it, and the personal tab lists member messages. Start wires the
 * buttons, and InitUI selects the guild tab, builds a fixed pool of hidden message rows and
 * requests the member list and the announcement. Update polls three PlayerData dirty flags: the
 * member list decides whether the edit button appears, the announcement flag refreshes the shown
 * text, and the member-message flag fills the row pool. The personal tab asks for member messages
 * each time it is opened.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIGuildNotice : MonoBehaviour 
{
	/// <summary>
	/// Size of the row pool; Update fills only these rows, so of 25 messages the first 20 show, and
	/// of 3 messages rows 3 to 19 are hidden.
	/// </summary>
	private const int Max_Msg_Count = 20;
	public UILabel m_kLabTitle;
	public GameObject m_kBtnClose;
	public GameObject m_kBtnHelp;
	public GameObject m_kBtnGuildInfo;
	public UITexture m_kTexGuildInfo;
	public GameObject m_kBtnPersonalInfo;
	public UITexture m_kTexPersonalInfo;	
	public GameObject m_kBtnModifyMsg;
	public GameObject m_kPanelGuild;
	
	public GameObject m_kPanelPersonal;
	public UIGrid  m_kGrid;
	public UIGuildMemberMsgItem m_kGuildNoticeItem;
	public UILabel m_kLabMsg;
	public GameObject m_kBtnModifyMsgConfirm;
	public GameObject m_kBtnModifyMsgCancel;
	public UIInput m_kLabMsgInput;				//input field
	public GameObject m_kPanelModifyMsg;
	
	private List<UIGuildMemberMsgItem> m_kGuildMemberMsgList = new List<UIGuildMemberMsgItem>();
	/// <summary>
	/// Index 0 is the selected-tab texture and index 1 the unselected one, as OnSelectPanel uses
	/// them.
	/// </summary>
	private string[] strBtnBgColor = new string[]{"Common/Button/Button02_Tex","Common/Button/Button03_Tex"};

	private int m_nSGuildMemberFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMember);
	private int m_nSGuildMsgFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMsgUpdateFlag);
	private int m_nSMemberMsgFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMemberMsg);
	
	void Start ()
	{
		UIEventListener.Get(m_kBtnClose).onClick += OnClose;
		UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;
		
		UIEventListener.Get(m_kBtnGuildInfo).onClick += OnSelectPanel;
		UIEventListener.Get(m_kBtnPersonalInfo).onClick += OnSelectPanel;
	

		UIEventListener.Get(m_kBtnModifyMsg).onClick += OnOpenModifyPanel;
		UIEventListener.Get(m_kBtnModifyMsgConfirm).onClick += OnModifyMsg;
		UIEventListener.Get(m_kBtnModifyMsgCancel).onClick += OnModifyMsg;
	
		InitUI();
	}
	
	private void InitUI()
	{
		#region //公会公告
		// Hidden until Update finds the player's own title; only master and vice master turn it
		// on, and nothing here turns it back off.
		m_kBtnModifyMsg.SetActive(false);
		
		m_kGuildNoticeItem.gameObject.SetActive(false);
		RenderUtility.LoadUITexture(m_kTexGuildInfo,strBtnBgColor[1],RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
		RenderUtility.LoadUITexture(m_kTexPersonalInfo,strBtnBgColor[1],RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
		
		UIPromptManager.BindPromptForButton(m_kBtnGuildInfo,true,false);
		OnSelectPanel(m_kBtnGuildInfo);
		
		SYSGuild.Instance().OnReqGuildMember();
		
		for (int i = 0; i < Max_Msg_Count; i++)
		{
			GameObject  tempGo =NGUITools.AddChild(m_kGrid.gameObject, m_kGuildNoticeItem.gameObject);
			
			// A failed row stops the loop and leaves a smaller pool; Update works from the list
			// count, not the constant.
			if(tempGo == null)
				return;
			
			UIGuildMemberMsgItem kItem = tempGo.GetComponent<UIGuildMemberMsgItem>();
			
			if(kItem == null)
				return;
			
			m_kGuildMemberMsgList.Add(kItem);
		}
		
		m_kGrid.repositionNow = true;
		SYSGuild.Instance().OnReqGetGuildMsg();
		
		#endregion
	}
	
	void Update ()
	{
		int nFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMember);
		if(m_nSGuildMemberFlag != nFlag)
		{
	        SCReqGuildMemberList kGuildMemberResp = SYSGuild.Instance().GetGuildMember();
	        // Returning here skips the other two checks this frame and leaves the member flag
	        // unsynced, so the check repeats next frame.
	        if (null == kGuildMemberResp || null == kGuildMemberResp.members)
	            return;
			
			// Stays the common title when the player's uid is not in the list.
			EGuildTitleType myType = EGuildTitleType.GUILD_TITLE_COMMON;
			for (int i = 0; i < kGuildMemberResp.members.Count; i++)
			{
				if(kGuildMemberResp.members[i].uid == PlayerData.Instance().GetPlayerID())
                    myType = (EGuildTitleType)kGuildMemberResp.members[i].title;
				
			}
			
			if(myType == EGuildTitleType.GUILD_TITLE_MASTER || myType == EGuildTitleType.GUILD_TITLE_VICE_MASTER)
			{
				m_kBtnModifyMsg.SetActive(true);
			}
			
			
			m_nSGuildMemberFlag = nFlag;
		}
		
		int nGuildMsgFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMsgUpdateFlag);
		if(m_nSGuildMsgFlag != nGuildMsgFlag)
		{
			// Fallback text for when no message has arrived or the message is empty.
			string strMessage = ConstString.UI_Guild_Notice04;
			SCGetGuildMsg kGuildMsg = Singleton<SYSGuild>.Instance().GetGuildMsg();
			if(kGuildMsg != null && kGuildMsg.guild_msg != string.Empty)
			{
				strMessage = kGuildMsg.guild_msg;
			}
			
			m_kLabMsg.text = strMessage;
			
			m_nSGuildMsgFlag = nGuildMsgFlag;
		}
		
		
		int nmemberMsgFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMemberMsg);
		if(m_nSMemberMsgFlag != nmemberMsgFlag)
		{
			int nCount = 0;
			SCGetGuildMemberMsg kMsg = SYSGuild.Instance().GetMemberMsg();
			if (null != kMsg && null != kMsg.msg_list)
            {
                nCount = kMsg.msg_list.Count;
			}
			
			
			for(int i = 0;i<m_kGuildMemberMsgList.Count;i++)
			{
				if(i < nCount)
				{
					// SetData also activates the row; rows past the message count are hidden.
					m_kGuildMemberMsgList[i].SetData(kMsg.msg_list[i]);
				}
				else
				{
					m_kGuildMemberMsgList[i].gameObject.SetActive(false);
				}
				
			}
			
			m_kGrid.repositionNow = true;
			m_nSMemberMsgFlag = nmemberMsgFlag;
				
			
		}
	}
	
	
	/// 关闭
	void OnClose(GameObject kGo)
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_GuildNotice);
	}
	
	/// 帮助
    void OnHelp(GameObject kGo)
    {
        GameObject go = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 60, 0);
        if (go != null)
        {
            go.transform.localPosition += new Vector3(0, 0, -1);
        }
    }
	
	
	/// 选择面板
	void OnSelectPanel(GameObject kGo)
	{
		if (kGo == m_kBtnGuildInfo)
		{
			UIPromptManager.BindPromptForButton(kGo,false,false);
			m_kLabTitle.text = ConstString.UI_Guild_Notice02;
			RenderUtility.LoadUITexture(m_kTexGuildInfo,strBtnBgColor[0],RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
			RenderUtility.LoadUITexture(m_kTexPersonalInfo,strBtnBgColor[1],RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
			// Copies the shown announcement into the input so editing starts from it.
			m_kLabMsgInput.text = m_kLabMsg.text;
			m_kPanelGuild.SetActive(true);
			m_kPanelPersonal.SetActive(false);
		}
		else if (kGo == m_kBtnPersonalInfo)
		{
			UIPromptManager.BindPromptForButton(kGo,false,false);
			m_kLabTitle.text = ConstString.UI_Guild_Notice03;
			RenderUtility.LoadUITexture(m_kTexGuildInfo,strBtnBgColor[1],RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
			RenderUtility.LoadUITexture(m_kTexPersonalInfo,strBtnBgColor[0],RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
			m_kPanelPersonal.SetActive(true);
			m_kPanelGuild.SetActive(false);
			// The reply reaches the rows through the DTI_GuildMemberMsg flag in Update.
			SYSGuild.Instance().OnReqMemberMsg();
		}	
	}
	
	
	/// 修改消息
	void OnOpenModifyPanel(GameObject kGo)
	{
		m_kPanelModifyMsg.SetActive(true);
	}
	
	/// <summary>
	/// Serves both confirm and cancel, told apart by the clicked object.
	/// </summary>
	void OnModifyMsg(GameObject kGo)
	{
		if(kGo == m_kBtnModifyMsgConfirm)
		{
			string strAnnouncement = m_kLabMsgInput.text;
			// An empty result means the text passed the check; otherwise the message is shown and
			// the panel stays open with the text.
			string strError =  Singleton<SYSGuild>.Instance().OnCheckContent(strAnnouncement, 2);
	        if (strError != string.Empty)
	        {
	            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
	            return;
	        }
			
			SYSGuild.Instance().OnReqModifyGuildMsg(strAnnouncement);
			// The input is cleared only after sending; cancel closes the panel without clearing
			// it.
			m_kLabMsgInput.text = string.Empty;
			m_kPanelModifyMsg.SetActive(false);
			
		}
		else if(kGo == m_kBtnModifyMsgCancel)
		{
			m_kPanelModifyMsg.SetActive(false);
			
		}
	}

}
