/*
 * Lets the player pick an election money amount, in steps of 100 between the config minimum and
 * maximum and capped by current money, and submit it with a declaration. Holding add or delete
 * repeats the step every frame once a second has passed, and releasing the button applies one more
 * step. Confirming checks max combat power, the declaration text, the season state and money, then
 * sends the application and hides the panel.
 */
using UnityEngine;

public class UICupCountryElectKing : MonoBehaviour
{
	public GameObject m_kClosePanel;
	public GameObject m_kHelp;
	public UILabel m_kLabElectDeclare;

	public GameObject m_kBtnAdd;
	public GameObject m_kBtnDel;
	public UILabel m_kLabBuyCount;

	public UILabel m_kLabHave;

	public GameObject m_kBtnElectConform;
	public UILabel m_kLabElectNeed;
	public UILabel m_kLabWarning;

	private int m_nElectZhanliMin;
	private int m_nMinBuyCount;
	private int m_nMaxBuyCount;
	private int m_nBuyCount;
	private int m_nLeftMoney;
	private int m_nTotalMoney;

	private bool m_bPressAdd;
	private bool m_bPressDel;
	/// <summary>
	/// Time.time of the latest press; Update waits one second past it before it starts repeating.
	/// </summary>
	private float m_nRecordTime;

	void Start()
	{
		UIEventListener.Get(m_kBtnAdd).onPress += OnPressAdd;
		UIEventListener.Get(m_kBtnDel).onPress += OnPressDel;
		UIEventListener.Get(m_kBtnElectConform).onClick += OnElectConform;
		UIEventListener.Get(m_kClosePanel).onClick += OnClosePanel;
		UIEventListener.Get(m_kHelp).onClick += OnHelp;

		CSVCupCountryConf.Item item = CSVCupCountryConf.Instance().GetItem(1);

		//金钱区间
		m_nMinBuyCount = item.nElectMoneyMin;
		m_nMaxBuyCount = item.nElectMoneyMax;
		//战力
		m_nElectZhanliMin = item.nElectZhanliMin;
		//自己金钱拥有
		m_nBuyCount = m_nMinBuyCount;
		m_nTotalMoney = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Money, 0);
		m_kLabElectNeed.text = ConstString.UI_CupCountry_Notice111;
		m_kLabWarning.text = ConstString.UI_CupCountry_Notice112;
		refElectPanel();
	}

	void Update()
	{
		// Example: a press at 3.0 makes each held button step by 100 every frame from the first
		// frame after 4.0 until release.
		if (m_nRecordTime + 1 < Time.time)
		{
			if (m_bPressAdd)
			{
				OnAdd(m_kBtnAdd);
			}
			if (m_bPressDel)
				OnDel(m_kBtnDel);
		}
	}

	void OnPressAdd(GameObject kGo, bool bPress)
	{
		if (bPress)
		{
			m_nRecordTime = Time.time;
			m_bPressAdd = true;
		}
		else
		{
			m_bPressAdd = false;
			// Release always applies one step, so a tap changes the amount by 100 when allowed.
			OnAdd(kGo);
		}
	}

	void OnAdd(GameObject kGo)
	{
		// The maximum is checked first, then money. With max 1000 and amount 950, adding is
		// refused. With 500 money and amount 400, 500-400-100 is 0, so 500 is accepted.
		if (m_nBuyCount + 100 > m_nMaxBuyCount)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountry_Notice74, m_nMaxBuyCount));
		}
		else
		{
			m_nTotalMoney = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Money, 0);
			m_nLeftMoney = m_nTotalMoney - (m_nBuyCount) - 100;
			if (m_nLeftMoney < 0)
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.MoneyNotEnough);
			}
			else
			{
				m_nBuyCount += 100;
			}
		}
		refElectPanel();
	}

	void OnPressDel(GameObject kGo, bool bPress)
	{
		if (bPress)
		{
			m_nRecordTime = Time.time;
			m_bPressDel = true;
		}
		else
		{
			m_bPressDel = false;
			OnDel(kGo);
		}
	}

	void OnDel(GameObject kGo)
	{
		// Going below the minimum snaps the amount to it: minimum 200 and amount 250 give 200,
		// with a notice.
		if (m_nBuyCount - 100 < m_nMinBuyCount)
		{
			m_nBuyCount = m_nMinBuyCount;
			SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountry_Notice91, m_nMinBuyCount));
		}
		else
		{
			m_nBuyCount -= 100;
		}
		refElectPanel();
	}

	void refElectPanel()
	{
		m_kLabBuyCount.text = m_nBuyCount.ToString();
		m_nTotalMoney = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Money, 0);
		m_kLabHave.text = m_nTotalMoney.ToString();
	}

	void OnElectConform(GameObject kGo)
	{
		//等级过低
		int nValue = PlayerData.Instance().GetReservedInt32Value((int)EReservedData32Type.RDT32_Zhanli_Max);
		if (nValue < m_nElectZhanliMin)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountry_Notice75, m_nElectZhanliMin));
			return;
		}
		//宣言
		string strCheck = Singleton<SYSCupCountrySystem>.Instance().OnCheckContent(m_kLabElectDeclare.text, 40);
		if (strCheck != string.Empty)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(strCheck);
			return;
		}
		string strDefault = ConstString.UI_CupCountry_Notice116;
		// Submitting the untouched placeholder text is refused.
		if (m_kLabElectDeclare.text == strDefault)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice117);
			return;
		}
		//判断时间
		CCState emState = Singleton<SYSCupCountrySystem>.Instance().getSeasonState();
		if (emState != CCState.CC_T_STA_PRE)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice76);
			return;
		}
		//金钱
		if (m_nBuyCount > SYSInfoSystem.Instance().GetMoney())
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Smriti_DiamondNotEnough);
			return;
		}
		Singleton<SYSCupCountrySystem>.Instance().SendApplyElect(m_kLabElectDeclare.text, m_nBuyCount);
		// The panel is deactivated, not destroyed, so Start does not run again and a reopened
		// panel keeps its current amount.
		gameObject.SetActive(false);
	}

	void OnClosePanel(GameObject kGo)
	{
		gameObject.SetActive(false);
	}

	void OnHelp(GameObject go)
	{
		GameObject helpwindow = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 1006);
		if (helpwindow != null)
		{
			helpwindow.transform.localPosition += new Vector3(0, 0, -2.5f);
		}
	}

}
