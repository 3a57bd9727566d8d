/*
 * Shows the cup country battle result screen with a staged count-up animation. setDate reads the
 * player's info and battle data, gets kills, city defense breaks and zhangong from
 * LogicDllInterface, shows the win or lose art, and starts startIncreaseShowInfo. That coroutine
 * runs its stages one at a time: it resets m_startIncreaseTime, starts a child coroutine and polls
 * nextIncrease until the child sets it. The stages count up the kills, the zhangong digits (with
 * an optional doubled pass and king bonus), and then the rank and exp bar from the old total to
 * the new one. When all stages finish, showAllFlag is set; Update closes the screen five seconds
 * later, or a click closes it sooner.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public class UICupCountryBattleFinish : MonoBehaviour
{
    /// <summary>
    /// NGUI color tag prefix; setUpInfo closes it with "[-]".
    /// </summary>
    const string m_colorStr = "[fedc6f]";
    /// <summary>
    /// Stage lengths in seconds, compared against m_startIncreaseTime.
    /// </summary>
    public const float m_kFirstIncreaseNeedTime = 3;
    public const float m_kSecondIncreaseNeedTime = 2;
    public const float m_kSecondIncreasePauseTime = 1;
    public const float m_kThirdIncreaseNeedTime = 2;
	
    public UILabel m_kPlayerName;
    public UITexture m_kPlayerIcon;
    UIPlayerAvatarIcon m_kHeadIcon;
    public UILabel m_kJunJieLevel;
    public UILabel m_kExpStr;
    public UISprite m_kExpBar;
    
	public UILabel m_kEnemyKills;
	public UILabel m_kChengFangBreak;

    public GameObject m_kWinTitle;
    public GameObject m_kWinBg;
    public GameObject m_kLoseTitle;
    public GameObject m_kLoseBg;

    public GameObject m_kTexDouble;
    public GameObject m_kKingWill;		// 追随国王
	public UILabel m_kLabKingWill;

    public UIAtlasTypography m_kJunGongNums;
    public GameObject m_kBthClose;

    public UILabel m_kLabFullDamageNotice;              // 满伤提示

    private int m_killEnemyNum;
    private int m_breakChengFangNum;
    private int m_getZhangongNum;
    private bool m_isZhangongDoubled;
    private bool m_isKingWill;	            //是否有追随国王奖励
    private bool m_isBattleWin;
    /// <summary>
    /// Copy of the gained zhangong, capped for the five-digit display.
    /// </summary>
    private int m_showZhanGongNum;          //军功奖励原始数值
    /// <summary>
    /// Zhangong before this battle: the current total minus the amount gained.
    /// </summary>
    private int m_RawData;

    private float m_startIncreaseTime;

    private sanguoprotocol.CCPlayer m_myInfo;

    private bool showAllFlag;
    private bool m_bJumpAnimation = false;


    /// <summary>
    /// NaN means no close deadline has been scheduled; Update sets one once the animation is done.
    /// </summary>
    public float m_kAutoCloseUITime = float.NaN;    // 自动关闭时间

    /// <summary>
    /// nZhangongRate is a percent, so 50 gives 0.5; it stays 0 without a table item, which skips
    /// the king bonus stage.
    /// </summary>
    private float m_fZhangongRate;
	
	public void setDate()
	{
		m_myInfo = SYSCupCountrySystem.Instance().getMyselfInfo();
		// With no player info, the animation is skipped and the screen is marked done, so Update
		// closes it after five seconds.
		if(null == m_myInfo)
        {
            showAllFlag = true;
			return;
        }
		
		m_kPlayerName.text = m_myInfo.strName;
		ShowPlayerAvatarIcon();

		CSVCupCountryFollowKingWill.Item kit=SYSCupCountrySystem.Instance().GetFollowKingWillItem(m_myInfo.followKingWillCount);
		if(null!=kit)
		{
			m_fZhangongRate= kit.nZhangongRate / 100f;
			m_kLabKingWill.text =string.Format(ConstString.UI_CupCountry_Text04,kit.nZhangongRate);
		}
		
        sanguoprotocol.CCBattleData battleData = SYSCupCountrySystem.Instance().GetBattleData();
		if(null==battleData)
		{
			showAllFlag = true;
			return;
		}
		
		LogicDllInterface.CC_GetTroopBattleResult(m_myInfo.playerID,ref m_killEnemyNum,ref m_breakChengFangNum,ref m_getZhangongNum,battleData.damageThreshold,battleData.damageReduceRate,battleData.tagedCityAddRate);
		
        // The full damage notice shows when kills plus breaks exceed the damage threshold.
        m_kLabFullDamageNotice.gameObject.SetActive((m_killEnemyNum + m_breakChengFangNum > battleData.damageThreshold ));

        // Only a positive rate scales the gain, for example 1200 * 0.5 = 600; zero or a negative
        // rate leaves the number as computed.
        if (battleData.zhangongReduceRate > 0.0) // 全局军功控制，-1默认 ，不要修改
        {
            m_getZhangongNum = (int) (m_getZhangongNum * battleData.zhangongReduceRate);
        }

        m_showZhanGongNum = m_getZhangongNum;
        // The cap affects only the shown digits; m_getZhangongNum keeps the full value for the exp
        // stage.
        if (m_showZhanGongNum > 99999) // 美术 5位数 显示
        {
            m_showZhanGongNum = 99999; 
        }

        // For example, a total of 5000 with 600 gained starts the rank and exp display at 4400.
        m_RawData = m_myInfo.zhangong - m_getZhangongNum;

		m_kEnemyKills.text=m_colorStr+"0";
		m_kChengFangBreak.text=m_colorStr+"0";

		sanguoprotocol.CCCity city = SYSCupCountrySystem.Instance().findCityByCityID(battleData.tarCityId);
		if(null!=city)
		{
			// A win means the target city now belongs to the attacking faction and that faction is
			// the player's own; if the city is not found, the flag keeps its previous value.
			m_isBattleWin=battleData.fromFaction==city.faction &&
				SYSCupCountrySystem.Instance().getMyselfFaction()==battleData.fromFaction;
		}
		
		if(m_isBattleWin)
		{
            m_kLoseTitle.SetActive(false);
            m_kLoseBg.SetActive(false);
            m_kWinTitle.SetActive(true);
            m_kWinBg.SetActive(true);

		}
		else
		{   
            m_kWinTitle.SetActive(false);
            m_kWinBg.SetActive(false);
            m_kLoseTitle.SetActive(true);
            m_kLoseBg.SetActive(true);
		}

		setUpInfo(m_RawData);
		
		// Both flags are read before the animation starts; IsKingWill also records the new follow
		// count.
		m_isZhangongDoubled=SYSCupCountrySystem.Instance().IsBattleZhangongDouble();
		m_isKingWill=IsKingWill();
		// Battle data is cleared once it has been read here.
		SYSCupCountrySystem.Instance().m_battleData = null;
		StartCoroutine(startIncreaseShowInfo());
	}

    void Start()
    {
        UIEventListener.Get(m_kBthClose).onClick += OnClickClose;
    }
	
	void Update()
	{
		if(showAllFlag)// 战斗结算显示完成 (showAllFlag=true)
		{
            if (float.IsNaN(m_kAutoCloseUITime)) 
            {
                //5秒后自动关闭UI
                m_kAutoCloseUITime = Time.time + 5;
            }
            if (m_kAutoCloseUITime <= Time.time)
            {
				AutoCloseUI();
            }
		}
        if (m_bJumpAnimation)
        {
            // Moves the start back 3 + 6 + 2 + 2 = 13 seconds, past every stage length, so each
            // stage ends on the frame after it starts.
            m_startIncreaseTime = Time.time - 3f - 6f - 2f - 2f;
        }
	}

    void AutoCloseUI()
    {
        OnClickClose(null);
    }
	
    /// <summary>
    /// The first click only speeds up the animation; the re-query is sent once the animation is
    /// done, and clearing showAllFlag keeps it from being sent twice.
    /// </summary>
    void OnClickClose(GameObject go)
    {
        m_bJumpAnimation = true;
        if (showAllFlag)
        {
            SYSCupCountrySystem.Instance().m_kReEnter = true;
            SYSCupCountrySystem.Instance().ReqQueryInfo();

            showAllFlag = false;
        }
    }
	
	/// <summary>
	/// Handshake between startIncreaseShowInfo and its stage coroutines: each stage sets it when
	/// done.
	/// </summary>
	bool nextIncrease;
    IEnumerator startIncreaseShowInfo()
	{
        nextIncrease=false;
        m_startIncreaseTime = Time.time;
		StartCoroutine(setFirstIncrease());
		
		while(!nextIncrease)
		{
			yield return null;
		}
		
		// Starting value for the digit count; 0 unless the doubled pass has already counted up to
		// m_showZhanGongNum.
		int initZhanGong=0;
		if(m_isZhangongDoubled)
		{
			initZhanGong=m_showZhanGongNum;
			nextIncrease =false;
            m_startIncreaseTime = Time.time;
			// Doubled path: count 0 to N, pause with the double texture, then N to 2N below.
			StartCoroutine(setSecondIncrease(0, m_showZhanGongNum,0));
			while(!nextIncrease)
			{
				yield return null;
			}
			
			nextIncrease=false;
            m_startIncreaseTime = Time.time;
			StartCoroutine(setSecondIncreasePause());
			while(!nextIncrease)
			{
				yield return null;
			}
		}
		
		
        nextIncrease = false;
        m_startIncreaseTime = Time.time;
		StartCoroutine(setSecondIncrease(initZhanGong, m_showZhanGongNum,0));
		while(!nextIncrease)
		{
			yield return null;
		}

		if(m_isKingWill && m_fZhangongRate>0)
		{
			// 追随国王停顿    2s -> 1s
			nextIncrease=false;
            m_startIncreaseTime = Time.time;
			StartCoroutine(setSecondIncreasePause2());
			while(!nextIncrease)
			{
				yield return null;
			}
            if (m_isZhangongDoubled)
            {
                // The bonus counts on from the total already shown; for example, 600 doubled with
                // rate 0.5 runs from 1200 to 1500.
                initZhanGong = m_showZhanGongNum * 2;
            }
            else
            {
                initZhanGong = m_showZhanGongNum;
            }
		    
            nextIncrease = false;
            m_startIncreaseTime = Time.time;
            StartCoroutine(setSecondIncrease(initZhanGong, (int)(m_showZhanGongNum * m_fZhangongRate), 0));
		    
		    while (!nextIncrease)
		    {
		        yield return null;
		    }
		}

        nextIncrease = false;
        m_startIncreaseTime = Time.time;
        StartCoroutine(setThirdIncrease());
        while (!nextIncrease)
        {
            yield return null;
        }
        showAllFlag = true;
		yield return null;
	}
	
    IEnumerator setFirstIncrease()
    {
        int showKillEnemys = 0;
        int showBreakChengFang = 0;

		float percent=0;
        while (Time.time < m_startIncreaseTime + m_kFirstIncreaseNeedTime)
        {
            percent=(Time.time - m_startIncreaseTime) / m_kFirstIncreaseNeedTime;
            showKillEnemys = (int)(percent * m_killEnemyNum); 
            showBreakChengFang = (int)(percent * m_breakChengFangNum);
			
			m_kEnemyKills.text = m_colorStr+showKillEnemys;
			m_kChengFangBreak.text = m_colorStr+showBreakChengFang;
			
            yield return null;
        }
		
		m_kEnemyKills.text = m_colorStr+m_killEnemyNum;
		m_kChengFangBreak.text =m_colorStr+ m_breakChengFangNum;
		
        nextIncrease = true;
    }
	
	
    /// <summary>
    /// Shows the digits initZhanGong + percent * deltaZhanGong over m_kSecondIncreaseNeedTime;
    /// increaseCount is not read.
    /// </summary>
    IEnumerator setSecondIncrease(int initZhanGong, int deltaZhanGong, int increaseCount = 0)
    {
        int showGetZhanGong = initZhanGong; 

		float percent=0;
        while (Time.time < m_startIncreaseTime + m_kSecondIncreaseNeedTime)
        {
            percent=(Time.time - m_startIncreaseTime) / m_kSecondIncreaseNeedTime;
            showGetZhanGong = initZhanGong + (int)(percent * deltaZhanGong);
			
			string showStr = string.Empty + showGetZhanGong;
			List<string> showRstList = new List<string>();
			for(int char_index = 0; char_index < showStr.Length; char_index++)
			{
				showRstList.Add(showStr[char_index].ToString());
			}
			// Left-pads to five digits, so 42 shows as 0,0,0,4,2; six-digit values get no padding.
			int zeroCount = 5 - showRstList.Count;
			for(int char_index = 0; char_index < zeroCount; char_index++)
			{
				showRstList.Insert(0, "0");
			}
			m_kJunGongNums.Show(showRstList, 0, false);

            yield return null;
        }
		
		// The final frame always shows the exact end value, whatever the timing of the last frame.
		string lastShowStr = (initZhanGong + deltaZhanGong) + "";
		List<string> lastShowRstList = new List<string>();
		for(int char_index = 0; char_index < lastShowStr.Length; char_index++)
		{
			lastShowRstList.Add(lastShowStr[char_index].ToString());
		}
		int lastZeroCount = 5 - lastShowRstList.Count;
		for(int char_index = 0; char_index < lastZeroCount; char_index++)
		{
			lastShowRstList.Insert(0, "0");
		}
		m_kJunGongNums.Show(lastShowRstList, 0, false);
		
        nextIncrease = true;
    }
	
	IEnumerator setSecondIncreasePause(int increaseCount = 0)
	{
        //停顿一会儿
        m_kTexDouble.gameObject.SetActive(true);
        
        while (Time.time < m_startIncreaseTime + m_kSecondIncreasePauseTime)
		{
			yield return null;
		}
		
		nextIncrease = true;
	}
	
	/// <summary>
	/// Same pause length as the doubled pause, and it shows the follow-king mark instead.
	/// </summary>
	IEnumerator setSecondIncreasePause2(int increaseCount = 0)
	{
		m_kKingWill.SetActive(true);
        while (Time.time < m_startIncreaseTime + m_kSecondIncreasePauseTime)
		{
			yield return null;
		}

		nextIncrease = true;
	}

    IEnumerator setThirdIncrease(int increaseCount = 0)
    {
        int showZhangong = 0;
		float percent=0;
        while (Time.time < m_startIncreaseTime + m_kThirdIncreaseNeedTime)
        {
            percent=(Time.time - m_startIncreaseTime) / m_kThirdIncreaseNeedTime;
            // For example, with a total of 5000 and 600 gained, percent 0 shows 4400, 0.5 shows
            // 4700, and the end shows 5000.
            showZhangong =  m_myInfo.zhangong - (int)((1 - percent) * m_getZhangongNum);
			setUpInfo(showZhangong);
			
			
            yield return null;
        }
       
        setUpInfo( m_myInfo.zhangong); 

        nextIncrease = true;
    }

    void setUpInfo(int showZhangong)
    {
        m_kJunJieLevel.text  =  SYSCupCountrySystem.Instance().getJunjie(showZhangong);

        int curLv = 0;
        int expNeeded = 0;
		int curExpPercent = SYSCupCountrySystem.Instance().getExpPercent(showZhangong,out curLv,out expNeeded);
        // A 100 percent result is shown as "Max" instead of the two numbers.
        if(curExpPercent == 100)
        {
           m_kExpStr.text = "Max";
		}
		else
		{
			m_kExpStr.text = m_colorStr+curLv+"[-]/"+expNeeded;
        }
        
		// The percent from 0 to 100 is converted to the bar's 0 to 1 fill.
		m_kExpBar.fillAmount = curExpPercent / 100f;

    }
	
    private void ShowPlayerAvatarIcon()
    {
        if (null == m_kHeadIcon)
        {
			// Created once and reused; the placeholder texture is hidden in favour of it.
			m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kPlayerIcon.gameObject.transform.parent.gameObject);
			m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-4, 0, 0);
			m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);
			m_kHeadIcon.gameObject.SetActive(true);

			
			m_kPlayerIcon.gameObject.SetActive(false);
        }

        //设置数据
        m_kHeadIcon.SetData(Singleton<SYSPlayerAvatarIconSystem>.Instance().GetSelfAvatarData());
    }
	
	/// <summary>
	/// Returns true only when the player's follow count differs from the stored one, and stores it,
	/// so a second call with the same count returns false. It reads m_myInfo, so it needs setDate's
	/// player info.
	/// </summary>
	public bool IsKingWill()
	{
		if(SYSCupCountrySystem.Instance().m_nKingWillCount != m_myInfo.followKingWillCount)
		{
			SYSCupCountrySystem.Instance().m_nKingWillCount = m_myInfo.followKingWillCount;
			return true;
		}
		return false;
	}
}
