/*
 * Drives the faction information panel from the cup-country system's cached player and faction
 * data. It fills the king, minister and commander labels and button art, and picks which action
 * buttons the local player sees from their office. Start sends a country query and calls RefreshUI
 * at once; the self-info and faction-sync messages call it again. RefreshUI stores the impeach
 * cooldown end, which Update turns into a countdown each frame, and OnImpeach reads that countdown
 * to refuse early attempts.
 */
using UnityEngine;

public class UICupCountryCountryInfo : MonoBehaviour
{
	public UITexture m_kTexCountry;
	public UILabel m_kLabKing;
	public UILabel m_kLabKingRate;
	public UILabel m_kLabMinister;
	public UILabel m_kLabCommander;
	public UILabel m_kLabDeclare;

	public GameObject m_kBtnImpeach;
	public UILabel m_kLabImpeach;
	public UITexture m_kTexImpeach;
	public UITexture m_kTexImpeachColdTime;
	public UILabel m_kLabImpeachColdTime;

	public GameObject m_kBtnAppointMiniser;
	public UILabel m_kLabAppointMiniser;
	public UITexture m_kTexAppointMiniser;

	public GameObject m_kBtnAppointCommander;
	public UILabel m_kLabAppointCommander;
	public UITexture m_kTexAppointCommander;

	public GameObject m_kBtnHelp;

	public GameObject m_kBtnEditDeclare;

	public GameObject m_kPanelMain;
	public GameObject m_kPanelAppoint;
	public GameObject m_kPanelEditDeclare;

	/// <summary>
	/// Remaining cooldown, recomputed every frame by Update; 0 means the cooldown does not block
	/// impeaching.
	/// </summary>
	private ulong CountDown=0;
	/// <summary>
	/// Server-time point where the impeach cooldown ends; it stays 0, and so CountDown stays 0,
	/// until RefreshUI sees a nonzero impeachDate.
	/// </summary>
	private ulong ImpeachColdTime=0;
	/// <summary>
	/// Formatted CountDown, kept so OnImpeach can split it on ':' for its notice.
	/// </summary>
	private string strCountDown=string.Empty;

	void Start()
	{
		UIEventListener.Get(m_kBtnImpeach).onClick += OnImpeach;
		UIEventListener.Get(m_kBtnAppointMiniser).onClick += OnAppointMiniser;
		UIEventListener.Get(m_kBtnAppointCommander).onClick += OnAppointCommander;
		UIEventListener.Get(m_kBtnEditDeclare).onClick += OnEditDeclare;
		UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;

		// The query is only sent here; RefreshUI below works with whatever data is already held,
		// and the two listeners run it again when those messages are posted.
		Singleton<SYSCupCountrySystem>.Instance().SendCountryInfoQuery();
		m_kPanelMain.SetActive(true);
		m_kPanelAppoint.SetActive(false);
		m_kPanelEditDeclare.SetActive(false);

		MessageHelper.AddListener(MessageName.MN_CC_UpdateSelfInfo, UpdateSelfInfo);
		MessageHelper.AddListener(MessageName.MN_CC_SYNC_FACTION_INFO, UpdateFactionInfo);
		RefreshUI();
	}

	void OnDestroy()
	{
		// Removes the same delegates added in Start so the message system stops calling into this
		// destroyed component.
		MessageHelper.RemoveListener(MessageName.MN_CC_UpdateSelfInfo, UpdateSelfInfo);
		MessageHelper.RemoveListener(MessageName.MN_CC_SYNC_FACTION_INFO, UpdateFactionInfo);
	}

	void UpdateSelfInfo()
	{
		RefreshUI();
	}

	void UpdateFactionInfo()
	{
		RefreshUI();
	}

