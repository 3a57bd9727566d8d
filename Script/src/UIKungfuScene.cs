/*
 * The lobby screen for the kungfu mode. Awake wires the button handlers and a rank-data listener,
 * which OnDestroy removes, and switches the broadcast banner to the kungfu type. Start swaps the
 * music, aligns the anchors, may open the fight panel once, and requests rank data. OnEnable tells
 * SYSKungfuSystem the lobby is open (1) and redraws; OnClose sends 0. While no fight panel is
 * showing, Update re-requests rankings every 60 seconds, and RefreshRank compares new ranks with
 * earlier ones to flash effects for players who climbed or newly appeared.
 */
using BroadcastDataSingleton = UIBroadcastBackstage.BroadcastDataSingleton;
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIKungfuScene : MonoBehaviour {
    const int Max_Rank_Count = 10;
    
    public GameObject	m_kAnchor;
    public GameObject   m_kLeftAlign;
    public GameObject   m_kRightAlign;

	public UITexture m_kTexBg;
	public GameObject m_kFx;
	public List<UILabel> m_kListServerName = new List<UILabel>();
	public List<UILabel> m_kListPlayerName = new List<UILabel>();
	public List<UILabel> m_kListScore = new List<UILabel>();
	public List<GameObject> m_kRankFx = new List<GameObject>();
	
	public UITexture m_kTexHead;
	public UILabel m_kLabWinCount;
	public UILabel m_kLabLoseCount;
	public UILabel m_kLabMemberCount;
	
	public GameObject m_kBtnRank;
	public GameObject m_kBtnBuzhen;
	public GameObject m_kBtnRecord;
	public GameObject m_kBtnReward;
	public GameObject m_kBtnFight;
	public GameObject m_kBtnHelp;
	public GameObject m_kBtnClose;

	public GameObject m_kPanelTheme;
	public UITexture m_kTexThemeIcon;
	public UILabel m_kLabThemeTitle;
	public GameObject m_kBtnThemeDetail;

    //.. 跑马灯
    public GameObject m_kBroadcast;

    public GameObject m_kPanelChat;

	private float	m_fRankRefreshTime;
    /// <summary>
    /// Holds -1 until ChangeBroadcastToKungfu caches the real counter. LateUpdate then compares it
    /// every frame to show or hide the banner.
    /// </summary>
    int m_nBroadcastActiveDirtyflag = -1;

	private bool m_bShowRankFx = false;
    private bool m_bShowCloseTip = false;
	private ERankType m_eType = ERankType.ERT_KungfuDaily;
	/// <summary>
	/// Filled by RefreshRank with the ranks that improved. ShowRankFx and HideRankFx use only its
	/// count.
	/// </summary>
	private List<int> m_kFxShowIndex = new List<int>();
	
	private GameObject m_kFightUI = null;
	private GameObject m_kRewardUI = null;
	private GameObject m_kBuzhenUI = null;
	
	private KungfuMySelfData m_kMySelf = null;
	private float timer = 0.0f;

    void Awake()
    {
        // The int passed with the message is not used, because RefreshRank always reads the list
        // for m_eType.
        MessageHelper.AddListener<int>(MessageName.MN_Get_RankData, new MessageHandler<int>(RefreshRank));

        UIEventListener.Get(m_kBtnClose).onClick = new UIEventListener.VoidDelegate(OnClose);
        UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;
        UIEventListener.Get(m_kBtnThemeDetail).onClick += ShowThemeDetail;
        
        UIEventListener.Get(m_kBtnRank).onClick = ShowRankUI;
        UIEventListener.Get(m_kBtnBuzhen).onClick = ShowBuzhenUI;
        UIEventListener.Get(m_kBtnRecord).onClick = ShowRecordUI;
        
        UIEventListener.Get(m_kBtnFight).onClick = ShowFightUI;
        
        m_kBtnReward.SetActive(false);

        ChangeBroadcastToKungfu();
    }

    void ChangeBroadcastToKungfu()
    {
        Singleton<BroadcastDataSingleton>.Instance().OnChangeBroadcastType(EBroadcastSceneType.Kungfu);
        m_nBroadcastActiveDirtyflag = Singleton<BroadcastDataSingleton>.Instance().GetActiveDirtyflag();
        // The banner's visibility is set at once here; later changes are caught in LateUpdate.
        m_kBroadcast.SetActive(Singleton<BroadcastDataSingleton>.Instance().GetActive());
    }

	void Start()
	{
		// 音乐
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Kungfu_Main, "Kungfu/KungfuMain", true);

        // 适配
        SYSInfoSystem.Instance().SetAnchorAlign(m_kLeftAlign, 0, true);
        SYSInfoSystem.Instance().SetAnchorAlign(m_kPanelChat, 0, true);
        SYSInfoSystem.Instance().SetAnchorAlign(m_kRightAlign, 2, true);
		
		// The flag is a one-shot request. It is cleared after the check, so a later lobby does not
		// reopen the fight panel. Passing null skips the challenge-count check in ShowFightUI.
		if (Singleton<SYSKungfuSystem>.Instance().m_bShowUIKungfuFight)
		{
			ShowFightUI(null);
		}
		Singleton<SYSKungfuSystem>.Instance().m_bShowUIKungfuFight = false;

		// A non-zero time arms CheckRankRefreshTime, which does nothing while this value is 0.
		m_fRankRefreshTime = Time.time;
		Singleton<SYSRankingSystem>.Instance().RequestUpdate((int)m_eType);
		m_kBtnRecord.SetActive( SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_BattleRecordCenter,false) );
	}

	void OnEnable()
	{
		// Resumes the lobby music when the object is re-enabled, without restarting a track that
		// is already playing.
		if(!AudioPlayer.Instance().IsPlaying(AUDIO_TYPE.AT_Kungfu_Main))
		{
			AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_Kungfu_Main);
		}

        // In Unity, OnEnable runs before Start, so the first RefreshUI draws from whatever rank
        // data is cached before Start's request.
        Singleton<SYSKungfuSystem>.Instance().SendLobbyUIRequest(1);

		RefreshUI();
	}
	

	void OnDestroy()
	{
		AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Kungfu_Main);
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Kungfu_Fight);

		MessageHelper.RemoveListener<int>(MessageName.MN_Get_RankData, new MessageHandler<int>(RefreshRank));
	}

	
	void Update()
	{
		// 更新排行榜
		if(m_kFightUI == null || (m_kFightUI != null && !m_kFightUI.activeSelf))
		{
			CheckRankRefreshTime();
			if(!m_kFx.activeSelf)
			{
				m_kFx.SetActive(true);
			}
		}

        // m_bShowCloseTip limits this to once per lobby instance. After Destroy, m_kFightUI
        // compares equal to null in Unity, so polling resumes.
        if (!Singleton<SYSKungfuSystem>.Instance().GetOpenFlag() && !m_bShowCloseTip)
        {
            if (m_kFightUI != null && m_kFightUI.activeSelf) Destroy(m_kFightUI);
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Kungfu_Tip01);
            m_bShowCloseTip = true;
        }
	}
	
    void LateUpdate()
    {
        //.. 跑马灯
        if(m_nBroadcastActiveDirtyflag != Singleton<BroadcastDataSingleton>.Instance().GetActiveDirtyflag())
        {
            m_kBroadcast.SetActive(Singleton<BroadcastDataSingleton>.Instance().GetActive());
            m_nBroadcastActiveDirtyflag = Singleton<BroadcastDataSingleton>.Instance().GetActiveDirtyflag();
        }
    }

	// 检查排行榜刷新时间
	private void CheckRankRefreshTime()
	{
		// Zero means Start has not armed the timer yet.
		if(0 != m_fRankRefreshTime)
		{
			float fCur = Time.time;
			// Example: if the last request was at 100 s, the next one goes out on the first frame
			// at or after 160 s.
			if(fCur - m_fRankRefreshTime >= 60)
			{
				m_fRankRefreshTime = Time.time;
				Singleton<SYSRankingSystem>.Instance().RequestUpdate((int)m_eType);
			}
		}
	}
	
	private void OnClose(GameObject kGo)
	{
	    Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Kungfu_Lobby);

        // Pairs with the 1 sent in OnEnable, telling the system the lobby has closed.
        Singleton<SYSKungfuSystem>.Instance().SendLobbyUIRequest(0);

		// 播放主城音乐
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_SCENE_BGM, "cityBG/city01", true);

        // Returns to the daily play screen unless that screen is already open.
        if (!Singleton<UIManager>.Instance().IsUIOpened(FULLSCREENUI.UI_Play_Daily))
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Play_Daily, 1);
        }
	}

	private void OnHelp(GameObject kGo)
    {
        GameObject obj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 1002);
        if (obj != null)
        {
            // Moves the help panel -1 in z relative to where ShowUI placed it.
            obj.transform.localPosition += new Vector3(0, 0, -1);
        }
    }

	// 界面总刷新
	private void RefreshUI()
	{
		m_kMySelf = Singleton<SYSKungfuSystem>.Instance().GetMySelfData(); 
		// Without self data nothing is drawn, including the rank list.
		if(null == m_kMySelf)
		{
			return;
		}

		// 个人数值
        RenderUtility.LoadUITexture(m_kTexHead, SYSInfoSystem.Instance().GetCharBigHeadTexName(PlayerData.Instance().GetCharAvatarID()), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

		m_kLabMemberCount.text = string.Format(ConstString.UI_Kungfu_Online,m_kMySelf.nOnline);

		// 主题
		CSVKungfuTheme.Item kItemTheme = CSVKungfuTheme.Instance().GetItem(m_kMySelf.nTheme);
		m_kLabThemeTitle.text = kItemTheme.strTitle;
		RenderUtility.LoadUITexture(m_kTexThemeIcon, "UI/Yanwu/"+kItemTheme.strIcon);

		// 第一次进入-自动弹介绍界面
		if(Singleton<SYSKungfuSystem>.Instance().m_bFirstEnter)
		{
			Singleton<SYSKungfuSystem>.Instance().SetFirstEnterFlag(false);
			ShowThemeDetail(null);
		}
		
		// 排行榜
		RefreshRank((int)m_eType);		
	}
	
	private void RefreshRank(int nType)
	{
		// The rank list for m_eType is read first; it may be null or shorter than the label lists,
		// and those rows are left blank.
		SYSRankingSystem.TopListInfo kTopInfo = Singleton<SYSRankingSystem>.Instance().GetTopListInfo((int)m_eType);

		// The three label lists have to be the same length; otherwise no row is updated.
		if(m_kListServerName.Count != m_kListPlayerName.Count ||
			m_kListServerName.Count != m_kListScore.Count)
		{
			return;
		}
		
		
		// A map from player id to the rank seen earlier. Entries are updated as each row is read,
		// so the next refresh compares against these ranks.
		Dictionary<int,int> kTopTenData = Singleton<SYSKungfuSystem>.Instance().GetTopTenData();
		// An empty map means there is no earlier ranking, so this fill records ranks without
		// playing effects.
		bool bFirst = ( kTopTenData.Count == 0 ) ;
	


		m_kFxShowIndex.Clear();
		for(int i=0; i<m_kListServerName.Count; ++i)
		{
			string strServerName = string.Empty;
			string strPlayerName = string.Empty;
			string strScore = string.Empty;
			if(kTopInfo != null && kTopInfo.rankItems != null && i < kTopInfo.rankItems.Count)
			{
                strServerName = SYSInfoSystem.Instance().GetAllRegionServerName(kTopInfo.rankItems[i].serverId);
				strPlayerName = kTopInfo.rankItems[i].playername;
				strScore = string.Format(ConstString.UI_RankTitle12, kTopInfo.rankItems[i].param1);

				if(kTopTenData.ContainsKey(kTopInfo.rankItems[i].playerID))
				{
					// A smaller rank number means a climb. For example, a stored rank of 5 and a
					// new rank of 3 queues an effect.
					if(kTopTenData[kTopInfo.rankItems[i].playerID] > kTopInfo.rankItems[i].rank)
					{
						m_bShowRankFx = true;
						m_kFxShowIndex.Add(kTopInfo.rankItems[i].rank);
					}
					kTopTenData[kTopInfo.rankItems[i].playerID] = kTopInfo.rankItems[i].rank;
				}
				else
				{
					// A player new to the top list also counts as a change worth flashing.
					m_bShowRankFx = true;
					m_kFxShowIndex.Add(kTopInfo.rankItems[i].rank);
					kTopTenData.Add(kTopInfo.rankItems[i].playerID,kTopInfo.rankItems[i].rank);
				}
			}

			m_kListServerName[i].text = strServerName;
			m_kListPlayerName[i].text = strPlayerName;
			m_kListScore[i].text = strScore;

		}

		// Effects appear after 1 s and hide 0.5 s later. m_bShowRankFx stays true until HideRankFx
		// runs.
		if(m_bShowRankFx && !bFirst)
		{
			Invoke("ShowRankFx",1.0f);
			Invoke("HideRankFx",1.5f);
		}

		SCTopList kInfo = Singleton<SYSKungfuSystem>.Instance().GetKungfuDailyTopListData();
		// The win-count label receives the player's own score from the daily top list.
		m_kLabWinCount.text = kInfo.selfScore.ToString();
	}

	private void ShowRankFx()
	{
		// Effects are suppressed while the fight panel is visible. HideRankFx still runs and
		// clears the flag.
		if(null != m_kFightUI && m_kFightUI.activeSelf)
		{
			return;
		}
		
		// Effects are lit by position 0 to n-1, where n is the number of changed ranks, not by the
		// rank values stored in the list.
		for(int i=0; i<m_kFxShowIndex.Count; ++i)
		{
			m_kRankFx[i].SetActive(true);
		}
	}
	
	private void HideRankFx()
	{
		// Resetting the flag means the next refresh flashes only new changes.
		m_bShowRankFx = false;
		for(int i=0; i<m_kFxShowIndex.Count; ++i)
		{
			m_kRankFx[i].SetActive(false);
		}
	}





	private void ShowRankUI(GameObject kGo)
	{
		GameObject kAni = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Ranking, false, 0, 2);
		// The ranking panel is placed at z -1 after ShowUI creates it.
		kAni.transform.localPosition = new Vector3(0, 0, -1);
	}

	private void ShowBuzhenUI(GameObject kGo)
	{
		// Formation editing is refused while the mode is closed, with the same tip used elsewhere.
		if(!Singleton<SYSKungfuSystem>.Instance().GetOpenFlag())
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Kungfu_Tip01);
			return;
		}

		Singleton<SYSKungfuSystem>.Instance().ShowBuduiUI(125);
	}

	private void ShowRecordUI(GameObject kGo)
	{
		Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BattleRecord_Center, 4, 5);
	}

	private void ShowRewardUI(GameObject kGo)
	{
		// The reward panel is created once under m_kAnchor at z -30 and reused on later calls.
		if(null == m_kRewardUI)
		{
			GameObject kResource = ResourceMgr.LoadUIResources("UI/UI_Kungfu_Reward_Prefab");
			m_kRewardUI = UIManager.AddChild(m_kAnchor, kResource);
			m_kRewardUI.transform.localPosition = new Vector3(0, 0, -30);
		}
		m_kRewardUI.SetActive(true);
	}
	private void ShowFightUI(GameObject kGo)
	{
		if(!Singleton<SYSKungfuSystem>.Instance().GetOpenFlag())
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Kungfu_Tip01);
			return;
		}

		// Only button clicks (a non-null kGo) check the remaining challenges; the automatic open
		// from Start passes null.
		if(kGo != null && !Singleton<SYSKungfuSystem>.Instance().GetCanChallFlag())
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Kungfu_EnterCountOut_Tip);
			return;
		}
		
		// The fight panel is created once and then reused. Update's null and active checks depend
		// on this single instance.
		if(null == m_kFightUI)
		{
			GameObject kResource = ResourceMgr.LoadUIResources("UI/UI_Kungfu_Fight_Prefab");
			m_kFightUI = UIManager.AddChild(m_kAnchor, kResource);
			m_kFightUI.transform.localPosition = new Vector3(0, 0, -30);
		}
		
		// The background effect is hidden while fighting; Update turns it back on once the panel
		// is inactive.
		m_kFx.SetActive(false);		
		m_kFightUI.SetActive(true);
	}

	private void ShowThemeDetail(GameObject kGo)
	{
		// Only shows the panel; nothing here hides it again.
		m_kPanelTheme.SetActive(true);
	}
}
