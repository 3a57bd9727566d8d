/*
 * Shows a timed notice for the guild team battle in one of three modes chosen by SetData. The
 * modes are waiting in the queue with elapsed time shown, a ready countdown before entering the
 * fight, and a penalty countdown. SetData sets the labels, buttons and click handlers for the mode
 * and stores the mode's reference time. Update then polls three dirty flags that can close the
 * notice, and refreshes the time label for the current mode. Closing goes through OnClose, which
 * tells UIManager and destroys this object.
 */
using UnityEngine;
using sanguoprotocol;

public class UITeamBattleWaitTime : MonoBehaviour
{
    public UILabel m_kLabTime;

    public UILabel m_kLabTitle;

    public GameObject m_kBtnLeft;

    public GameObject m_kBtnRight;

    public UILabel m_kLabLeft;

    public UILabel m_kLabRight;

    /// <summary>
    /// Reference server time. It holds the start of waiting in Waiting mode, the countdown base in
    /// Fight mode and the end time in Punish mode.
    /// </summary>
    private uint m_nTime;

    private ENoticeType m_eType;
	
	private const int Max_Waiting_Time = 30;
	
	/// <summary>
	/// Set once Fight mode has auto-entered, so the enter request is sent only once and the label
	/// stops updating.
	/// </summary>
	private bool bEnterFlag = false;
	
