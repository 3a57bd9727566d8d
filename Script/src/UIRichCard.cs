/*
 * Plays the rich-card activity result as a timed sequence of count-up animations. Awake reads the
 * card prices, luck number, level and combat-power ratio, counts the level's warriors by quality
 * and lays out the card rows. Start then moves m_eStep through First, Second and, if luck allows,
 * Third. Each step is a coroutine that waits for animations and for the shared m_bShowingNum flag
 * before moving on. The running total is kept only in m_kResultTotal's text, which later steps
 * parse, multiply and count up again; the last step sends the finish event and allows exiting.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIRichCard : MonoBehaviour {

    private const float m_fAutoHidePadTime = 3f;
    public UnityEngine.GameObject m_kRoot;
    public GameObject m_kPanelResult;
    public GameObject[] m_kCards = new GameObject[4];
    public GameObject m_kPanelPad;
    public GameObject m_kPanelHead;
    public GameObject m_kParticle1;
    public GameObject m_kParticle2;
    public UILabel m_kResultTotal;
    public UILabel m_kZhanLevel;
    public GameObject m_kPadIn;
    public GameObject m_kPadOut;
    
    public AnimationClip[] m_kLuckNumTwoClips = new AnimationClip[3];
    public AnimationClip[] m_kLuckNumThreeClips = new AnimationClip[1];
    public AnimationClip[] m_kLuckNumFourClips = new AnimationClip[1];
    public AnimationClip[] m_kLuckNumTenClips = new AnimationClip[1];

    private string m_sPadAnimation;

    public GameObject m_kBtnExit;
    public GameObject m_kBtnLuckPad;
    public GameObject m_kBtnHidePad;

    private float m_fZhanRatio;
    private Vector3[] m_vInitPos = new Vector3[4];
    private enum Quality
    {
        Gold = 0,
        Silver,
        Black,
        White,
        Count,
    }

    private enum Step
    {
        None = 0,
        Start,
        First,
        Second,
        Third,
        End,
        Count,
    }

    private Step m_eStep;
    private int m_nLuckNum = -1;
    private int m_nLevel = -1;
    /// <summary>
    /// Default prices per quality, in Quality order. Awake replaces them with the activity row's
    /// nParam2 to nParam5 when that row exists.
    /// </summary>
    private int[] m_nCardPrice = new int[]{ 60000, 30000, 8500, 1500 };
    private int[] m_nCardCount = new int[4];
	private int[] m_nCardResult = new int[4];
    public UILabel[] m_kCardPrice = new UILabel[4];
    public UILabel[] m_kCardResult = new  UILabel[4];
    public UILabel[] m_kCardCount = new UILabel[4];
    private int m_nActivityID;
    private bool m_bLuckUsed = false;
    private float m_fPadSpinOverTime = 0f;
    private UITitle m_kTitle;

    private int m_nStartShowNum;
    private int m_nEndShowNum;
    private UILabel m_kLabel;
    private bool m_bShowingNum;
    private float m_fNumUpdateTime = 0.01f;
    private int m_nSpeed = 1;

    void Awake()
    {
        m_nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_RichCard);
        SYSAcivityRichCard richCard = Singleton<SYSActivitySystem>.Instance().GetAcivity(m_nActivityID) as SYSAcivityRichCard;

        CSVActivity.Item item = CSVActivity.Instance().GetItem(m_nActivityID);
        if (item != null) 
        {
            m_nCardPrice[0] = item.nParam2;
            m_nCardPrice[1] = item.nParam3;
            m_nCardPrice[2] = item.nParam4;
            m_nCardPrice[3] = item.nParam5;
		}

        m_nLuckNum = richCard.GetLuckNum();
        m_nLevel = richCard.GetLevel();
        m_fZhanRatio = richCard.GetZhanRatio();
        AnimationClip clip = GetLuckPadClip(m_nLuckNum);
        m_sPadAnimation = clip.name;

        AddCard();
        Init();

        m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kRoot, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        
        UIEventListener.Get(m_kBtnLuckPad).onClick += OnSpin;
        UIEventListener.Get(m_kBtnHidePad).onClick += OnPadClick;
        UIEventListener.Get(m_kBtnExit).onClick += OnExit;
    }

    void OnSpin(GameObject go)
    {
        // The pad spins only once per panel, and later clicks are ignored.
        if (m_bLuckUsed) return;

        m_bLuckUsed = true;

        if (null != m_sPadAnimation)
        {
            m_kPadOut.animation[m_sPadAnimation].speed = 3.5f;
            m_kPadOut.animation.Play(m_sPadAnimation);
        }

        m_kPadIn.animation[m_kPadIn.animation.name].speed = 3.5f;
        m_kPadIn.animation.Play();

        m_kParticle1.SetActive(true);
        m_kParticle2.SetActive(true);
        // The hide button appears only after a spin, and OnPadClick still waits for the PadOut
        // clip to end.
        m_kBtnHidePad.SetActive(true);
    }

    void OnPadClick(GameObject go)
    {
        if (m_kPadOut.animation.isPlaying) return;

        m_kPanelPad.SetActive(false);
        StartCoroutine("_showStepThirdResult");
    }

    /// <summary>
    /// Luck numbers 2, 3, 4 and 10 pick a random clip from their own array; any other value uses
    /// the first clip of the two-clip array.
    /// </summary>
    AnimationClip GetLuckPadClip(int num)
    {
        int index = 0;
        switch (num)
        {
            case 2:
                {
                    index = UnityEngine.Random.Range(0, m_kLuckNumTwoClips.Length);
                    return m_kLuckNumTwoClips[index];
                }
            case 3:
                {
                    index = UnityEngine.Random.Range(0, m_kLuckNumThreeClips.Length);
                    return m_kLuckNumThreeClips[index];
                }
            case 4:
                {
                    index = UnityEngine.Random.Range(0, m_kLuckNumFourClips.Length);
                    return m_kLuckNumFourClips[index];
                }
            case 10:
                {
                    index = UnityEngine.Random.Range(0, m_kLuckNumTenClips.Length);
                    return m_kLuckNumTenClips[index];
                }

            default:
                {
					break;
                }
        }

        return m_kLuckNumTwoClips[0];
    }

    void AddCard()
    {
        CSVLevel.Item item = CSVLevel.Instance().GetItem(m_nLevel);

        AddCount(item.nWarrior0);
        AddCount(item.nWarrior1);
        AddCount(item.nWarrior2);
        AddCount(item.nWarrior3);
        AddCount(item.nWarrior4);
    }

    /// <summary>
    /// Quality 4 counts as Gold (index 0), down to quality 1 as White (index 3). Other qualities
    /// and missing warriors are not counted.
    /// </summary>
    void AddCount(int nWarrior)
    {
        CSVLevelWarriors.Item item = CSVLevelWarriors.Instance().GetItem(nWarrior);
        if (item != null) 
        {
            switch (item.nQuality)
            {
                case 1:
                    m_nCardCount[3]++;
                    break;
                case 2:
                    m_nCardCount[2]++;
                    break;
                case 3:
                    m_nCardCount[1]++;
                    break;
                case 4:
                    m_nCardCount[0]++;
                    break;
                default:
                    break;
            }
		}
    }

    void Start()
    {
        m_eStep = Step.Start;
        m_kTitle.SetLockedBuyRes(true);
        EnterFirstStep();   
    }

    void Update()
    {
        // Once the spin clip has ended, the pad closes itself after m_fAutoHidePadTime (3)
        // seconds. Hiding the pad makes this condition false, so the third step starts only once.
        if (m_kPanelPad.activeSelf 
            && m_bLuckUsed 
            && !m_kPadOut.animation.isPlaying)
        {
            m_fPadSpinOverTime += Time.deltaTime;
            if (m_fPadSpinOverTime > m_fAutoHidePadTime)
            {    
                m_kPanelPad.SetActive(false);
                StartCoroutine("_showStepThirdResult");
            }
        }
    }

    void Init()
    {
        m_kResultTotal.text = 0.ToString();
        m_kZhanLevel.text = UTF8String.ActivitySFSZhanliAdd(SYSInfoSystem.Instance().GetZhanliLevel(), m_fZhanRatio);
        // The combat-power line stays hidden until the second step.
        m_kZhanLevel.gameObject.SetActive(false);

        m_kBtnExit.gameObject.SetActive(false);
        m_kPanelPad.SetActive(false);

        int index = 0;
        for (int i = 0; i < (int)Quality.Count; ++i)
        {
			// Each slot's position is recorded before any card moves. Because index never exceeds
			// i, the position used for a card has always been recorded already.
			m_vInitPos[i] = m_kCards[i].transform.localPosition;

            if (m_kCards[i].activeSelf)
            {
                m_kCards[i].SetActive(false);
            }

            m_kCardPrice[i].text = m_nCardPrice[i].ToString();
            m_nCardResult[i] = m_nCardPrice[i] * m_nCardCount[i];
            m_kCardResult[i].text = 0.ToString();

            // Cards worth 0 stay hidden, and the remaining cards move up to fill the first slots.
            // For example, with no Gold cards, Silver takes Gold's position.
            if (m_nCardResult[i] != 0)
            {
                m_kCards[i].transform.localPosition = m_vInitPos[index];
                m_kCards[i].SetActive(true);
                index++;
            }

            // Counts and results start at 0 and are counted up during the first step.
            m_kCardCount[i].text = 0.ToString();
        }
    }

    void EnterFirstStep()
    {
        m_eStep = Step.First;
        StartCoroutine("_showStepFirstResult");
    }

    void EnterSecondStep()
    {
        m_eStep = Step.Second;

        if (!m_kZhanLevel.gameObject.activeSelf)
        {
            m_kZhanLevel.gameObject.SetActive(true);
        }

        StartCoroutine("_showStepSecondResult");
    }

    void EnterThirdStep()
    {
        m_eStep = Step.Third;
        m_kPanelPad.SetActive(true);

        if (m_kBtnHidePad.activeSelf)
        {
            m_kBtnHidePad.SetActive(false);
        }
    }

    void OnDestroy()
    {
        MessageHelper.Broadcast(MessageName.MN_BattleActivityFinish);
    }

    float GetZhanImpact()
    {
        return m_fZhanRatio;
    }

    int GetLuckImpact()
    {
        return m_nLuckNum;
    }

    void ShowResult(int nStartNum, int nEndNum, UILabel kLabel, int nSpeed = 7)
    {
		InitShowResult(nStartNum, nEndNum, nSpeed, kLabel);
		// StartCoroutine runs _showResult up to its first yield, so m_bShowingNum is already true
		// when the caller checks it. When there is nothing to count, the flag stays false and the
		// caller continues at once.
		StartCoroutine("_showResult");
    }

    void InitShowResult(int nStartNum, int nEndNum, int nSpeed, UILabel kLabel)
    {
        m_nStartShowNum = nStartNum;
        m_nEndShowNum = nEndNum;
        m_kLabel = kLabel;    
        m_nSpeed = nSpeed;
    }

	/// <summary>
	/// Counts the label from the start value to the end value in about m_nSpeed steps, one every
	/// m_fNumUpdateTime seconds, and clamps the last step. Going from 0 to 60000 at speed 7 uses
	/// steps of 8571, showing 8571 up to 59997 and then 60000 on the eighth tick. A drop (negative
	/// difference) uses a step of 1, which already passes the end, so the end value appears in a
	/// single tick.
	/// </summary>
	IEnumerator _showResult()
	{
        int nSpeed = 1;
        int nTotalTimes = 1;
        int nCurDifference = 0;
        int nTotalDifference = m_nEndShowNum - m_nStartShowNum;
        if (m_kLabel == null || nTotalDifference == 0  || m_nSpeed == 0)
        {
            yield break;
        }

        m_bShowingNum = true;
        if (nTotalDifference < m_nSpeed)
        {
            nSpeed = 1;
        }
        else
        {       
            nSpeed = nTotalDifference / m_nSpeed;
        }

        while (m_nSpeed != 0) 
        {
            nCurDifference = nTotalTimes * nSpeed;

            if (nCurDifference > nTotalDifference) 
            {
                nCurDifference = nTotalDifference;
            }

            m_kLabel.text = (nCurDifference + m_nStartShowNum).ToString();
            nTotalTimes++;

            yield return new WaitForSeconds(m_fNumUpdateTime);

            if (nCurDifference >= nTotalDifference)
            {
                break;
            }
        }

        yield return new WaitForSeconds(0.2f);
        // The flag is cleared only after a short pause, so each finished number stays visible
        // before the caller moves on.
        m_bShowingNum = false;
	}

    IEnumerator _showStepFirstResult()
    {
        // Waits for the head panel's animation to finish before counting anything.
        while (m_kPanelHead.animation.isPlaying)
        {
            yield return 0;
        }

        int nTotal = 0;
        // For each quality, the card count counts up first, followed by price times count. The
        // total is the sum of all four results.
        for (int i = 0; i < (int)Quality.Count; ++i)
        {
            int nResult = m_nCardResult[i];
            nTotal += nResult;

            ShowResult(0, m_nCardCount[i], m_kCardCount[i], 7);
            while (m_bShowingNum)
            {
                yield return 0;
            }

            ShowResult(0, nResult, m_kCardResult[i], 7);
            while (m_bShowingNum)
            {
                yield return 0;
            }
        }

        ShowResult(0, nTotal, m_kResultTotal, 7);

        while (m_bShowingNum)
        {
            yield return 0;
        }

        EnterSecondStep();        
    }

    IEnumerator _showStepSecondResult()
    {
        // 等板子甩完
        while (m_kPadOut.animation.isPlaying)
        {
            yield return 0;
        }

        // 绽放动画完成后，再加系数
        yield return new WaitForSeconds(0.2f);

        int nOldTotal = 0;
        // The total is read back from the label. If it does not parse, the sequence stops here
        // without finishing.
        if (!int.TryParse(m_kResultTotal.text, out nOldTotal))
        {
            yield break;
        }
        // The ratio result is truncated to an int, so 12000 with a ratio of 1.25 becomes 15000.
        int nNewTotal = (int)(nOldTotal * GetZhanImpact());
        ShowResult(nOldTotal, nNewTotal, m_kResultTotal, 13);
     
        while (m_bShowingNum)
        {
            yield return 0;
        }

        // A luck number of 1 or less skips the pad and finishes right away.
        if (m_nLuckNum > 1)
        {
            EnterThirdStep();
        }
        else
        {
            ActivtiyFinished();
            m_kBtnExit.SetActive(true);
        }
    }

    IEnumerator _showStepThirdResult()
    {
        int nOldTotal = 0;
        if (!int.TryParse(m_kResultTotal.text, out nOldTotal))
        {
            yield break;
        }

        // Appends the luck bonus line beneath the combat-power line shown in the second step.
        m_kZhanLevel.text += "\r\n";
        m_kZhanLevel.text += UTF8String.ActivitySFSTianjiangAdd(m_nLuckNum);
        // Luck multiplies the total as a whole number; for example, 15000 with luck 3 becomes
        // 45000.
        int nNewTotal = nOldTotal * GetLuckImpact();

        yield return new WaitForSeconds(0.2f);
        ShowResult(nOldTotal, nNewTotal, m_kResultTotal, 13);
       
        while (m_bShowingNum)
        {
            yield return 0;
        }

        yield return new WaitForSeconds(0.2f);
        ActivtiyFinished();
        m_kBtnExit.SetActive(true);
    }

    private void OnTitleReturn()
    {
        Exit();
    }

    // 关闭界面
    private void OnExit(GameObject go)
    {
        Exit();
    }

    void Exit()
    {
        // Exit does nothing until ActivtiyFinished has set Step.End, so the panel cannot close
        // partway through the sequence.
        if (m_eStep != Step.End)
        {
            return;
        }

        MessageHelper.Broadcast(MessageName.MN_BattleActivityFinish);
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_RichCard);
    }

    void ActivtiyFinished()
    {
        m_eStep = Step.End;

        // Reports completion to the server as a game event carrying the activity id and the value
        // 3.
        sanguoprotocol.GameEvent msgTmp = new sanguoprotocol.GameEvent();
        msgTmp.intparam = new List<int>();
        msgTmp.intparam.Add(m_nActivityID);
        msgTmp.intparam.Add(3);
        Game.Instance().GetNetMsgSender().Send(msgTmp, ProtocolType.CS_ACTIVITY_EVENT);
    }

}
