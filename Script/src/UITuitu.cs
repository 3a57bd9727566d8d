/*
 * Runs the chapter map screen for story, elite and holiday levels. It pages through chapters of
 * twelve levels, places a pool of reused level items on a fixed grid, and opens the level detail,
 * challenge purchase and star reward box panels. Start registers message listeners and calls
 * RefreshUI, which works out the chapter and the ID interval and then runs SetType to build the
 * page. Items report clicks through MN_UITuituItemSelected and are highlighted through
 * MN_SetSelectedLevelItem, so selection passes only through messages. Mode, chapter and star total
 * are fields that most refresh methods read.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UITuitu : UIScriptBase
{
	public static int ms_MaxWeaponCount = 4;
	
	/// <summary>
	/// Size of one chapter page: chapter c covers list indices c*12 to c*12+11, and the item pool
	/// holds this many items.
	/// </summary>
	private const int ms_nLevelsPerPage = 12;
	/// <summary>
	/// 每章的满星数,用来判断显示清场奖励的界面奖励icon的显示状态,现为每章12关，每关5星奖励，故60.
	/// </summary>
	private const int ms_nTotalChapterStar = 60;
	
	/// <summary>
	/// Zero-based chapter now shown; RefreshUI keeps it between 0 and m_nMaxOpenedChapters.
	/// </summary>
	private int m_nCurChapter = 0;
		
	public UILabel m_kChapterID;
	public UILabel m_kChapterName;
	public GameObject m_kObjChallengeCount;
	public GameObject m_kBtnBuyCount;
	public UILabel m_kLabChallengeCount;
	public UITexture m_kTexBuyCount;
	/// <summary>
	/// Index 0 is the background for story and elite modes, index 1 the holiday background.
	/// </summary>
	public List<GameObject> m_kListObjBg;
	public GameObject m_kBtnSwitch;
	public GameObject m_kPanelContent;
	private UITitle m_kAnchorPanelTitle;
	
	private int m_nType;
	
	public GameObject m_kItemLevel;
	
	public GameObject m_kRootPanel;
		
	public GameObject m_btnPrePage;
	public GameObject m_btnNextPage;
	
	public UILabel m_kLabelPrompt;
		
	[HideInInspector]
	public GameObject[] m_kBtnSwitchState = new GameObject[2];
	
	/// <summary>
	/// Pool reused on every page: cloneItems fills empty slots once, and paging only rebinds data.
	/// </summary>
	private UITuituItem[] m_kLevelItems = new UITuituItem[ms_nLevelsPerPage];
		
	/// <summary>
	/// Selected and current-task level, broadcast to every item; -1 means none is set yet.
	/// </summary>
	private int m_nCurSelectedLevel = -1;
	private int m_nCurTaskLevel = -1;
	
	/// <summary>
	/// Highest opened list index for the current mode; it decides which items are open and how many
	/// chapters exist.
	/// </summary>
	private int m_nMaxIndex = -1;
	/// <summary>
	/// Star total of the current page, summed in SetChapterLevelsFromCSV and read by
	/// RefreshRewardBox, which must run after it.
	/// </summary>
	private int m_nCurTotalStars = 0;

	private int m_bDirtyFlag = -1;
	
	//当前已开启到的章节数
	private int m_nMaxOpenedChapters = 0;
	
	/// <summary>
	/// 3 rows by 7 columns of item positions, filled by initDummyPos and indexed by each level
	/// row's nIconDummyIndex.
	/// </summary>
	private Vector3[] m_kDummies = new Vector3[21];

	/// <summary>
	/// Splits CSV level IDs by mode: id = m_nType * interval + listIndex. RefreshUI raises it to
	/// 10000 for holiday mode.
	/// </summary>
	private int ms_nTaskTypeIDInterval = 1000;

	/// <summary>
	/// 设置为假则点击标题的返回时不关闭本界面，用来处理某些引导需求，谨慎使用。
	/// </summary>
	bool m_bClose = true;

	private UINormalSliderBox m_kSliderBox;

	/// <summary>
	/// Phase reward entries for the shown chapter's map, loaded in RefreshRewardBox and passed to
	/// the slider box.
	/// </summary>
	List<int> m_kListRegionItem = new List<int>();

	/// <summary>
	/// Listeners added here are removed in OnDestroy.
	/// </summary>
	void Start() 
	{
		//解决当大关卡开启而小关卡未开启时，默认先跳转到大关卡一级关卡page的问题，返回小关卡page。
		m_nType = m_nParam1;
		// Elite mode falls back to story mode while its system is not open, so the screen never
		// opens on a locked elite page.
		if (m_nType == (int)TUITUTYPE.ELITE)
		{
			if (!SYSInfoSystem.Instance().IsOpened(ms_nLevelsPerPage, false))
			{
				m_nType = (int)TUITUTYPE.NORMAL;
			}
		}
		
		UIEventListener.Get(m_btnPrePage).onClick += OnBtnPrePage;
		UIEventListener.Get(m_btnNextPage).onClick += OnBtnNextPage;

		UIEventListener.Get(m_kBtnBuyCount).onClick = OnBuyCount;
		UIEventListener.Get(m_kBtnSwitch).onClick = OnSwitchGuanQiaType;

		MessageHelper.AddListener<int>(MessageName.MN_UITuituItemSelected, OnMSGLevelItemSelected);

		m_kAnchorPanelTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kRootPanel, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
		m_kAnchorPanelTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul,
			1, false, false);

		MessageHelper.AddListener<int>(MessageName.MN_StoryIDChanged, OnStoryChanged);

		MessageHelper.AddListener<List<ComRewardPanelData>>(MessageName.MN_Holiday_RefreshData, RefreshChallengeCount);

		MessageHelper.AddListener(MessageName.MN_TuituReward_Update, RefreshRewardBox);

		RefreshUI();
	}

	/// <summary>
	/// 刷新界面。
	/// </summary>
	void RefreshUI()
	{
		Singleton<UIManager>.Instance().SetLastUIParams(m_nType);
		
		m_nCurTotalStars = 0;
		
		m_nMaxIndex = PlayerData.Instance().GetMaxOpenedIndex(m_nType);		
		if (m_nType == (int)TUITUTYPE.HOLIDAY)
		{
			// Holiday mode is capped twice. Example: m_nMaxIndex 30 gives floor(30/12) = 2, and
			// the result is 2 unless the holiday cap is smaller.
			int nMaxChapter = Singleton<SYSHoliday>.Instance().GetHolidayMaxLevel() - 250;

			int nTempMaxChapters = Mathf.FloorToInt((float)m_nMaxIndex / ms_nLevelsPerPage);
			m_nMaxOpenedChapters = (nTempMaxChapters < nMaxChapter) ? nTempMaxChapters : nMaxChapter;
		}
		else
		{
			m_nMaxOpenedChapters = Mathf.FloorToInt((float)m_nMaxIndex / ms_nLevelsPerPage);
		}

		// The stored chapter is used only if it lies within 0..m_nMaxOpenedChapters; otherwise the
		// screen opens on the last opened chapter.
		int nCurChapter = Singleton<SYSLevelSystem>.Instance().GetCurLevelIndexByType(m_nType);
		if (nCurChapter > -1 && nCurChapter <= m_nMaxOpenedChapters)
		{
			m_nCurChapter = nCurChapter;
		}
		else
		{
			m_nCurChapter = m_nMaxOpenedChapters;
		}

		// The interval must be set before SetType, because every level ID built from here on
		// multiplies the mode by it.
		initDummyPos();
		switch (m_nType)
		{
			case (int)TUITUTYPE.HOLIDAY:
			{
				ms_nTaskTypeIDInterval = 10000;
				break;
			}
			default:
			{
				break;
			}
		}

		// SetType reads m_nCurChapter and m_nMaxIndex, so both are resolved above first.
		SetType(m_nType);
		
		RefreshBtnSwitchState();
		RefreshRewardBox();
	}

	void OnStoryChanged(int nCurId)
	{
		// Reads the story ID from INI key Task/story_buzhen (64 if missing); reaching that story
		// starts guide 2 once, until it is marked finished.
		int nStoryId = Singleton<UT_IniConfigSystem>.Instance().GetIntValue("Task","story_buzhen", 64);
		//触发关卡引导
		if (nCurId == nStoryId)
		{
			if (PlayerData.Instance().IsGuideFinish(2) == false)
			{
				Game.Instance().GetGuide().Show(2, gameObject);
			}
		}
	}

	void Update() 
	{
	}
	
	void OnDestroy()
	{
		MessageHelper.RemoveListener<int>(MessageName.MN_UITuituItemSelected, OnMSGLevelItemSelected);
		MessageHelper.RemoveListener<int>(MessageName.MN_StoryIDChanged, OnStoryChanged);
		MessageHelper.RemoveListener<List<ComRewardPanelData>>(MessageName.MN_Holiday_RefreshData, RefreshChallengeCount);
		MessageHelper.RemoveListener(MessageName.MN_TuituReward_Update, RefreshRewardBox);
	}
		
	
	void initDummyPos()
	{
		// Grid origin is the top-left cell; cell (row i, col j) sits at origin + (108j, -108i).
		// Example: index 9 is row 1, col 2, at x -139.69, y 65.35.
		Vector2 startPos = new Vector2(-355.69f, 173.35f);
		Vector2 interval = new Vector2(108, 108);
		
		for (int i = 0 ; i < 3; i++)
		{
			for (int j = 0 ; j < 7; j++)
			{
				Vector3 pos = m_kDummies[i*7 + j];
				
				pos.x = startPos.x + j * interval.x;
				pos.y = startPos.y - i * interval.y;
				pos.z = -5f;
				m_kDummies[i*7 + j] = pos;
			}
		}
	}

	void OnTitleReturn()
	{
		// When m_bClose is false, one title return is ignored; the flag then resets to true, so
		// the skip happens only once.
		if (m_bClose)
		{
			Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_TUITU);
		}
		m_bClose = true;
	}
	
	void OnReturn()
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_TUITU);
	}
	
	/// <summary>
	/// Rebuilds the page for a mode. The order matters: items must exist before data is bound, and
	/// the flags must be set before the selection broadcast.
	/// </summary>
	public void SetType(int nType)
	{
		m_nType = nType;

		switch(m_nType)
		{
			case (int)TUITUTYPE.NORMAL:
			case (int)TUITUTYPE.ELITE:
			{
				m_kListObjBg[0].gameObject.SetActive(true);
				m_kListObjBg[1].gameObject.SetActive(false);
				m_kBtnSwitch.SetActive(true);
				break;
			}
			case (int)TUITUTYPE.HOLIDAY:
			{
				m_kListObjBg[0].gameObject.SetActive(false);
				m_kListObjBg[1].gameObject.SetActive(true);
				m_kBtnSwitch.SetActive(false);
				break;
			}
		}
				
		cloneItems();
		
		caculateCurrentFlag();
		
		SetChapterLevelsFromCSV();
		
		setSelectedLevelIcon();
		
		InitProgressBar();
		
		m_bDirtyFlag = -1;
	}
	
	void cloneItems()
	{
		// Only empty slots get a clone, so calling this again does not duplicate items.
		for (int i = 0 ; i < ms_nLevelsPerPage; ++i)
		{
			if (m_kLevelItems[i] != null)
			{
				continue;
			}
			
			// Clones go under the template's parent, so they share its panel and layout space.
			GameObject go = NGUITools.AddChild(m_kItemLevel.transform.parent.gameObject, m_kItemLevel);
			
			m_kLevelItems[i] = go.GetComponent<UITuituItem>();
		}
				
		Destroy(m_kItemLevel);
	}

	void caculateCurrentFlag()
	{
		// 剧情关卡
		if (m_nType == (int)TUITUTYPE.NORMAL)
		{
			int iStoryId = Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex();
			
			CSVStory.Item storyItem = CSVStory.Instance().GetItem(iStoryId);
			
			// storyitem为null，则永远没有下一关了，也就是全部剧情关卡已通关
			if (storyItem == null)
			{				
				return;
			}

			// storyitem不为null时，下一个必定是关卡,此时仍需判断下一关是否一直被隐藏着，此情况存在于编辑器配置错误
			CSVNPC.Item npcItem = CSVNPC.Instance().GetItem(storyItem.nNextNPCID);
			
			if (npcItem != null && npcItem.iType == (int)NPCTYPE.LEVEL)
			{
				m_nCurTaskLevel = storyItem.nNextValue;
				
				m_nCurSelectedLevel = m_nCurTaskLevel;
			}
		}
		// 精英关卡、节日关卡
		else if (m_nType == (int)TUITUTYPE.ELITE || m_nType == (int)TUITUTYPE.HOLIDAY)
		{
			// Elite and holiday: the selected value is turned into a CSV level ID, while the task
			// level stays the raw list index.
			m_nCurSelectedLevel = m_nMaxIndex + m_nType * ms_nTaskTypeIDInterval;			

			m_nCurTaskLevel = m_nMaxIndex;
		}
		// 其他情况
		else
		{
			Debug.LogError("Illege EGuanQiaType type: m_nType= " + m_nType + " .");
		}
	}
	
	void SetChapterLevelsFromCSV()
	{
		// First CSV level ID of the page. Example: chapter 2 in a mode with value t and interval
		// 1000 gives 24 + 1000t.
		int nStart = m_nCurChapter * ms_nLevelsPerPage + m_nType * ms_nTaskTypeIDInterval;
		bool bConti = true;

		m_nCurTotalStars = 0;
		
		for (int i = 0 ; i < ms_nLevelsPerPage ; i++)
		{
			if (i >= m_kLevelItems.Length)
				break;
						
			int nLeveId = i + nStart;
			CSVLevel.Item levelItem = CSVLevel.Instance().GetItem(nLeveId);
			
			// Missing CSV rows hide their slot, so a chapter with fewer than 12 rows shows fewer
			// items.
			if (levelItem == null  || !bConti)
			{					
				m_kLevelItems[i].gameObject.SetActive(false);
			}
			else
			{
				m_kLevelItems[i].gameObject.SetActive(true);
				
				bool bOpen = false;
				
				// 以关卡列表中编号来比较而非关卡本身的id
				if (i + m_nCurChapter * ms_nLevelsPerPage <= m_nMaxIndex)
				{
					bOpen = true;
				}
				
				m_kLevelItems[i].gameObject.transform.localPosition = m_kDummies[levelItem.nIconDummyIndex];
				
				int nGainedStars = PlayerData.Instance().GetLevelStar(levelItem.nSectionID, m_nType);
				
				// Closed items get data too; SetData then hides them itself.
				m_kLevelItems[i].SetData(nLeveId, bOpen, levelItem.isCity == 1, levelItem.nLinkType, nGainedStars, levelItem.strSectionName,m_nType);

				// Stars are counted for every existing row, opened or not.
				m_nCurTotalStars += nGainedStars;
			}			
		}
		
		setChapterInfo();
		
	}
	
	void setChapterInfo()
	{
		// The chapter ID and name come from the page's first level row; if that row is missing,
		// the labels keep their old text.
		int nStart = m_nCurChapter * ms_nLevelsPerPage + m_nType * ms_nTaskTypeIDInterval;

		CSVLevel.Item levelItem = CSVLevel.Instance().GetItem(nStart);

		if (levelItem == null)
		{
			return;
		}
		
		m_kChapterID.text = levelItem.strChapterID;
		m_kChapterName.text = levelItem.strChaperName;
	}
	
	/// <summary>
	/// 刷新主界面所有相关次数在本方法域内实现。
	/// </summary>
	void InitProgressBar()
	{
		RefreshChallengeCount(null);
		
		RefreshRewardBox();
	}
	
	void OnBtnPrePage(GameObject go)
	{		
		// The early return and the clamp keep the chapter at 0 or above. Saving it lets RefreshUI
		// reopen on the same chapter.
		if (m_nCurChapter <= 0)
		{
			return;
		}
			
		caculateCurrentFlag();

		m_nCurChapter = Mathf.Max(0, m_nCurChapter - 1);
		Singleton<SYSLevelSystem>.Instance().SetCurLevelIndexByType(m_nType, m_nCurChapter);

		SetChapterLevelsFromCSV();
		
		setSelectedLevelIcon();
	
		InitProgressBar();
		
		m_bDirtyFlag = -1;
	}
	
	void OnBtnNextPage(GameObject go)
	{
		// Stops at m_nMaxOpenedChapters, so unopened chapters cannot be reached.
		if (m_nCurChapter >= m_nMaxOpenedChapters)
		{
			return;
		}

		caculateCurrentFlag();
		m_nCurChapter = Mathf.Min(m_nMaxOpenedChapters, m_nCurChapter + 1);
		Singleton<SYSLevelSystem>.Instance().SetCurLevelIndexByType(m_nType, m_nCurChapter);

		SetChapterLevelsFromCSV();

		setSelectedLevelIcon();
	
		InitProgressBar();
		
		m_bDirtyFlag = -1;
	}	
	
	void OnMSGLevelItemSelected(int nLeveL)
	{
		// Receives the CSV level ID broadcast by a clicked item, re-highlights all items, then
		// opens the detail panel.
		m_nCurSelectedLevel = nLeveL;
		setSelectedLevelIcon();
		
		ShowLevelInfo();
	}
	
	void setSelectedLevelIcon()
	{		
		MessageHelper.Broadcast<int,int>(MessageName.MN_SetSelectedLevelItem, m_nCurSelectedLevel, m_nCurTaskLevel);
	}
	
	#region 关卡详细信息界面
	
	void ShowLevelInfo()
	{
		LevelInfo rInfo = new LevelInfo();		

		rInfo.m_nLevelId = m_nCurSelectedLevel;
		CSVLevel.Item kItem = CSVLevel.Instance().GetItem(m_nCurSelectedLevel);
		if (null == kItem)
		{
			return;
		}

		// Converts the map number into a displayed chapter using a per-mode offset. Example in
		// story mode (offset 1): nMap 3, nSectionID 26 gives open index 3 and scene 26-24+1 = 3,
		// so the name is "3-3 <name>".
		int nLevelOpenIndex = kItem.nMap;
		int nChallengeCountByType = -1;
		int nBuyChallengeCountByType = 0;
		string strNotice = ConstString.UI_LevelInfo_Notice05;
		switch (m_nType)
		{
			case (int)TUITUTYPE.NORMAL:
			{
				nChallengeCountByType = 1;
				break;
			}
			case (int)TUITUTYPE.ELITE:
			{
				nChallengeCountByType = 150;
				break;
			}
			case (int)TUITUTYPE.HOLIDAY:
			{
				nChallengeCountByType = 250;
				nBuyChallengeCountByType = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_Holiday);
				strNotice += ConstString.UI_LevelInfo_Notice09;
				break;
			}
		}
		nLevelOpenIndex = nLevelOpenIndex - nChallengeCountByType + 1;
		int nSceneID = kItem.nSectionID - ((nLevelOpenIndex - 1) * ms_nLevelsPerPage) + 1;
		rInfo.m_strLevelName = nLevelOpenIndex + "-" + nSceneID + " " + kItem.strSectionName;
		
		// The literal "NULL" in the CSV marks a missing description.
		if (kItem.strDesc == "NULL")
		{
			rInfo.m_strLevelDesc = string.Empty;
		}
		else
		{
			rInfo.m_strLevelDesc = ConstString.UI_LevelInfo_Notice08 + "[ffffff]" + kItem.strDesc;	
		}
		
		rInfo.m_strDropDesc = strNotice;
		
		rInfo.m_nRepeatMility = 5;
		
		// 消耗列表
		RepeatConsumeInfo rConInfo = new RepeatConsumeInfo();
		rInfo.m_kListConsumeInfo.Add(rConInfo);
		
		// 条件列表		
		RepeatConditionInfo rConditionInfo = new RepeatConditionInfo();
		rConditionInfo.m_nRepeatTypeParam1 = 2;
		rConditionInfo.m_nRepeatTypeParam2 = m_nType;
		rConditionInfo.m_nRepeatTypeParam3 = 5;
		rInfo.m_kListConditionInfo.Add(rConditionInfo);
				
		List<int> kListWeapon = new List<int>();
		
		// Weapon drops count only when nDropMaxCount is positive; zero IDs are skipped.
		if (kItem.nDropMaxCount > 0)
		{
			if (kItem.nDropWeapon1 != 0)
			{
				kListWeapon.Add(kItem.nDropWeapon1);
			}
			if (kItem.nDropWeapon2 != 0)
			{
				kListWeapon.Add(kItem.nDropWeapon2);
			}
			if (kItem.nDropWeapon3 != 0)
			{
				kListWeapon.Add(kItem.nDropWeapon3);
			}
			if (kItem.nDropWeapon4 != 0)
			{
				kListWeapon.Add(kItem.nDropWeapon4);
			}
			
		}
		
		// 奖励预览中的法宝装备
		
		List<int> kListPSkillBagId = new List<int>();
		for (int i = 0; i < kListWeapon.Count; i++)
		{
			// id不存在
			CSVMagicWeapon.Item kMagicWeapon = CSVMagicWeapon.Instance().GetItem(kListWeapon[i]);
			if (kMagicWeapon == null)
			{
				continue;
			}
			
			// 属性表不存在
			int nAttrLootId = kMagicWeapon.nAttrLootID;
			CSVMagicWeaponAttr.Item kMagicWeaponAttr = CSVMagicWeaponAttr.Instance().GetItem(nAttrLootId);
			if (kMagicWeaponAttr == null)
			{
				continue;
			}
			
			int nUltraAttrBag = kMagicWeaponAttr.nUltraAttrBag;
			// Gathers passive-skill bag item IDs whose entry matches the weapon's ultra attribute
			// bag, without duplicates across all weapons.
			foreach (CSVPassiveSkillBag.Item kCsvPSkill in CSVPassiveSkillBag.Instance().m_kItems.Values)
			{
				if (kCsvPSkill.nEntry == nUltraAttrBag)
				{
					if (!kListPSkillBagId.Contains(kCsvPSkill.nItemID))
					{
						kListPSkillBagId.Add(kCsvPSkill.nItemID);
					}
				}
			}

			// Every listed weapon adds skill bags, but only weapons from the third one on are also
			// listed as weapon rewards.
			if (i < 2)
			{
				continue;
			}
			ResData kResData = new ResData();
			
			kResData.eType = ERewardType.RT_Weapon;
			kResData.kParam = new List<int>();
			kResData.kParam.Add(kListWeapon[i]);		
			
			rInfo.m_kListRewardItem.Add(kResData);
			
		}
		
		for (int i = 0; i < kListPSkillBagId.Count; i++) {
			ResData kResData = new ResData();
			
			kResData.eType = ERewardType.RG_PSKILL_EXP;
			kResData.kParam = new List<int>();
			kResData.kParam.Add(kListPSkillBagId[i]);		
			
			rInfo.m_kListRewardItem.Add(kResData);
		}
		
		// Holiday levels replace the whole reward list built above with the level system's own
		// reward list.
		if (m_nType == (int)TUITUTYPE.HOLIDAY)
		{
			rInfo.m_kListRewardItem = Singleton<SYSLevelSystem>.Instance().GetLevelReward(rInfo.m_nLevelId);
		}

		GameObject kObj = Singleton<UIManager>.Instance().ShowLevelInfoUI();
		
		if (kObj == null)
			return;
		
		// The detail panel is placed one unit closer on z than this screen, so it draws in front.
		kObj.transform.localPosition = gameObject.transform.localPosition + new Vector3(0, 0, -1);
		
		List<LevelInfo> rListInfo = new List<LevelInfo>();
		rListInfo.Add(rInfo);
		
		kObj.GetComponent<UILevelInfo>().SetData(rListInfo, EBattleType.EBT_TuiTu, nBuyChallengeCountByType, 0);
	}
	
	#endregion
	
	#region 挑战数
	void OnBuyCount(GameObject kGo)
	{
		// 配置获取
		CSVHoliday.Item kCsvItem = Singleton<SYSHoliday>.Instance().GetHolidayConfigItem();
		// Buying is refused when the holiday config is missing, or with a notice once the purchase
		// count reaches nChallengeBuyCount.
		if (kCsvItem == null)
		{
			return;
		}
		// 是否还可购买
		int nPrice = kCsvItem.nPrice;
		int nCount = kCsvItem.nGetCount;
		int nMaxBuyCount = kCsvItem.nChallengeBuyCount;
		int nMaxPlayCount = kCsvItem.nChallengeCount;
		int nBuyCount = Singleton<SYSHoliday>.Instance().GetHolidayChallengeBuyCount();
		if (nBuyCount >= nMaxBuyCount)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Holiday21);
			return;
		}
		string strContent = string.Format(ConstString.UI_Holiday17, nPrice, nCount, nBuyCount, nMaxBuyCount, nMaxPlayCount);

		GameObject kObj = Singleton<UIManager>.Instance().ShowConfirmAskUI(strContent);
		// Confirm sends the purchase request; cancel closes the ask box.
		kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmBuyCount;
		kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
	}

	void OnConfirmBuyCount()
	{
		Singleton<SYSHoliday>.Instance().OnReqBuyChallengeCount();
	}

	void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}

	/// <summary>
	/// Also registered for MN_Holiday_RefreshData, so the counter redraws whenever that message is
	/// broadcast; the argument is not used.
	/// </summary>
	void RefreshChallengeCount(List<ComRewardPanelData> kData)
	{
		// 挑战次数在节日关卡情况下显示
		int nRemainCount = -1;
		// nRemainCount stays -1 outside holiday mode, which hides the counter.
		if (m_nType == (int)TUITUTYPE.HOLIDAY)
		{
			nRemainCount = Singleton<SYSHoliday>.Instance().GetHolidayChallengeCount();
		}
		// 正数则需刷新次数
		if (nRemainCount >= 0)
		{
			m_kObjChallengeCount.SetActive(true);
			int nDayCount = Singleton<SYSHoliday>.Instance().GetHolidayConfigItem().nChallengeCount;
			m_kLabChallengeCount.text = ConstString.ChallengeLeftTimes + " " + nRemainCount + "/" + nDayCount;
		}
		// 其他情况隐藏次数
		else
		{
			m_kObjChallengeCount.SetActive(false);
			m_kLabChallengeCount.text = string.Empty;
		}

		// 购买次数满后图片置灰
		int nBuyCount = Singleton<SYSHoliday>.Instance().GetHolidayChallengeBuyCount();
		CSVHoliday.Item csvItem = Singleton<SYSHoliday>.Instance().GetHolidayConfigItem();
		if (csvItem == null)
		{
			return;
		}
		// The buy button is tinted 50% grey once purchases are used up, and white otherwise.
		if (nBuyCount >= csvItem.nChallengeBuyCount)
		{
			m_kTexBuyCount.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		}
		else
		{
			m_kTexBuyCount.color = Color.white;
		}
	}
	#endregion

	#region 副本类型切换

	void OnSwitchGuanQiaType(GameObject kGo)
	{
		// Toggles between story and elite; switching to elite is refused with a notice while that
		// system is locked. Any other mode keeps its value and only refreshes.
		if (m_nType == (int)TUITUTYPE.ELITE)
		{
			m_nType = (int)TUITUTYPE.NORMAL;
		}
		else if (m_nType == (int)TUITUTYPE.NORMAL)
		{
			if (!SYSInfoSystem.Instance().IsOpened(ms_nLevelsPerPage, false))
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(SYSInfoSystem.Instance().GetSystemOpenDesc(ms_nLevelsPerPage));
				return;
			}
			m_nType = (int)TUITUTYPE.ELITE;
		}

		// The chosen mode is saved before RefreshUI rebuilds the chapter range and page for it.
		Singleton<SYSLevelSystem>.Instance().SetLastTuiTuType(m_nType);

		RefreshUI();
	}

	void RefreshBtnSwitchState()
	{
		// Skipped while the switch button is hidden, as it is in holiday mode.
		if (m_kBtnSwitch.activeSelf)
		{
			for (int i = 0; i < m_kBtnSwitchState.Length; i++)
			{
				m_kBtnSwitchState[i].SetActive(m_nType == i);
			}
		}
	}

	#endregion

	#region 宝箱奖励
	void RefreshRewardBox()
	{
		// The chapter's map number, read from its first level row, selects the phase rewards and
		// the claim state.
		int nStart = m_nCurChapter * ms_nLevelsPerPage + m_nType * ms_nTaskTypeIDInterval;
		CSVLevel.Item levelItem = CSVLevel.Instance().GetItem(nStart);
		if (levelItem == null)
		{
			return;
		}

		// 根据章节Id获取领取需求信息
		int nMapId = levelItem.nMap;
		m_kListRegionItem = SYSInfoSystem.Instance().GetPhaseRewardCsvItem(ERewardBoxType.ERB_TUITU, nMapId);

		// The slider box is created once and then reused for each chapter and refresh.
		if (m_kSliderBox == null)
		{
			m_kSliderBox = Singleton<UIManager>.Instance().GetNormalSliderBoxUI(m_kPanelContent);
		}
		Vector3 kStartPos = new Vector3(-322, -258, -10);
		m_kSliderBox.SetSliderType(0, "ProgressBarBg02", "ProgressBarFg11", false);
		m_kSliderBox.SetData(m_kListRegionItem, m_nCurTotalStars, Singleton<SYSLevelSystem>.Instance().GetTuituRewardState(nMapId), kStartPos, 680, OnReqTuituRewardBox);
		m_kSliderBox.SetRewardData(nMapId);

		// Shows stars gained on this page against the fixed 60-star chapter total.
		m_kLabelPrompt.text = m_nCurTotalStars + "/" + ms_nTotalChapterStar;
	}

	void OnReqTuituRewardBox(int nMapId, int nCSVId)
	{
		CSVPhaseReward.Item csvItem = CSVPhaseReward.Instance().GetItem(nCSVId);
		if (csvItem == null)
		{
			return;
		}
		
		// 领取过该奖励的话不进入服务器流程不再刷新ui
		if (Singleton<SYSLevelSystem>.Instance().HasGetReward(csvItem.nIndex))
		{
			return;
		}

		GameEvent gameEvent = new GameEvent();
		gameEvent.intparam = new List<int>();
		gameEvent.intparam.Add(csvItem.id);
		// 发送协议给到服务器，则关闭界面输入
		Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_TUITU_REWARD_REQUEST);
		// Screen input is disabled while waiting for the server's reply to the request sent above.
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForGameEvent(10, 0f, 5f, 0, 0);
	}
	#endregion
}
