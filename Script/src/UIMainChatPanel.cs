/*
 * Shows the newest chat messages in a compact panel of pooled rows and lets the player cycle a
 * send channel, open the full chat window or open the filter panel. Awake subscribes RefreshUI to
 * the new-message event and OnDestroy removes it. Start picks the default channel and the list of
 * shown message types from the scene, then runs the first refresh. RefreshUI pulls messages from
 * SYSChat, keeps those whose type is in m_kFilterList, fills and stacks the rows and points the
 * spring panel at the last row. SetFilterList, called from the filter panel, replaces the list and
 * refreshes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMainChatPanel : UIScriptBase {

	public SpringPanel m_kSpring;
	
	//切换频道 按钮 样式-》蓝绿
	public GameObject m_kBtnChangeChanel = null;
	public UISprite m_kSprChange = null;
	//当前频道按钮上的图片-》黄橙
	public UILabel m_kLabCurChannelName = null;
	public UISprite m_kSprCurChannelBg = null;
	public UISprite m_kSprCurChannelSendBg = null;

	//过滤按钮
	public GameObject m_kBtnConfig = null;
	public UIChatChannelConfig m_kPanelConfig = null;	

	//每条记录
	public GameObject m_kGrid = null;
	public GameObject m_kClickPanel = null;
    public UIMainChatContentItem m_kChatItem = null;
    /// <summary>
    /// True when the kungfu lobby screen is open at Start; it switches the message source, skips
    /// type filtering and limits the full chat window's channels.
    /// </summary>
    private bool m_bKungfuChat = false;
	//聊天内容的缓存
	private List<UIMainChatContentItem> m_kMainChatContentList = new List<UIMainChatContentItem>();

	//默认的聊天语言
	private int m_nCurChannel = 1; //1世界 2公会 3队伍
	/// <summary>
	/// CMT_Count acts as "no default": it turns on the broad type list in Start and maps to the
	/// world channel when opening the full chat.
	/// </summary>
	private EChatMsgType m_eDefaultType = EChatMsgType.CMT_Count; //如果是空值，统一用世界频道
	/// <summary>
	/// Message types that RefreshUI shows, along with type 0; types not listed are hidden.
	/// </summary>
	List<int> m_kFilterList = new List<int>(); //过滤显示

	private int mChatMsgDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_ChatMsg);

    private int mDefaultMsgLength;

	private List<ChatMessage> kAutoPlayAudioList = new List<ChatMessage>();
	
	void Awake()
	{
		MessageHelper.AddListener<int>(MessageName.MN_GetNewChatMsg, RefreshUI);
	}
	// Use this for initialization
	void Start () {
		ELevel eCurLevel = Game.Instance().GetCurScene();

		// Evaluated only here, so the lobby opening later does not change the panel.
		m_bKungfuChat = Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Kungfu_Lobby, true);
		//竞技场和功夫王不默认偏左50
		if ((eCurLevel != ELevel.LVL_CupCountry) && (!m_bKungfuChat))
		{
			// Shifts the panel horizontally to the common left offset minus 50.
			float fOffset = SYSInfoSystem.Instance().GetCommOffset(comLeft: true)-50;
			this.gameObject.transform.localPosition = new Vector3(fOffset, this.gameObject.transform.localPosition.y, this.gameObject.transform.localPosition.z);
		}


		//国战频道
		if (null != m_kSprChange)
		{
			m_kSprChange.gameObject.SetActive(false);
			m_kSprChange.color = new Color(1.0f, 1.0f, 1.0f);
		}

		//默认频道
		if (m_nParam1 != 0)
		{
			// A non-zero m_nParam1 from the opener sets the channel and skips the scene-based
			// defaults.
			m_nCurChannel = m_nParam1;
		}
		else
		{
			if (eCurLevel == ELevel.LVL_Guild_Battle)
			{
				
			}
			else if (eCurLevel == ELevel.LVL_CupCountry)
			{
				m_eDefaultType = EChatMsgType.CMT_Country;
				m_nCurChannel = (int)m_eDefaultType;

				//讨押返回不显示
				m_kFilterList.Add((int)EChatMsgType.CMT_Fight_Fail);
				m_kFilterList.Add((int)EChatMsgType.CMT_Fight_Success);
			}
		}
		
		//战斗中只显示自己的消息
		if (m_eDefaultType == EChatMsgType.CMT_Count || m_eDefaultType == EChatMsgType.CMT_TeamFight)
		{
			int nChatLength = 11;
			for (int i = 0; i < nChatLength; i++)
			{
				m_kFilterList.Add(i);
			}
			m_kFilterList.Add((int)EChatMsgType.CMT_ReportWeb);//要求屏蔽排名
		}
		
		if (null != m_kPanelConfig)
		{
			// Hands the same list to the filter panel so it starts from the current selection.
			m_kPanelConfig.SetFliter(m_kFilterList);
		}

		RefreshUI(0);

		UIEventListener.Get(m_kClickPanel).onClick += OnShowChatUI;

		if (null != m_kBtnConfig)
		{
			UIEventListener.Get(m_kBtnConfig).onClick += OnShowConfigUI;
		}

		//切换频道
		if (null != m_kBtnChangeChanel)
		{
			RefreshBtnState();
			UIEventListener.Get(m_kBtnChangeChanel).onClick += OnChangeChannel;
			UIEventListener.Get(m_kBtnChangeChanel).onPress += OnChangeChannelPress;
		}
	}

	public void SetDefaultChannel(EChatMsgType eType)
	{
		m_eDefaultType = eType;
	}

	void OnDestroy()
	{
		MessageHelper.RemoveListener<int>(MessageName.MN_GetNewChatMsg, RefreshUI);
	}

	void Update () {

	}


	//按钮状态跟随频道
	void RefreshBtnState()
	{
		if (null == m_kLabCurChannelName)
		{
			return;
		}

		// Only values 1 to 3 change the button; any other value leaves label and sprites as they
		// were.
		switch (m_nCurChannel)
		{
			case 1:
				m_kLabCurChannelName.text = ConstString.UI_Chat_world;
				m_kSprCurChannelBg.spriteName = "icon_btn_01_Tex";
				m_kSprCurChannelSendBg.spriteName = "icon_btn_01_Tex";
				m_kSprChange.color = new Color(0.34509805f, 1f, 0.8117647f);
				break;
			case 2:
				m_kLabCurChannelName.text = ConstString.UI_Chat_Guild;
				m_kSprCurChannelBg.spriteName = "icon_btn_03_Tex";
				m_kSprCurChannelSendBg.spriteName = "icon_btn_03_Tex";
				m_kSprChange.color = new Color(0.34509805f, 0.7294118f, 1f);
				break;
			case 3:
				m_kLabCurChannelName.text = ConstString.UI_ChatChannel_Team;
				m_kSprCurChannelBg.spriteName = "icon_btn_02_Tex";
				m_kSprCurChannelSendBg.spriteName = "icon_btn_02_Tex";
				m_kSprChange.color = new Color(1f, 0.34509805f, 0.34509805f);
				break;
		}		
	}
	//刷新显示 首次进，有新消息来，过滤完成时
	void RefreshUI(int nId)
	{
		List<ChatMessage> kMsgList = new List<ChatMessage>();

		if (m_bKungfuChat)
        {
			kMsgList = Singleton<SYSChat>.Instance().GetKungfuChatMsg();
		}
		else
		{
			kMsgList = Singleton<SYSChat>.Instance().GetMainChatMsg();
		}
		if(null == kMsgList)
		{
			return;
		}
        int nMaxShowNum = Singleton<SYSChat>.Instance().GetMaxNewMsgCount();
        //模板不显示
        m_kChatItem.gameObject.SetActive(false);
        //缓存初始化 防止频繁刷新UI
        if (null == m_kMainChatContentList || m_kMainChatContentList.Count < nMaxShowNum)
		{
            for (int i = 0; i < nMaxShowNum; i++)
			{
				GameObject kGo = NGUITools.AddChild(m_kGrid.gameObject, m_kChatItem.gameObject);
                UIMainChatContentItem kContent = kGo.GetComponent<UIMainChatContentItem>();
				if (null == kContent)
				{
					// A template without the row component ends the refresh with the rows made so
					// far.
					return;
				}
				m_kMainChatContentList.Add(kContent);
			}
		}

		//排除其他频道干扰
		List<ChatMessage> kShowingMsgList = new List<ChatMessage>();
		for (int i = 0; i < kMsgList.Count; i++)
		{
			if (m_bKungfuChat)
            {
				kShowingMsgList.Add(kMsgList[i]);
			}
            else
            {
				// A type of 0 always passes.
				if (m_kFilterList.Contains(kMsgList[i].m_extraInfo.iChatType) ||
                kMsgList[i].m_extraInfo.iChatType == 0)
				{
					kShowingMsgList.Add(kMsgList[i]);
				}
            }			
		}

		//显示 排列
        int nShowCount = -1;
        // Rows are filled in message order; nShowCount ends at the last filled index, or -1 when
        // nothing passes.
        for (int i = 0; i < m_kMainChatContentList.Count; i++)
        {
            if (i < kShowingMsgList.Count)           
            {
                m_kMainChatContentList[i].SetData(kShowingMsgList[i]);
                nShowCount = i;
            }           
            else
            { 
                m_kMainChatContentList[i].gameObject.SetActive(false);
            }
        }
		// Each row sits above the previous one by its own height, since GetOffset is positive in
		// y, and layout stops at the first hidden row. Example: rows after the first with offsets
		// 30 and 25 land at y 0, 30 and 55.
		for(int i = 0; i < m_kMainChatContentList.Count; i++)
		{
            if (!m_kMainChatContentList[i].gameObject.activeSelf)
            {
                break;
            }
            if (i == 0)
            {
                m_kMainChatContentList[i].transform.localPosition = Vector3.zero;
            }
            else
            {
                m_kMainChatContentList[i].transform.localPosition = m_kMainChatContentList[i - 1].transform.localPosition + m_kMainChatContentList[i].GetOffset();
            }

		}
		//不会出现当前显示上限后主动刷新UI的情况
        if (nShowCount >= 0 && nShowCount < m_kMainChatContentList.Count)
        {
            float fCurOffsetY = m_kMainChatContentList[nShowCount].transform.localPosition.y;
            m_kSpring.target.y = -fCurOffsetY;
            m_kSpring.enabled = true;
        }
        else
        {
            m_kSpring.target.y = 0;
            m_kSpring.enabled = true;
        }
	}

	//打开全屏聊天界面
	public void OnShowChatUI(GameObject kGo)
	{
		GameObject kFullChatUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CHAT, false, 0, 0, null, null);
		if (null == kFullChatUI)
		{			
			return;
		}
		
		UIChat kChatScript = kFullChatUI.GetComponent<UIChat>();
		
		if (null == kChatScript)	
		{
			return;
		}

        if (m_bKungfuChat)
        {
			List<EChatMsgType> kList = new List<EChatMsgType>();
			kList.Add(EChatMsgType.CMT_Kungfu_System);
			kList.Add(EChatMsgType.CMT_Kungfu);

			kChatScript.SetChannelList(kList);
			kChatScript.SetDefaultChannel(EChatMsgType.CMT_Kungfu);
		}
		else
		{
			// CMT_Count has no channel of its own, so the world channel opens instead.
			if (m_eDefaultType == EChatMsgType.CMT_Count)
			{
				kChatScript.SetDefaultChannel(EChatMsgType.CMT_World);
			}
            else
            {
                kChatScript.SetDefaultChannel(m_eDefaultType);
            }			
		}
		

	}

	//显示自定义过滤面板
	void OnShowConfigUI(GameObject kGo)
	{
		if (null !=  m_kPanelConfig)
		{
			m_kPanelConfig.gameObject.SetActive(true);
		}
	}

	//来自于自定义UI的设置
	public void SetFilterList(List<int> kList)
	{
		// The caller's list is kept by reference, so later changes to it take effect on the next
		// refresh.
		m_kFilterList = kList;
		{
            // All rows are hidden first so only rows refilled by SetData become active again.
            for (int i = 0; i < m_kMainChatContentList.Count; i++)
            {
                m_kMainChatContentList[i].gameObject.SetActive(false);
            }
            RefreshUI(0);
        }	
	}

	private void OnChangeChannel(GameObject kGo)
	{

		//国战玩家 只是取了1的值
		if (m_nCurChannel < 1)
		{
			m_nCurChannel = 1;
		}
		else
		{
			//当前值+1
			m_nCurChannel++;

			//大于3就归零
			if (m_nCurChannel > 3)
			{
				m_nCurChannel = 1;
			}
		}
		//刷新墙
		RefreshBtnState();
	}

	/// <summary>
	/// The highlight sprite shows only while the change button is held.
	/// </summary>
	private void OnChangeChannelPress(GameObject kGo, bool bPress)
	{
		if (bPress)
		{
			m_kSprChange.gameObject.SetActive(true);
		}
		else
		{
			m_kSprChange.gameObject.SetActive(false);
		}
	}
}