	private int m_nStartFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_Start);
	
	private int m_nCancelFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattleCancelTeam);
	
	private int m_nSingleCancelFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattleCancelTeamSingle);

    /// <summary>
    /// SetData's int argument maps onto these values as 0, 1 and 2. Any other value sets nothing,
    /// and m_eType keeps its default, ENT_Waiting.
    /// </summary>
    private enum ENoticeType
    {
        ENT_Waiting = 0,
        ENT_Fight,
        ENT_Punish,
    }

    public void SetData(uint time, int nType)
    {
        int nEnumType = nType;

        switch ((ENoticeType)nEnumType)
        {
            // In Waiting mode only the leader sees the left cancel-apply button (see
            // CheckIdentity). The start-flag snapshot is retaken here, so only a start after this
            // call closes the notice.
            case ENoticeType.ENT_Waiting:
                m_nTime = time;
                m_kLabTitle.text = ConstString.UI_TeamBattle_Notice20;
                CheckIdentity();
                m_kBtnRight.SetActive(true);
                m_kLabLeft.text = ConstString.UI_TeamBattle_Notice21;
                m_kLabRight.text = ConstString.UI_TeamBattle_Notice22;
                UIEventListener.Get(m_kBtnLeft).onClick += OnQuitList;
                UIEventListener.Get(m_kBtnRight).onClick += OnClose;
                m_eType = ENoticeType.ENT_Waiting;
				m_nStartFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_Start);
                break;
            case ENoticeType.ENT_Fight:
                m_nTime = time;
                m_kLabTitle.text = ConstString.UI_TeamBattle_Notice23;
                m_kBtnLeft.SetActive(true);
                m_kLabLeft.text = ConstString.UI_TeamBattle_Notice26;
				
				UIEventListener.Get(m_kBtnLeft).onClick += OnEnterDelay;
				
				// The right enter-now button is added only outside the two battlefield scenes;
				// inside them only the delay button is wired.
				if( Game.Instance().GetCurScene()!=ELevel.LVL_BattleField_0 
					&& Game.Instance().GetCurScene()!=ELevel.LVL_BattleField_1)
				{
					m_kBtnRight.SetActive(true);
					
	                m_kLabRight.text = ConstString.UI_TeamBattle_Notice25;
					
					UIEventListener.Get(m_kBtnRight).onClick += OnEnterImmediately;
				}
                m_eType = ENoticeType.ENT_Fight;
                break;

            case ENoticeType.ENT_Punish :
                m_nTime = time;
                m_kLabTitle.text = ConstString.UI_TeamBattle_Notice47;
                m_kBtnLeft.SetActive(false);
                m_kBtnRight.SetActive(true);
                m_kLabRight.text = ConstString.OK;
                // With the left button hidden, the right one moves to the midpoint of both
                // buttons' x. For example, left at -100 and right at 100 puts it at 0.
                m_kBtnRight.transform.localPosition = new Vector3((m_kBtnRight.transform.localPosition.x + m_kBtnLeft.transform.localPosition.x) * 0.5f, m_kBtnRight.transform.localPosition.y, m_kBtnRight.transform.localPosition.z);
                UIEventListener.Get(m_kBtnRight).onClick += OnClose;
                m_eType = ENoticeType.ENT_Punish;
                break;
        }
    }
	
	void CheckIdentity()
	{
		SCNotifyGlobalRoomInfo kInfo = Singleton<SYSGuildTeamBattleSystem>.Instance().GetTeamInfo();
		
		// Without room info, the left button keeps its current state.
		if(kInfo == null) return;
		
		if(kInfo.master_id == PlayerData.Instance().GetPlayerID())
		{
			m_kBtnLeft.SetActive(true);
		}
		else
		{
			m_kBtnLeft.SetActive(false);	
		}
	}
	
	void Start ()
    {
	}

	void Update ()
    {
		int nStartFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_Start);
		
		// A start change closes the notice only in Waiting mode; in other modes the snapshot is
		// left unchanged.
		if(m_nStartFlag != nStartFlag)
		{
			if(m_eType == ENoticeType.ENT_Waiting)
			{
				m_nStartFlag = nStartFlag;
				
            	OnClose(null);
			}
		}
		
		int nCancelFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattleCancelTeam);
		
		if(m_nCancelFlag != nCancelFlag)
		{
            // A team cancel reopens the team-battle UI before this notice closes.
            Singleton<UIManager>.Instance().ShowTeamBattleUI();
			
			m_nCancelFlag = nCancelFlag;
			
            OnClose(null);
		}
		
		int nSingleCancelFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattleCancelTeamSingle);
		
		if(m_nSingleCancelFlag != nSingleCancelFlag)
		{
			m_nSingleCancelFlag = nSingleCancelFlag;
			
            OnClose(null);
		}
		
        // Destroy takes effect at the end of the frame, so the time label is still updated here
        // after an OnClose above.
        if (m_eType == ENoticeType.ENT_Waiting)
        {
            OnUpdateRewardTime();
        }
        else if (m_eType == ENoticeType.ENT_Fight)
        {
            OnUpdateReadyTime();
        }
        else if (m_eType == ENoticeType.ENT_Punish)
        {
            OnUpdatePunishTime();
        }
	}
	
	void OnEnable()
    {
	}

    void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseTeamBattleWaitingUI();

        GameObject.Destroy(gameObject);
    }
	
	void OnQuitList(GameObject kGo)
    {
        GameObject kObj = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_TeamBattle_Notice41);

        kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnLeaveTeamConfirm;

        kObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
	}
	
	void OnLeaveTeamConfirm()
	{
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqCancelApply();
	}
	
    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnUpdateRewardTime()
    {
        // m_nTime is unsigned, so this skips only when it is 0.
        if (m_nTime <= 0) return;

        // Elapsed time since m_nTime; a value of zero or less shows the Notice18 text instead.
        long lTime = (long)Singleton<UT_TimeSystem>.Instance().GetServerTime() - m_nTime;

        if (lTime > 0)
        {
            m_kLabTime.text = UT_TimeSystem.GetFormatTime(Singleton<UT_TimeSystem>.Instance().GetServerTime() - m_nTime); ;
        }
        else
        {
            m_kLabTime.text = ConstString.UI_TeamBattle_Notice18;
        }
    }

    void OnUpdateReadyTime()
    {
        // Remaining time is 30 minus the elapsed time. For example, m_nTime 1000 and server time
        // 1012 gives 18. At 0 or below, the enter request is sent once and the label is no longer
        // written.
        long lTime = Max_Waiting_Time - ((long)Singleton<UT_TimeSystem>.Instance().GetServerTime() - m_nTime);

        if (lTime <= 0 && !bEnterFlag)
        {
            OnEnterImmediately(null);

            bEnterFlag = true;
        }
		
		if(bEnterFlag) return;
		
        m_kLabTime.text = string.Format(ConstString.UI_TeamBattle_Notice24, lTime);
    }

    void OnUpdatePunishTime()
    {
        if (m_nTime <= 0) return;

        // Remaining time until m_nTime; once it reaches 0, the notice closes itself.
        long lTime = m_nTime - (long)Singleton<UT_TimeSystem>.Instance().GetServerTime();

        if (lTime > 0)
        {
            m_kLabTime.text = UT_TimeSystem.GetFormatTime(m_nTime - Singleton<UT_TimeSystem>.Instance().GetServerTime());

        }
        else
        {
            OnClose(null);
        }
    }
	
	void OnEnterDelay(GameObject kGo)
	{
		// Choosing to enter later just closes the notice; no request is sent.
		OnClose(null);
	}
	
	void OnEnterImmediately(GameObject kGo)
	{
        //请求匹配信息
        GameEvent request = new GameEvent();

        // Sends an empty request of type CS_REQ_GLOBAL_WAR_INFO.
        Game.Instance().GetNetMsgSender().Send(request, ProtocolType.CS_REQ_GLOBAL_WAR_INFO);

        SCNotifyGlobalRoomInfo roomInfo = Singleton<SYSGuildTeamBattleSystem>.Instance().GetTeamInfo();

        if (roomInfo == null) return;
	}
}