	void Update()
	{
		// The comparison comes before the subtraction because both values are ulong, and a larger
		// server time would wrap to a huge number instead of going negative. Example: cooldown end
		// 2800 and server time 2500 give 300; server time 3000 gives 0.
		CountDown = ImpeachColdTime <= Singleton<UT_TimeSystem>.Instance().GetServerTime() ? 0 : ImpeachColdTime - Singleton<UT_TimeSystem>.Instance().GetServerTime();
		strCountDown = UT_TimeSystem.GetFormatTime(CountDown);
		m_kLabImpeachColdTime.text= strCountDown;
		if (CountDown == 0)
		{
			m_kLabImpeachColdTime.gameObject.SetActive(false);
			m_kTexImpeachColdTime.gameObject.SetActive(false);
		}
		else
		{
			m_kLabImpeachColdTime.gameObject.SetActive(true);
			m_kTexImpeachColdTime.gameObject.SetActive(true);
		}
	}
	/**************************************************************
	* @brief 刷新UI
	* @param 无
	* @return 无
	***************************************************************/
	void RefreshUI()
	{
		//个人信息
		sanguoprotocol.CCPlayer kCCPlayer = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
		// Both data sets are needed; if either is missing, the panel keeps its previous contents
		// until a later message triggers another refresh.
		if (kCCPlayer == null)
		{
			Debug.Log("m_MyInfo == null");
			return;
		}
		//势力信息
		sanguoprotocol.CCFactionInfo kCCFactionInfo = Singleton<SYSCupCountrySystem>.Instance().GetCountryInfo();
		if (kCCFactionInfo == null)
		{
			Debug.Log("kCCFactionInfo == null");
			return;
		}

		// Default layout for a player with no office; the vacancy check and the office branches
		// below override it.
		m_kBtnImpeach.SetActive(true);
		m_kBtnAppointMiniser.SetActive(false);
		m_kBtnAppointCommander.SetActive(false);
		m_kBtnEditDeclare.SetActive(false);

		// A fresh placeholder stands in for a vacant office so the playerID comparisons further
		// down still have an object to read.
		sanguoprotocol.CCPlayer kPlayerKing = new sanguoprotocol.CCPlayer();
		if (kCCFactionInfo.king != null)
		{
			kPlayerKing = kCCFactionInfo.king;
			m_kLabKing.text = kPlayerKing.strName + ' ' + string.Format(ConstString.UI_CupCountry_Notice99, Singleton<SYSCupCountrySystem>.Instance().GetServerName(kPlayerKing.serverID));
			m_kLabKing.color = new Color(1, 1, 1);
			// The complement of impeachRate is shown as a truncated percentage: 0.25 gives 75, and
			// 0.333 gives 66.7, shown as 66.
			float rate = (1.0f - kCCFactionInfo.impeachRate) * 100;
			int imprate = (int)rate;
			m_kLabKingRate.text = string.Format(ConstString.UI_CupCountry_Notice81, imprate);
		}
		else
		{
			m_kLabKing.text = ConstString.UI_CupCountry_Notice82;
			m_kLabKing.color = new Color(0.7490196f, 0.07450981f, 0.078431375f);
			m_kLabKingRate.text = string.Empty;
			m_kBtnImpeach.SetActive(false);
		}

		sanguoprotocol.CCPlayer kPlayerMinister = new sanguoprotocol.CCPlayer();
		if (kCCFactionInfo.minister != null)
		{
			kPlayerMinister = kCCFactionInfo.minister;
			m_kLabMinister.text = kPlayerMinister.strName + ' ' + string.Format(ConstString.UI_CupCountry_Notice99, Singleton<SYSCupCountrySystem>.Instance().GetServerName(kPlayerMinister.serverID));
			m_kLabMinister.color = new Color(1, 1, 1);
			m_kLabAppointMiniser.text = ConstString.UI_CupCountry_Notice83;
			// A filled office gets Notice83 text and Button02 art on its appoint button, a vacant
			// one Notice84 and Button03 art; the commander block below follows the same pattern.
			RenderUtility.LoadUITexture(m_kTexAppointMiniser, "Common/Button/Button02_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}
		else
		{
			m_kLabMinister.text = ConstString.UI_CupCountry_Notice82;
			m_kLabMinister.color = new Color(0.7490196f, 0.07450981f, 0.078431375f);
			m_kLabAppointMiniser.text = ConstString.UI_CupCountry_Notice84;
			RenderUtility.LoadUITexture(m_kTexAppointMiniser, "Common/Button/Button03_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}

		sanguoprotocol.CCPlayer kPlayerCommander = new sanguoprotocol.CCPlayer();
		if (kCCFactionInfo.commander != null)
		{
			kPlayerCommander = kCCFactionInfo.commander;
			m_kLabCommander.text = kPlayerCommander.strName + ' ' + string.Format(ConstString.UI_CupCountry_Notice99, Singleton<SYSCupCountrySystem>.Instance().GetServerName(kPlayerCommander.serverID));
			m_kLabCommander.color = new Color(1, 1, 1);
			m_kLabAppointCommander.text = ConstString.UI_CupCountry_Notice83;
			RenderUtility.LoadUITexture(m_kTexAppointCommander, "Common/Button/Button02_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}
		else
		{
			m_kLabCommander.text = ConstString.UI_CupCountry_Notice82;
			m_kLabCommander.color = new Color(0.7490196f, 0.07450981f, 0.078431375f);
			m_kLabAppointCommander.text = ConstString.UI_CupCountry_Notice84;
			RenderUtility.LoadUITexture(m_kTexAppointCommander, "Common/Button/Button03_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}

		//判断按钮是否出现
		if (kCCPlayer.playerID == kPlayerKing.playerID)
		{
			m_kBtnImpeach.SetActive(false);
			m_kBtnAppointMiniser.SetActive(true);
			m_kBtnAppointCommander.SetActive(true);
			m_kBtnEditDeclare.SetActive(true);
		}
		else if (kCCPlayer.playerID == kPlayerMinister.playerID)
		{
			m_kBtnImpeach.SetActive(true);
			m_kBtnAppointMiniser.SetActive(false);
			m_kBtnAppointCommander.SetActive(false);
			m_kBtnEditDeclare.SetActive(true);
		}
		else if (kCCPlayer.playerID == kPlayerCommander.playerID)
		{
			m_kBtnImpeach.SetActive(true);
			m_kBtnAppointMiniser.SetActive(false);
			m_kBtnAppointCommander.SetActive(false);
			m_kBtnEditDeclare.SetActive(true);
		}

		//弹劾信息
		CSVCupCountryConf.Item item = CSVCupCountryConf.Instance().GetItem(1);
		// A target of 0, or a target that is no longer the current king, gets Notice85 with
		// Button02 art; a target equal to the king gets Notice86 with Button04 art. Both branches
		// compute the cooldown the same way.
		if (kCCPlayer.impeachTarget == 0 || kCCPlayer.impeachTarget != kPlayerKing.playerID)
		{
			m_kLabImpeach.text = ConstString.UI_CupCountry_Notice85;
			RenderUtility.LoadUITexture(m_kTexImpeach, "Common/Button/Button02_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			if (kCCPlayer.impeachDate > 0)
			{
				// nImpeachCD is multiplied by 60 and added to impeachDate: impeachDate 1000 and
				// nImpeachCD 30 give 2800. When impeachDate is 0, the earlier ImpeachColdTime is
				// kept.
				ImpeachColdTime = (ulong)kCCPlayer.impeachDate + (ulong)item.nImpeachCD * 60;
			}
		}
		else
		{
			m_kLabImpeach.text = ConstString.UI_CupCountry_Notice86;
			RenderUtility.LoadUITexture(m_kTexImpeach, "Common/Button/Button04_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			if (kCCPlayer.impeachDate > 0)
			{
				ImpeachColdTime = (ulong)kCCPlayer.impeachDate + (ulong)item.nImpeachCD * 60;
			}
		}

		//势力宣言
		m_kLabDeclare.text = kCCFactionInfo.declare;

		int country = Singleton<SYSCupCountrySystem>.Instance().getMyselfFaction();
		// Faction 0 is logged and returns after every label above has already been set, so only
		// the faction icon is skipped.
		if (country == 0)
		{
			Debug.LogError("势力信息错误");
			return;
		}
		// The faction number is appended to the path prefix, so faction 2 loads the prefix
		// followed by "2".
		m_kTexCountry.mainTexture = ResourceMgr.LoadTexture(ResourcePaths.TexturePath.CUP_COUNTRY_FACTION_ICON + country);
	}

	void OnImpeach(GameObject kGo)
	{
		// The notice below takes the first three ':'-separated fields, so the formatted time must
		// contain at least three.
		string[] strCountDownList = strCountDown.Split(':');
		// The guards run in order: cooldown, own info, rank, elapsed war time, then faction and
		// king data. Each failure shows a notice or logs, then returns before any dialog opens.
		if (CountDown > 0)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountry_Notice87, strCountDownList[0], strCountDownList[1], strCountDownList[2]));
			return;
		}

		//判断弹劾
		//个人信息
		sanguoprotocol.CCPlayer kCCPlayer = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
		if (kCCPlayer == null)
		{
			Debug.Log("m_MyInfo == null");
			return;
		}
		//判断等级
		CSVCupCountryConf.Item item = CSVCupCountryConf.Instance().GetItem(1);
		string strMajesty = Singleton<SYSCupCountrySystem>.Instance().GetMyJunJie();
		// The rank arrives as a string, and int.Parse throws if it is not a plain integer.
		int nMaiesty = int.Parse(strMajesty);
		if (nMaiesty < item.nMinImpeachJunjie)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountry_Text13, item.nMinImpeachJunjie));
			return;
		}
		//判断时间
		CupCountryData kData = Singleton<SYSCupCountrySystem>.Instance().GetCupCountryData();
		ulong nCurTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
		// Impeaching opens nImpeachTime*60 after the war start: m_kWarStart 5000 and nImpeachTime
		// 10 give 5600, and any earlier server time is refused.
		ulong nImpeachTime = (ulong)kData.m_kWarStart + (ulong)(item.nImpeachTime * 60);
		if (nCurTime < nImpeachTime)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountry_Text12, item.nImpeachTime));
			return;
		}

		//弹劾等待界面
		sanguoprotocol.CCFactionInfo kCCFactionInfo = Singleton<SYSCupCountrySystem>.Instance().GetCountryInfo();
		if (kCCFactionInfo == null)
		{
			Debug.Log("kCCFactionInfo == null");
			return;
		}
		// The king is required because the dialog choice below compares the impeach target with
		// the king's playerID.
		if (kCCFactionInfo.king == null)
		{
			Debug.Log("kCCFactionInfo.king == null");
			return;
		}

		GameObject askUI = new GameObject();
		// No target, or a target other than the current king, opens Notice88 and wires confirm to
		// OnImpeachKing. A target equal to the king opens Notice89 with OnCancelImpeach. Cancel
		// closes the dialog in every case.
		if (kCCPlayer.impeachTarget == 0)
		{
			askUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_CupCountry_Notice88);
			askUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnImpeachKing;
		}
		else if (kCCPlayer.impeachTarget != kCCFactionInfo.king.playerID)
		{
			askUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_CupCountry_Notice88);
			askUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnImpeachKing;
		}
		else
		{
			askUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_CupCountry_Notice89);
			askUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnCancelImpeach;
		}
		askUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
	}

	void OnImpeachKing()
	{
		Singleton<SYSCupCountrySystem>.Instance().SendImpeachKing();
	}

	/// <summary>
	/// Confirm handler for the dialog shown when the player's target is already the current king;
	/// it sends the same request as OnImpeachKing.
	/// </summary>
	void OnCancelImpeach()
	{
		Singleton<SYSCupCountrySystem>.Instance().SendImpeachKing();
	}

	void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}

	void OnAppointMiniser(GameObject kGo)
	{
		sanguoprotocol.CCFactionInfo kCCFactionInfo = Singleton<SYSCupCountrySystem>.Instance().GetCountryInfo();
		if (kCCFactionInfo == null)
			return;
		// For a vacant office, this asks for the candidate top list and opens the appoint panel
		// with code 2. For a filled office, it asks for confirmation, and OnDismissMinister then
		// sends SendAppointOfficer(2, 0).
		if (kCCFactionInfo.minister == null)
		{
			Singleton<SYSCupCountrySystem>.Instance().ReqToplist(ECupCountryTopType.TOP_T_CC_OFFICE_CANDIDATE);
			m_kPanelAppoint.SetActive(true);
			m_kPanelAppoint.GetComponent<UICupCountryAppointOfficer>().SetData(2);
		}
		else
		{
			GameObject askUI = new GameObject();
			askUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_CupCountry_Notice90);
			askUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDismissMinister;
			askUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
		}
	}

	void OnDismissMinister()
	{
		sanguoprotocol.CCFactionInfo kCCFactionInfo = Singleton<SYSCupCountrySystem>.Instance().GetCountryInfo();
		Singleton<SYSCupCountrySystem>.Instance().SendAppointOfficer(2, 0);
	}

	void OnAppointCommander(GameObject kGo)
	{
		sanguoprotocol.CCFactionInfo kCCFactionInfo = Singleton<SYSCupCountrySystem>.Instance().GetCountryInfo();
		if (kCCFactionInfo == null)
			return;
		// Same flow as the minister button, using office code 3.
		if (kCCFactionInfo.commander == null)
		{
			Singleton<SYSCupCountrySystem>.Instance().ReqToplist(ECupCountryTopType.TOP_T_CC_OFFICE_CANDIDATE);
			m_kPanelAppoint.SetActive(true);
			m_kPanelAppoint.GetComponent<UICupCountryAppointOfficer>().SetData(3);
		}
		else
		{
			GameObject askUI = new GameObject();
			askUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_CupCountry_Notice90);
			askUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDismissCommander;
			askUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
		}
	}

	void OnDismissCommander()
	{
		sanguoprotocol.CCFactionInfo kCCFactionInfo = Singleton<SYSCupCountrySystem>.Instance().GetCountryInfo();
		Singleton<SYSCupCountrySystem>.Instance().SendAppointOfficer(3, 0);
	}

	void OnEditDeclare(GameObject kGo)
	{
		m_kPanelEditDeclare.SetActive(true);
	}
	void OnHelp(GameObject go)
	{
		// When ShowUI returns a window, it is moved 2.5 units along negative z from its spawned
		// local position.
		GameObject helpwindow = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 1008);
		if (helpwindow != null)
		{
			helpwindow.transform.localPosition += new Vector3(0, 0, -2.5f);
		}
	}
}
