/*
 * Runs the lottery-stone draw screen as a small state machine. Awake resolves the lottery-stone
 * activity and wires the buttons. The MN_LotStoneResult message then drives the playback: panel 1
 * plays a sped-up first-panel clip, and panel 2 first plays a transition clip and then swaps to
 * the second panel. Update watches for the active panel's animation to stop, plays a finishing
 * effect and moves the step to Result. Separately, timed Invoke calls to FinishAnimation hide the
 * effects, refresh the counters and post the reward notice. Ticket draws go through a confirm
 * dialog. Luck-point draws need a full luck bar.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UILotteryStone : MonoBehaviour 
{
	private enum Step
	{
		None = 0,
		Start,
		First,
		Second,
		Result,
		End,
	}

	private GameObject		m_kCardShop;
	public	GameObject		m_kFinger;
	public  GameObject      m_kLotteryMultiBtn;
	public  GameObject      m_ShowMultiType;
	public  UILabel         m_kLotMultiLab;
	public	UILabel			m_kLabNeedCount;
	public  UITexture       m_kTexNeedResource;
	
	/// <summary>
	/// Number of tickets spent per draw. Its value is also cast to ELotStoneMultiNum, so it must
	/// stay equal to one of that enum's values.
	/// </summary>
	private int				m_nConsumeNum		= 1;
	private int             m_nMaxLuckPoint     = 0;
	private int             m_nLuckPoint        = 0;

	public  GameObject      m_kLuckButton;
	public  UISlider        m_kLuckPointBar;

	public	UILabel			m_lLuckPoint;
	public	UILabel			m_lMAXLuckPoint;

	public  GameObject		FirstPanel;
	public  GameObject		kGameObject_Start;
	public  GameObject      m_First_Animation;
    public  Animation       m_First_Anim_OutSide;

	public	AnimationClip[] m_kFirstPanelClips	= new AnimationClip[10];

	public  GameObject		SecondPanel;
	public  GameObject      kGameObject_Start_Second;
	public  GameObject		m_Second_Animation;
	public  GameObject      m_Second_Anim_OutSide;

	public 	AnimationClip[] m_kSecondPanelClips	= new AnimationClip[5];

	public List<GameObject> m_kListFx           = new List<GameObject>();

	private Step            m_eStep             = Step.None;
	private float           m_fTmpTime          = 0.0f;
	private int             m_nActivityID       = -1;

	/// <summary>
	/// Playback speed applied to the first-panel clips and the outer first-panel animation, making
	/// them run five times faster.
	/// </summary>
	private float m_fTimeScale = 5.0f;

	private SYSActivityLotteryStone m_kActLotStone = null;



	void Awake()
	{
		InitUI();
	}

	// Use this for initialization
	void Start () 
	{
		// Start runs after Awake, so InitUI has already resolved the activity used below.
		m_fTmpTime = 0.0f;
		m_eStep = Step.Start;
		RenderUtility.LoadUITexture(m_kTexNeedResource, SYSInfoSystem.Instance().GetResourceTextureName(ERewardType.RT_LotTicket, 0, -1), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

		if (null != m_kActLotStone)
		{
			m_nMaxLuckPoint = m_kActLotStone.GetMaxLuckPoint();
			m_lMAXLuckPoint.text = "/" + m_nMaxLuckPoint.ToString();
		}
		refreshUI();
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateLuckBtnFx();

		if(m_eStep == Step.First)
		{
			// Changing the step is what stops this branch from firing again next frame.
			// StartCoroutine runs ShowLotResult up to its first yield straight away, so
			// Step.Result is set before this frame ends.
			if(IsAnimationFinish(EPanelNum.EPN_One))
			{
				PlayEffect(ELotPanelFX.ELPFX_SilverPoint);
				StartCoroutine(ShowLotResult());
				return;
			}
		}

		if(m_eStep == Step.Second)
		{
			if(IsAnimationFinish(EPanelNum.EPN_Two))
			{
				PlayEffect(ELotPanelFX.ELPFX_GoldPoint);
				StartCoroutine(ShowLotResult());
				return;
			}
		}
	}

	void OnEnable()
	{
		// Paired with the RemoveListener in OnDisable, so a disabled screen never reacts to result
		// messages.
		MessageHelper.AddListener<int, int>(MessageName.MN_LotStoneResult, OnPlayResultAnimation);
	}

	void OnDisable()
	{
		MessageHelper.RemoveListener<int, int>(MessageName.MN_LotStoneResult, OnPlayResultAnimation);
		CloseHideObject();
	}

	private void InitUI()
	{
		m_nActivityID = SYSActivitySystem.Instance().GetActivityIDByType(EActivityType.EAT_LotteryStone);
		m_kActLotStone = SYSActivitySystem.Instance().GetAcivity(m_nActivityID) as SYSActivityLotteryStone;

		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
		UIEventListener.Get(m_kLotteryMultiBtn).onClick += OnChangeMulti;
		UIEventListener.Get(kGameObject_Start).onClick += OnReadyToLot;
		UIEventListener.Get(m_kLuckButton).onClick += OnRequestLuckLot;

		// Falls back to 0 when the activity is not currently available.
		m_nMaxLuckPoint = (null == m_kActLotStone)?0:m_kActLotStone.GetMaxLuckPoint();
	}

	public void refreshUI()
	{
		m_nLuckPoint = SYSInfoSystem.Instance().GetLotLuckPoint();
		m_lLuckPoint.text = m_nLuckPoint.ToString();
		
		// EnterSecondPanel hides this button during a draw, and this call brings it back.
		m_kLotteryMultiBtn.SetActive(true);

		// The multiplier label shows the mode the button will switch to, not the current one.
		switch ((ELotStoneMultiNum)m_nConsumeNum)
		{
			case ELotStoneMultiNum.ESMN_FiveMulti:
			{
				m_kLotMultiLab.text = ConstString.EnterSingleMode;
				m_ShowMultiType.SetActive(true);
			}
			break;
			case ELotStoneMultiNum.ESMN_OneMulti:
			{
				m_kLotMultiLab.text = ConstString.EnterFiveMode;
				m_ShowMultiType.SetActive(false);
			}
			break;
		}
		
		// The luck draw is offered only once the stored points reach the maximum. For example, 100
		// points against a maximum of 100 shows the button.
		m_kLuckButton.SetActive(m_nLuckPoint >= m_nMaxLuckPoint);
		m_kLabNeedCount.text = "X " + m_nConsumeNum.ToString();
		m_kLuckPointBar.sliderValue = m_nLuckPoint / (float)m_nMaxLuckPoint;
	}

	private void OnChangeMulti(GameObject go)
	{
		// Toggles between the one-draw and five-draw values. Any other value becomes the five-draw
		// value.
		m_nConsumeNum = (ELotStoneMultiNum.ESMN_FiveMulti == (ELotStoneMultiNum)m_nConsumeNum)?(int)ELotStoneMultiNum.ESMN_OneMulti:(int)ELotStoneMultiNum.ESMN_FiveMulti;
		refreshUI();
	}

	private void OnReadyToLot(GameObject go)
	{
		// Both panels must be idle, so a new draw can't start while a result is still animating.
		if (!IsAnimationFinish(EPanelNum.EPN_One))
		{
			return;
		}

		if (!IsAnimationFinish(EPanelNum.EPN_Two))
		{
			return;
		}

		if(m_kFinger.activeSelf)
		{
			m_kFinger.SetActive(false);
		}
        
        FirstPanel.SetActive(true);
        SecondPanel.SetActive(false);

        // With too few tickets, the player is asked whether to buy more, and OnShowBuyGoodsUI
        // opens the shop under m_kCardShop.
        if (SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_LotTicket, 0) < m_nConsumeNum)
        {
            string name = SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_LotTicket, -1, 0);
            Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_CardShop02, name), OnShowBuyGoodsUI, null);
			return;
		}

		GameObject go1 = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UseTicketToLottery, m_nConsumeNum));
		go1.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnReqLottery;
        go1.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCancel;
    }

	private void OnReqLottery()
	{
		// The activity is looked up again before sending, so a request is never sent for an
		// activity that has gone away since the screen opened.
		m_kActLotStone = SYSActivitySystem.Instance().GetAcivity(m_nActivityID) as SYSActivityLotteryStone;
		if (null == m_kActLotStone)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.out_of_buy_period);
			return;
		}
        m_kActLotStone.SendLotRequest((int)ELotStoneConsumeType.ECT_Ticket, m_nConsumeNum);
	}

    private void OnCancel()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

	private void OnRequestLuckLot(GameObject go)
	{
		m_kFinger.SetActive(false);
		
		FirstPanel.SetActive(true);
		SecondPanel.SetActive(false);

		// CheckResource returns a non-empty notice when the player has fewer than the maximum luck
		// points. Otherwise the request goes ahead with a count of 0.
		string sNotice = SYSInfoSystem.Instance().CheckResource(m_nMaxLuckPoint, ERewardType.RT_LuckPoint, 0);
		if(!string.IsNullOrEmpty(sNotice))
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(sNotice);
			return;
		}

		m_kActLotStone = SYSActivitySystem.Instance().GetAcivity(m_nActivityID) as SYSActivityLotteryStone;
		if (null == m_kActLotStone)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.out_of_buy_period);
			return;
		}
		m_kActLotStone.SendLotRequest((int)ELotStoneConsumeType.ECT_LuckPoint, 0);

		// Hidden right after sending, so the same full bar can't be spent twice before refreshUI
		// runs again.
		m_kLuckButton.SetActive(false);
	}

	/// <summary>
	/// The extra five-draw effect only plays when m_nConsumeNum is exactly 5.
	/// </summary>
	private IEnumerator ShowLotResult()
	{

		m_eStep = Step.Result;
		yield return new WaitForSeconds(0.5f);
		if (m_nConsumeNum == 5)
		{
			StartCoroutine(ShowMultiResult());
		}
	}

	private IEnumerator EnterSecondPanel(int index)
	{
		m_kLuckButton.SetActive(false);
		m_kLotteryMultiBtn.SetActive(false);

		// GetLuckClip(0) falls through to the default case, so the transition always plays clip
		// slot 0.
		m_First_Animation.animation.Play(GetLuckClip(0).name);
		PlayEffect(ELotPanelFX.ELPFX_EnterLuck);

		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_LotteryStone, "UIAudio/GoodLuck", false, 1.0f);
		// The one-second wait lets the transition clip and effect show before the first panel is
		// hidden.
		yield return new WaitForSeconds(1.0f);

		FirstPanel.SetActive(false);
		SecondPanel.SetActive(true);

		AnimationClip aTmpClip = GetLuckClipSecond(index);
		OnPlayAnimationSecond(aTmpClip.name);
		yield break;
	}

	/// <summary>
	/// Plays the five-draw flourish one second after the result. The final wait only delays the
	/// coroutine's end.
	/// </summary>
	private IEnumerator ShowMultiResult()
	{
		yield return new WaitForSeconds(1.0f);

		PlayEffect(ELotPanelFX.ELPFX_Multi);

		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_LotteryStone, "UIAudio/FiveMulti", false, 1.0f);
		yield return new WaitForSeconds(2.5f);
        yield break;
	}

	/// <summary>
	/// Any panel value other than the two listed counts as not finished.
	/// </summary>
	private bool IsAnimationFinish(EPanelNum eNum)
	{
		switch(eNum)
		{
		case EPanelNum.EPN_One:
			{
				return !m_First_Animation.animation.isPlaying;
			}
		
		case EPanelNum.EPN_Two:
			{
				return !m_Second_Animation.animation.isPlaying;
			}
		}
		return false;
	}

	private void OnPlayAnimationSecond(string strClipName)
	{
        m_Second_Animation.animation.Play(strClipName);
        PlayEffect(ELotPanelFX.ELPFX_Lottery);
		
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_LotteryStone, "UIAudio/SecondPanel", false, 1.0f);
        m_Second_Anim_OutSide.animation.Play();

		m_eStep = Step.Second;
		// The reward is shown on a fixed 5.5-second timer, whether or not Update has seen the
		// animation stop.
		Invoke("FinishAnimation", 5.5f);
        
	}

	private void OnPlayResultAnimation(int nPanelNum, int nIndex)
	{
		switch(nPanelNum)
		{
		case 1:
        {
            // The speed must be set on the clip's state before Play, so the clip is looked up by
            // name both times.
            m_First_Animation.animation[GetLuckClip(nIndex).name].speed = m_fTimeScale;
			m_First_Animation.animation.Play(GetLuckClip(nIndex).name);

			m_eStep = Step.First;

            m_First_Anim_OutSide.GetComponent<Animation>()[m_First_Anim_OutSide.clip.name].speed = m_fTimeScale;
            m_First_Anim_OutSide.Play();

            PlayEffect(ELotPanelFX.ELPFX_Lottery);

			AudioPlayer.Instance().Play(AUDIO_TYPE.AT_LotteryStone, "UIAudio/FirstPanel", false, 1.0f);
			// The first panel uses a shorter 2-second timer because its clips play at
			// m_fTimeScale.
			Invoke("FinishAnimation", 2.0f);
		}
			break;
		case 2:
			{
				StartCoroutine(EnterSecondPanel(nIndex));
			}
			break;
		}
	}

	/// <summary>
	/// Maps a result index from 1 to 10 onto a fixed slot in m_kFirstPanelClips. For example, index
	/// 3 plays slot 8 and index 8 plays slot 0. Any index outside 1 to 10 plays slot 0.
	/// </summary>
	private AnimationClip GetLuckClip(int num)
	{
		switch(num)
		{
		case 1:
			return m_kFirstPanelClips[3];

		case 2:
			return m_kFirstPanelClips[1];

		case 3:
			return m_kFirstPanelClips[8];

		case 4:
			return m_kFirstPanelClips[4];

		case 5:
			return m_kFirstPanelClips[6];

		case 6:
			return m_kFirstPanelClips[9];

		case 7:
			return m_kFirstPanelClips[2];

		case 8:
			return m_kFirstPanelClips[0];

		case 9:
			return m_kFirstPanelClips[7];

		case 10:
			return m_kFirstPanelClips[5];

		default:
			return m_kFirstPanelClips[0];
		}
	}

	/// <summary>
	/// Same idea for the five second-panel clips. Indexes 2 to 5 map in reverse to slots 4 down to
	/// 1, and index 1 or any out-of-range value plays slot 0.
	/// </summary>
	private AnimationClip GetLuckClipSecond(int num)
	{
		switch(num)
		{
		case 1:
			return m_kSecondPanelClips[0];
			
		case 2:
			return m_kSecondPanelClips[4];
			
		case 3:
			return m_kSecondPanelClips[3];
			
		case 4:
			return m_kSecondPanelClips[2];
			
		case 5:
			return m_kSecondPanelClips[1];

		default:
			return m_kSecondPanelClips[0];
		}
	}

	private void UpdateLuckBtnFx()
	{
		// The timer only advances while the luck button is visible, so the button effect restarts
		// every 3 seconds of visible time.
		if(m_kLuckButton.activeSelf)
		{
			m_fTmpTime += Time.deltaTime;

			//每三秒播放一次
			if(m_fTmpTime >= 3.0f)
			{
				m_kListFx[5].SetActive(false);
                PlayEffect(ELotPanelFX.ELPFX_LuckButton);
				m_fTmpTime = 0.0f;
			}
		}
		else
		{
			m_kListFx[5].SetActive(false);
		}
	}

	private void PlayEffect(ELotPanelFX eType)
	{
		// Effect enum values start at 1, so value N uses list entry N-1. Switching the object off
		// first means an effect that is already showing gets re-enabled and restarts.
		m_kListFx[(int)eType-1].SetActive(false);
		m_kListFx[(int)eType-1].SetActive(true);
	}

	private void CloseHideObject()
	{
		// Hides every effect except the last list entry. With fewer than two entries the loop
		// doesn't run.
		for(int i = 0; i <= m_kListFx.Count-2; i++)
		{
			m_kListFx[i].SetActive(false);
		}
	}

	public	void	SetActivityID(int nActivityID)
	{
		// Only the ID is stored here. The activity object is looked up again from this ID when a
		// draw is requested.
		m_nActivityID = nActivityID;
		refreshUI();
	}

	void OnShowBuyGoodsUI()
	{
		Singleton<UIManager>.Instance().ShowBuyGoodsUI(m_kCardShop.gameObject, ERewardType.RT_LotTicket, 0);
	}

    public void SetParent(GameObject kGo)
    {
        m_kCardShop = kGo;
    }

	void FinishAnimation()
	{
		CloseHideObject();
		refreshUI();
		ShowReward();
	}

	void ShowReward()
	{
		// Reads the result the activity recorded for the last draw, so m_kActLotStone must be
		// non-null by the time a timed FinishAnimation fires.
		ResData kResData = m_kActLotStone.GetRecordResData();

		NoticeInfo kInfo = new NoticeInfo();
		kInfo.m_iRewardSourceType = (int)ERewardSource.RS_LotteryStone;
		kInfo.m_iRewardType = (int)kResData.eType;
		kInfo.m_iRewardValue = kResData.nCount;
		SYSInfoSystem.Instance().AddNoticeObj(kInfo);
	}
}
