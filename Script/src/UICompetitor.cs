/*
 * Drives a competitor ranking screen: a 12-row leaderboard, a battle-report log, the player's own
 * summary and a timed match-finding panel. Start builds the row and portrait widgets, sends the
 * first rank and battle requests through SYSCompetitor and records a baseline target dirty flag.
 * Update then polls PlayerData dirty flags to redraw, re-sends requests on timers and advances the
 * matching state. Matching goes from searching (after the find button) to found (when the target
 * dirty flag changes) to a battle request after the countdown. A cancel flag on SYSCompetitor
 * returns it to idle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using sanguoprotocol;

public class UICompetitor : MonoBehaviour
{
    /// 最大武将个数
    private const int ms_nMaxWJCount = 5;
    /// 刷新时间cd
    private const int ms_nCDTime = 5;
    /// <summary>
    /// Number of leaderboard rows built in Start; rank entries beyond this count are never shown.
    /// </summary>
    private const int ms_nMaxRankItemCount = 12;

    public UILabel m_kMyName;
    public UILabel m_kMyLevel;
    public UILabel m_kMyPoint;
    public UILabel m_kBattleInfo;
    public UITexture m_kTexHead;
    private UIPlayerAvatarIcon m_kHeadIcon;
    public GameObject m_kGrid;
    
    public UILabel m_kLabTargetZhanliLevel;
    public UILabel m_kLabArenaLevel;
    public UILabel m_kLabFindName;
    public UILabel m_kLabTimeCount;
    /// <summary>
    /// Lineup slot containers and name labels for the matched target. Loops index both arrays up to
    /// ms_nMaxWJCount, and a label is used whenever its slot is non-null.
    /// </summary>
    public GameObject[] m_kWujiangItems = new GameObject[ms_nMaxWJCount];
    public UILabel[] m_kLabWuJiang = new UILabel[ms_nMaxWJCount];

    /// <summary>
    /// Filled in Start with one portrait parented into each lineup slot.
    /// </summary>
    private UIPortraitById[] m_kHeadItems = new UIPortraitById[ms_nMaxWJCount];


    public GameObject m_kPanelFindTarget;
    public GameObject m_kBtnHelp;
    public GameObject m_kPanelFindIcom;
    public GameObject m_kPanelFindObj;
    public GameObject m_kBtnEmbattle;
    public GameObject m_kBtnFindTarget;

    public GameObject m_kPanelRoot;

    private UICompetitorRankItem[] m_kItems = new UICompetitorRankItem[ms_nMaxRankItemCount];
    public GameObject m_kItemBase;

    public GameObject m_kBtnMatchClose;

    public UILabel    m_kLabText;

    /// <summary>
    /// Server-time seconds of the last battle-info and rank-info requests, which Update uses to
    /// space out repeat requests.
    /// </summary>
    private ulong     m_uiLastReqBattleTime;
    private ulong     m_uiLastReqRankTime;

	public GameObject m_kBtnReward;
	public UILabel m_kLabRestTime;


    void Start()
    {
        m_kPanelFindTarget.SetActive(false);

        UIEventListener.Get(m_kBtnEmbattle).onClick         += OnBtnEmbattle;
        UIEventListener.Get(m_kBtnFindTarget).onClick       += OnBtnFindTarget;
        UIEventListener.Get(m_kBtnMatchClose).onClick       += OnMatchClose;
        UIEventListener.Get(m_kBtnHelp).onClick              += OnHelp;
		UIEventListener.Get(m_kBtnReward).onClick            += OnShowReward;
        // Clones the template row under the grid and hides each clone until refreshUI fills it.
        // The template is destroyed right after, so this loop must run before that.
        for (int i = 0;i < ms_nMaxRankItemCount;++i )
        {
            GameObject kObj = NGUITools.AddChild(m_kGrid.gameObject, m_kItemBase);
            m_kItems[i] = kObj.GetComponent<UICompetitorRankItem>();
            if (m_kItems[i] != null)
            {
                m_kItems[i].gameObject.SetActive(false);
            }
        }
        
        m_kGrid.GetComponent<UIGrid>().repositionNow = true;
        GameObject.Destroy( m_kItemBase );

        Singleton<UIManager>.Instance().AddTitleToPanel(m_kPanelRoot, false, ERewardType.RT_Money, ERewardType.RT_Junling,ERewardType.RT_CardSoul);

        Singleton<SYSCompetitor>.Instance().ReqBattleInfo();
        Singleton<SYSCompetitor>.Instance().ReqRankInfo();
        // Draws from whatever PlayerData already holds; the replies to the two requests arrive
        // later and are picked up through dirty flags in Update.
        refreshUI();

        m_uiLastReqBattleTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
        m_uiLastReqRankTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();


        for ( int i = 0; i < ms_nMaxWJCount; ++i )
        {
            m_kHeadItems[i] = UICardFactory.GetUIPortraitById();
            UIManager.AddChild( m_kWujiangItems[i], m_kHeadItems[i].gameObject );            
        }

        // Baseline for the target flag, so target data that is already present does not open the
        // found panel on the first Update.
        m_kDataDirtyFlag = PlayerData.Instance().GetDataDirtyFlag( DataTypeIndex.DTI_CompetitorTarget );

        ShowPlayerAvatarIcon();
    }

    /// <summary>
    /// These start at zero, so the first Update redraws unless both dirty flags are still zero.
    /// </summary>
    private int m_iRankDirtyFlag;
    private int m_iBattleDirtyFlag;

    private int m_kDataDirtyFlag;

    void Update()
    {
        int iRankDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CompetitorRankInfo);
        int iBattleDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CompetitorBattleInfo);
        if (iRankDirtyFlag != m_iRankDirtyFlag || iBattleDirtyFlag != m_iBattleDirtyFlag)
        {
            m_iRankDirtyFlag = iRankDirtyFlag;
            m_iBattleDirtyFlag = iBattleDirtyFlag;
            refreshUI();
        }

        ulong iCurTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
        // Battle info is re-requested once more than 5 seconds of server time have passed, and
        // rank info once more than 180 have.
        if (iCurTime - m_uiLastReqBattleTime > 5)
        {
            Singleton<SYSCompetitor>.Instance().ReqBattleInfo();
            m_uiLastReqBattleTime = iCurTime;
        }
        if (iCurTime - m_uiLastReqRankTime > 180)
        {
            Singleton<SYSCompetitor>.Instance().ReqRankInfo();
            m_uiLastReqRankTime = iCurTime;
        }

        // A change in this flag means a new match target arrived; the panel is redrawn before the
        // new flag value is stored.
        int iDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_CompetitorTarget);
        if (m_kDataDirtyFlag != iDirtyFlag )
        {
            RefreshTargetPanel();
            m_kDataDirtyFlag = iDirtyFlag;
        }        

        UpdateTargetPanel();

        if ( m_kPanelFindIcom.activeSelf )
        {
            UpdateText();
        }

		UpdateTime();
    }

	private void UpdateTime()
	{
		ArenaTotalRank data = PlayerData.Instance().GetDataObject<ArenaTotalRank>(DataTypeIndex.DTI_CompetitorRankInfo);
		if (data == null) {
			return;		
		}

		ulong iServerTime = Singleton<UT_TimeSystem>.Instance ().GetServerTime ();
		// Unsigned subtraction: once the close time has passed, the result wraps to a very large
		// value that fails the upper bound, so the notice text is shown. A result of zero also
		// shows the notice.
		ulong iOpenTime = data.iCloseTime - iServerTime;

		if ( iOpenTime > 0 && iOpenTime < 30758400 )
		{
			string strOpenTime = UT_TimeSystem.GetFormatTime(iOpenTime);
			m_kLabRestTime.text = string.Format(ConstString.UI_CupCountry_RemainingTime, strOpenTime);
		}
		else
		{
			m_kLabRestTime.text = ConstString.UI_WorldCup_Notice17;
		}
	}

    private bool bFlag = false;
    
    /// <summary>
    /// Restarts the search notice with a typewriter effect at 10 characters per second. Clearing
    /// bFlag and setting it again through Invoke 5 seconds later replays it every 5 seconds while
    /// the searching icon is shown.
    /// </summary>
    void UpdateText()
    {
        if ( bFlag )
        {
            m_kLabText.text = ConstString.UI_Arena_FindEnemy_Notice;
            TypewriterEffect kComponent = m_kLabText.gameObject.AddComponent<TypewriterEffect>();
            kComponent.charsPerSecond = 10;
            bFlag = false;
            Invoke("ChangeFlagAuto", 5.0f);
        }
    }

    void ChangeFlagAuto()
    {
        bFlag = true;
    }

    /// <summary>
    /// Called with true when a search starts and with false when a target is shown.
    /// </summary>
    void ChangeFlag(bool flag = true )
    {
        bFlag = flag;
    }

    /// <summary>
    /// Redraws the player summary, the leaderboard and the battle log from current data. It is
    /// called from Start and whenever the rank or battle dirty flag changes.
    /// </summary>
    void refreshUI()
    {
        
        m_kMyName.text = PlayerData.Instance().GetPlayerName();
        m_kMyLevel.text = ConstString.UI_Arena_Adv_BattalLevel_Title + SYSInfoSystem.Instance().GetMyZhanliLevelTitle();
        m_kMyPoint.text = ConstString.UI_CupTeam_GamePoint + "[fed655] " + Singleton<SYSCompetitor>.Instance().m_iCompetitotPoint.ToString();

        // All rows are hidden first, so rows beyond the received rank count stay hidden; each
        // row's SetData reactivates it.
        for (int i = 0; i < ms_nMaxRankItemCount; i++)
        {
            if (m_kItems[i] != null)
            {
                m_kItems[i].gameObject.SetActive(false);
            }
        }

        ArenaTotalRank data = PlayerData.Instance().GetDataObject<ArenaTotalRank>(DataTypeIndex.DTI_CompetitorRankInfo);
        
        if (data != null && data.kTotalRank != null)
        {
            for (int i = 0; i < ms_nMaxRankItemCount && i < data.kTotalRank.Count; i++)
            {
                ArenaTotalRankData rank_data = data.kTotalRank[i];
                if (m_kItems[i]!=null && rank_data!=null)
                {
                    // Displayed ranks are 1-based, so list entry 0 shows as rank 1.
                    m_kItems[i].SetData(i + 1, rank_data.strName, rank_data.iTotalValue.ToString());
                }
            }
        }
        m_kGrid.GetComponent<UIGrid>().repositionNow = true;

        //战报
        m_kBattleInfo.text = string.Empty;
        string strBattleInfo = string.Empty;
        int nRecordCount = Singleton<SYSCompetitor>.Instance().m_kBattleRecordList.Count;
        // Writes one formatted line per record, each followed by a newline, including the last.
        for (int i = 0; i < nRecordCount; i++)
        {
            CompetitorData rData = Singleton<SYSCompetitor>.Instance().m_kBattleRecordList[i];
            string tempTS = string.Empty;

            tempTS = _GetBattleInfoString(rData);

            strBattleInfo += tempTS + "\n";
        }
        m_kBattleInfo.text = strBattleInfo;
    }

    /// <summary>
    /// Picks the message template for a record from CSVCompetitorTextInfo and fills it as {0}
    /// winner, {1} loser, {2} streak count and {3} points. With no matching row, the default
    /// UI_Competitor_Battle_Info template is used.
    /// </summary>
    private string _GetBattleInfoString(CompetitorData rData)
    {
        string tempTS = string.Empty;

        string szInfo = ConstString.UI_Competitor_Battle_Info;

        if (rData.type == 0)
        {
            int iNum = 0;

            // For type 0, a row with nParam 1 is taken at once when the streak is exactly 1.
            // Otherwise the matching row with the largest nParam not above the streak wins: for
            // rows 1, 3 and 5 and a streak of 4, the row with 3 is used, whatever the iteration
            // order.
            foreach (KeyValuePair<int,CSVCompetitorTextInfo.Item> cMsg in CSVCompetitorTextInfo.Instance().m_kItems)
            {
                CSVCompetitorTextInfo.Item item = cMsg.Value;
                if (item.nType == rData.type && item.nParam == 1 && rData.iStreakWinCount==1)
                {
                    szInfo = item.strText;
                    break;
                }
                else if (item.nType == rData.type && iNum < item.nParam && item.nParam <= rData.iStreakWinCount)
                {
                    szInfo = item.strText;
                    iNum = item.nParam;
                }
            }

            tempTS = string.Format(szInfo, rData.strWinName, rData.strLoseName, rData.iStreakWinCount, rData.iPoint);
        }
        else
        {
            int iNum = 0;

            // Other types use the same largest-threshold rule without the early exit.
            foreach (KeyValuePair<int, CSVCompetitorTextInfo.Item> cMsg in CSVCompetitorTextInfo.Instance().m_kItems)
            {
                CSVCompetitorTextInfo.Item item = cMsg.Value;
                if (item.nType == rData.type && iNum < item.nParam && item.nParam <= rData.iStreakWinCount)
                {
                    szInfo = item.strText;
                    iNum = item.nParam;
                }
            }

            tempTS = string.Format(szInfo, rData.strWinName, rData.strLoseName, rData.iStreakWinCount, rData.iPoint);
        }

        return tempTS;
    }

    void OnBtnEmbattle(GameObject go)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BUDUI, 1);
    }

    /// <summary>
    /// Outside the opened stage, this only shows the season's time notice. Otherwise the panel
    /// enters the searching state, and UpdateTargetPanel sends the first find request once more
    /// than ms_nCDTime seconds have passed since this press.
    /// </summary>
    void OnBtnFindTarget(GameObject go)
    {
        if (Singleton<SYSCompetitor>.Instance().GetWorldCupStage()!=ECompetitorStage.ECOMP_STAGE_OPENED)
        {
            CSVCompetitorInfo.Item kItem = CSVCompetitorInfo.Instance().GetItem(Singleton<SYSCompetitor>.Instance().m_iSeasonID);
            if (kItem != null)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(kItem.strPrimaryTime);
            }
            return;
        }
        m_kPanelFindTarget.SetActive(true);
        m_kPanelFindIcom.SetActive(true);
        m_kBtnMatchClose.gameObject.SetActive(true);
        ChangeFlag();
        m_kPanelFindObj.SetActive(false);
        m_iFindTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
        m_bFind = false;
    }

    /// <summary>
    /// True while a found target is on screen and the battle countdown runs. m_iFindTime times find
    /// requests and m_iRefreshTime times the battle countdown.
    /// </summary>
    private bool m_bFind = false;
    ulong m_iRefreshTime;
    ulong m_iFindTime;

    /// <summary>
    /// Switches the panel to the found state and fills in the target's lineup, battle level, arena
    /// level and name.
    /// </summary>
    void RefreshTargetPanel()
    {
        m_kPanelFindTarget.SetActive(true);
        m_kPanelFindObj.SetActive(true);
        m_kPanelFindIcom.SetActive(false);
        m_kBtnMatchClose.gameObject.SetActive(false);
        ChangeFlag( false );

        for (int i = 0; i < ms_nMaxWJCount; i++)
        {
            if (m_kWujiangItems[i] != null)
            {
                m_kWujiangItems[i].gameObject.SetActive(false);
                m_kLabWuJiang[i].gameObject.SetActive(false);
            }
        }

        ArenaBattleInfo data = PlayerData.Instance().GetDataObject<ArenaBattleInfo>(DataTypeIndex.DTI_CompetitorTarget);
        // Missing data leaves the panel open with every lineup slot hidden and m_bFind unchanged.
        if (data == null || data.iCardID == null)
        {
            return;
        }

        for (int i = 0; i < data.iCardID.Count && i < ms_nMaxWJCount;++i )
        {
            if (m_kWujiangItems[i] == null)
            {
                continue;
            }
            // A card id of zero or less marks an empty slot.
            if (data.iCardID[i] > 0)
            {
                m_kWujiangItems[i].gameObject.SetActive(true);
                // Full troop data is used when the list has an entry at this index; otherwise the
                // portrait is set from the id alone.
                if (data.kTroopInfo != null && data.kTroopInfo.Count > i)
                {
                    m_kHeadItems[i].SetCard( SYSCardSystem.ParseOneCardFromProto( data.kTroopInfo[i]) );
                }
                else
                {
                    m_kHeadItems[i].SetId(data.iCardID[i]);
                }
                m_kHeadItems[i].gameObject.SetActive(true);
                string strAbValue = string.Empty;
                // The advancement prefix is added only for ids below WarriorDef.ms_nMaxCardID and
                // levels 1 to 3, which index ms_strAdvLevel at level minus one; for example, level
                // 2 reads entry 1.
                if (data.iCardID[i] < WarriorDef.ms_nMaxCardID && data.iCardAdvLevel.Count > i && 0 < data.iCardAdvLevel[i] && data.iCardAdvLevel[i] < 4)
                {
                    strAbValue = UTF8String.ms_strAdvLevel[data.iCardAdvLevel[i] - 1];
                    strAbValue += ConstString.CardNameDot;
                }

                m_kLabWuJiang[i].text = strAbValue + CSVUtility.GetWarriorName(data.iCardID[i]);
                m_kLabWuJiang[i].gameObject.SetActive(true);
            }
            else
            {
                m_kWujiangItems[i].gameObject.SetActive(false);
            }
        }
        m_kLabTargetZhanliLevel.text = ConstString.UI_Arena_Adv_BattalLevel_Title + SYSInfoSystem.Instance().GetZhanliTitle( data.iZhanli );

        CSVArenaLevel.Item kArenaLvItem = CSVArenaLevel.Instance().GetItem( data.iArenaLevel );
        // Without a matching arena level row, the method stops here, so the countdown start time
        // and m_bFind are not set.
        if ( kArenaLvItem == null)
        {
            return;
        }
        m_kLabArenaLevel.text = ConstString.UI_Arena_Adv_Level + kArenaLvItem.strName;

        m_iRefreshTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();

        // Empty or single-space names are replaced by a random name; Random.Range with int bounds
        // returns 1 to 5.
        if ( data.strName != string.Empty && data.strName != " " )
            m_kLabFindName.text = data.strName;
        else
            m_kLabFindName.text = SYSNameSystem.Instance().GetRandomName( UnityEngine.Random.Range(1, 6) );
        m_bFind = true;
    }

    /// <summary>
    /// Handles a pending cancel first. Then, while the panel is shown, it either re-sends find
    /// requests every ms_nCDTime seconds during searching or counts down to the battle request once
    /// a target is found.
    /// </summary>
    void UpdateTargetPanel()
    {
        if ( Singleton<SYSCompetitor>.Instance().m_bCancelFind )
        {
            // On cancel, the panel closes only in the searching state, because a shown target
            // keeps it open; the cancel flag is consumed either way.
            if ( m_kPanelFindTarget && !m_kPanelFindObj.activeSelf )
            {
                m_kPanelFindTarget.SetActive(false);
            }
            Singleton<SYSCompetitor>.Instance().m_bCancelFind = false;
            m_bFind = false;
        }

        if ( !m_kPanelFindTarget.activeSelf )
        {
            return;
        }

        ulong iCurTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
        if ( !m_bFind )
        {
            if (iCurTime - m_iFindTime > ms_nCDTime)
            {
                Singleton<SYSCompetitor>.Instance().ReqFindTarget();
                m_iFindTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
                m_iRefreshTime  = Singleton<UT_TimeSystem>.Instance().GetServerTime();
                string szCountDown = string.Format(ConstString.ArenaCountDown, ms_nCDTime);
                m_kLabTimeCount.text = szCountDown;
                m_kLabTimeCount.gameObject.SetActive(true);
            }
        }
        else
        {
            // Example: 3 seconds after the target appeared, the label shows 5 - 3 = 2. It is
            // hidden when the battle request goes out after more than 5 seconds.
            int iTimeCost = (int)(iCurTime - m_iRefreshTime);
            string szCountDown = string.Format(ConstString.ArenaCountDown, ms_nCDTime - iTimeCost);
            m_kLabTimeCount.text = szCountDown;
            if (iCurTime - m_iRefreshTime > ms_nCDTime)
            {
                Singleton<SYSCompetitor>.Instance().ReqDoBattle();
                m_iRefreshTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
                m_kLabTimeCount.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sends a cancel only in the searching state; the panel closes later in UpdateTargetPanel once
    /// m_bCancelFind is set.
    /// </summary>
    void OnMatchClose(GameObject go)
    {
        if (m_kPanelFindTarget.activeSelf && !m_kPanelFindObj.activeSelf && !m_bFind)
        {
            Singleton<SYSCompetitor>.Instance().ReqCancelFindTarget();
        }
    }

    /// <summary>
    /// Ignored while a found target counts down; during searching it cancels the search, and in any
    /// other state it closes the screen.
    /// </summary>
    void OnTitleReturn()
    {
        if (m_kPanelFindTarget.activeSelf && m_kPanelFindObj.activeSelf && m_bFind)
        {
            return;
        }
        else if (m_kPanelFindTarget.activeSelf && !m_kPanelFindObj.activeSelf && !m_bFind)
        {
            Singleton<SYSCompetitor>.Instance().ReqCancelFindTarget();
        }
        else
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Competitor);
        }
    }

    void OnHelp(GameObject go)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP,false,46,0);
    }

	void OnShowReward( GameObject kGo )
	{
		GameObject kObject = Singleton<UIManager>.Instance().ShowRewardTexUI ("WorldCup_Reward");
		if (kObject != null) {
			// Places the reward UI at a z 2 units lower than this screen's local z.
			kObject.transform.localPosition = new Vector3(0, 0, gameObject.transform.localPosition.z - 2);
		}
	}

    /// <summary>
    /// Creates the avatar icon only once, under the head texture's parent at a fixed offset; later
    /// calls only refresh it with the player's own avatar data.
    /// </summary>
    private void ShowPlayerAvatarIcon()
    {
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kTexHead.gameObject.transform.parent.gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-100f, 7f, -1f);
            m_kHeadIcon.gameObject.SetActive(true);
        }
        m_kHeadIcon.SetData(Singleton<SYSPlayerAvatarIconSystem>.Instance().GetSelfAvatarData());
    }
}
