/*
 * Reminder popup. Start wires the Go and Close buttons and, when m_nParam1 is 1, builds
 * CommonReminderData from the current bandit info and its theme row, then lays out labels and
 * textures from it. Go closes the popup and opens the screen whose id is stored in the data; Close
 * only closes it. While the background texture reports not loaded, Update reapplies the layout
 * each frame.
 */
using UnityEngine;

public class UICommonReminder : UIScriptBase
{
	public GameObject m_kBtnGo;
	public UILabel m_kLabBtnText;
	public GameObject m_kBtnClose;
	public UITexture m_kTexBackground;
	public UITexture m_kTexContent;

	public UILabel m_kLabTitle;
	public UILabel m_kLabExplain;
	
	private CommonReminderData m_kData;

	void Awake ()
	{
	}
	
	void Start ()
	{
		UIEventListener.Get(m_kBtnGo).onClick += OnGo;
		UIEventListener.Get(m_kBtnClose).onClick += OnClose;
		
		switch(m_nParam1)
		{
			case 1:
				refreshBanditInfo();
				break;
		}
		
		m_kLabBtnText.text = ConstString.UI_TopTeam_ChampionGo;
	}
	
	void Update ()
	{
		// RefreshBanditUI returns early while m_kData is null, so repeated calls do nothing until
		// data exists.
		if (!m_kTexBackground.m_bLoaded)
		{
			switch(m_nParam1)
			{
				case 1:
					RefreshBanditUI();
					break;
		    }
		}		
	}
	
	void OnGo(GameObject kGo)
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Common_Reminder);
		// The target screen is the nUIType stored by refreshBanditInfo.
		Singleton<UIManager>.Instance().ShowUI((FULLSCREENUI)m_kData.nUIType);
	}
	
	void OnClose(GameObject kGo)
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Common_Reminder);
	}
	
	private void refreshBanditInfo()
	{
		sanguoprotocol.BanditInfo kInfo = Singleton<SYSBanditSystem>.Instance().GetBanditInfo();
		// Without bandit info m_kData stays null and nothing is drawn.
		if(kInfo == null) return;
		
		CommonReminderData kData = new CommonReminderData();
		
		kData.nUIType = 152;
		
		CSVBanditTheme.Item item = CSVBanditTheme.Instance().GetItem(kInfo.iTheme);
		// 背景
		kData.strParam1 = item.strBacgroundPath;
		
		// 贼王图片
		kData.strParam2 = item.strBossTexPath;
		
		// 文字内容
		kData.strParam3 = item.strExplain;
		
		// 贼王名字
		kData.strParam4 = item.strBossName;
		
		m_kData = kData;
		RefreshBanditUI();
	}
	
	private void RefreshBanditUI()
	{
		if (m_kData == null)
			return ;
		
		m_kLabTitle.text = m_kData.strParam4;
		// The title text is filled but kept hidden; only the explanation is shown.
		m_kLabTitle.gameObject.SetActive(false);
		m_kLabExplain.text = m_kData.strParam3;
		m_kLabExplain.gameObject.SetActive(true);
		RenderUtility.LoadUITexture(m_kTexBackground, m_kData.strParam1);
		m_kTexBackground.gameObject.transform.localPosition = new Vector3(42,	0,	0);
		m_kTexBackground.gameObject.transform.localScale = new Vector3(803.52f, 543.12f, 1);
		m_kTexBackground.gameObject.SetActive(true);
		RenderUtility.LoadUITexture(m_kTexContent, m_kData.strParam2);
		m_kTexContent.gameObject.transform.localPosition = new Vector3(-185,	28,	-1);
		m_kTexContent.gameObject.transform.localScale = new Vector3(410.2231f, 486.9618f, 1);
		m_kTexContent.gameObject.SetActive(true);
		m_kBtnGo.transform.localPosition = new Vector3(180, -197, 0);
		

	}	
}
