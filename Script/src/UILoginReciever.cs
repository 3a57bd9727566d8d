/*
 * Runs the login screen. Start sets up the per-language SDK buttons and scales the background art.
 * After that, each frame checks SDK login, resource download progress and game initialization.
 * Update follows one of two flows: when m_nPipeline is 1 (set in Start from the channel checks),
 * UpdateKakao handles every frame instead. Once the game is initialized, Initialized selects a
 * server, shows the server button and sends a loading-time log. A login click goes through
 * OnLogin, which needs both initialization and m_bReadAnn; that flag is set by the MN_ReadAnn
 * message or 1.5 seconds after Awake.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class UILoginReciever : MonoBehaviour
{
	public UITexture m_kTexBg;

	public UITexture m_kTexBigBg;

	public GameObject m_kBtnLogin;

	public GameObject m_kBtnLogout;

	public GameObject m_kBtnSelectServer;

	public GameObject m_kBtns;

	public UILabel m_kVersionNum;

	public UILabel m_kLabClientVersion;

	public UIServerList m_kServerSelect;

	public GameObject m_kServerpanel;

	public GameObject m_kSDKBtnKKLogin;

	public GameObject m_kLineLogin;

	public GameObject m_kBtnSDK01;

	public UITexture m_kTexBtn01;

	public UILabel m_kLabBtn01;

	public GameObject m_kBtnSDK02;

	public UITexture m_kTexBtn02;

	public UILabel m_kLabBtn02;

	public GameObject m_kBtnSDK03;

	public UITexture m_kTexBtn03;

	public UILabel m_kLabBtn03;

	public UILabel m_kLabelSelectPlat;

	public UILabel m_kLabelSelectPartion;

	public UILabel m_kLabelSelectState;

	public GameObject m_kBtnAnn;

	public UILabel m_kLabText;

	private bool m_bInitialed;

	private bool m_bShowFxFlag;

	/// <summary>
	/// Both flags are read from the SDK singleton when the component is constructed, before Awake
	/// runs. They decide whether the first SDK button is shown in InitSDKUI and whether OnBtnSDK01
	/// opens the player center.
	/// </summary>
	private bool m_bSDKHasPlayerCenterView = Singleton<SdkInterface>.Instance().HasPlayerCenterView();

	private bool m_bSDKHasLogoutInPlayerCenterView = Singleton<SdkInterface>.Instance().HasLogoutInPlayerCenterView();

	public UIAnchor m_kAnchorButtom;

	public GameObject m_kFxBg;

	public GameObject m_kLogo;

	/// <summary>
	/// Reference layout size. _AdjustBackgroundImage divides the real screen size by it to get
	/// scale factors, and passes the width as the original scale for the effect layer and the logo.
	/// </summary>
	private float SceenWidtih = 1136f;

	private float SceenHeight = 640f;

	/// <summary>
	/// Highest download count already reported, so CheckDownLoadInfo logs each multiple of ten only
	/// once.
	/// </summary>
	private int m_nLoadFileCount;

	private bool m_bShowAgree;

	private bool m_bKKTryRecovery;

	/// <summary>
	/// Set once a non-empty SDK user id appears, so the character info request starts at most once
	/// per screen.
	/// </summary>
	private bool m_bLogin;

	private Dictionary<string, string> m_charInfo = new Dictionary<string, string>();

	private Dictionary<string, string> m_kServerList = new Dictionary<string, string>();

	private Dictionary<string, int> m_kServerState = new Dictionary<string, int>();

	/// <summary>
	/// 1 sends every frame of Update through UpdateKakao; 0 uses the default flow.
	/// </summary>
	private int m_nPipeline;

	/// <summary>
	/// Channel-specific SDK login button chosen in InitSDKUI. It stays null when neither channel
	/// applies, and UpdateKakao then skips it.
	/// </summary>
	private GameObject m_kBtnRunningLogin;

	private bool m_sdkHasLogoutFunction;

	private bool m_bKakaoTryRecovery;

	/// <summary>
	/// Gate checked by OnLogin. It is set by the MN_ReadAnn message or by the delayed Invoke from
	/// ShowLoginBtn.
	/// </summary>
	private bool m_bReadAnn;

	private GameObject uiCamera;

	private void Awake()
	{
		// InitPublish runs here, so the 1.5 second announcement timer starts before Start.
		this.InitPublish();
		MessageHelper.AddListener(MessageName.MN_ReadAnn, new MessageHandler(this.HasReardAnn));
		this.m_sdkHasLogoutFunction = Singleton<SdkInterface>.Instance().HasLogout();
	}

	/// <summary>
	/// The client version label is filled only when a version string exists and the server system
	/// reports a LAN connection.
	/// </summary>
	private void UpdateClientVersion()
	{
		if (!string.IsNullOrEmpty(Game.Instance().m_strClientVersion) && SYSServerSystem.Instance().BeConnectLan)
		{
			this.m_kLabClientVersion.text = string.Format(ConstString.UI_Login_Notice02, Game.Instance().m_strClientVersion);
		}
	}

	private void HasReardAnn()
	{
		this.m_bReadAnn = true;
	}

	private void InitPublish()
	{
		UnityEngine.Debug.Log("InitPublish");
		// Only Thai builds show the extra text label; every other language hides it.
		if (Singleton<SdkInterface>.Instance().Data.Language == RegionLanguage.Thailand)
		{
			this.m_kLabText.text = ConstString.UI_Login_Text;
			this.m_kLabText.gameObject.SetActive(true);
		}
		else
		{
			this.m_kLabText.gameObject.SetActive(false);
		}
		this.ShowLoginBtn();
	}

	public void ShowLoginBtn()
	{
		this.m_kBtns.SetActive(true);
		// Invoke looks the method up by its name string. Renaming HasReardAnn would therefore stop
		// the timer, and login clicks would be ignored until the message arrives.
		base.Invoke("HasReardAnn", 1.5f);
	}

	private void Start()
	{
		if (this.m_kTexBg != null)
		{
			this.m_kTexBg.MakePixelPerfect();
		}
		if (CSVUtility.IsKakao() || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_LINE_GooglePlay)
		{
			// Both channel checks select the same per-frame flow. InitSDKUI repeats these checks
			// to choose which login button to show.
			this.m_nPipeline = 1;
		}
		this.InitSDKUI();
		this.HideAudit();
		// The large background is scaled to fill the screen with no reference width. The effect
		// layer and logo are then rescaled relative to 1136 so they keep their proportions.
		this._AdjustBackgroundImage(this.m_kTexBigBg.gameObject, 0f, false);
		this._AdjustBackgroundImage(this.m_kFxBg, this.SceenWidtih, false);
		this._AdjustBackgroundImage(this.m_kLogo, this.SceenWidtih, true);
		UIEventListener.Get(this.m_kBtnLogin).onClick += new UIEventListener.VoidDelegate(this.OnLogin);
		UIEventListener.Get(this.m_kBtnLogout).onClick += new UIEventListener.VoidDelegate(this.OnLogout);
		UIEventListener.Get(this.m_kBtnSelectServer).onClick += new UIEventListener.VoidDelegate(this.OnShowServerList);
		// Assigning with = instead of += replaces any handler already on the announcement button.
		UIEventListener.Get(this.m_kBtnAnn).onClick = new UIEventListener.VoidDelegate(this.OnShowAnn);
		string version = Singleton<SdkInterface>.Instance().Version;
		string strSavedVersion = Singleton<ConfigSystem>.Instance().GetString(ConfigSystem.ConfigType.Account_Version);
		this.m_kVersionNum.text = string.Format(ConstString.UI_Login_Version, version);
		// For Korean builds with a non-zero SDK status, the agreement opens automatically when the
		// SDK version differs from the one OnLogin last saved, or when none was saved yet. Once a
		// login stores the version, the prompt stops appearing for that version.
		if (Singleton<SdkInterface>.Instance().Data.StatusCode != 0 && Singleton<SdkInterface>.Instance().Data.Language == RegionLanguage.Korean && (version != strSavedVersion || strSavedVersion == string.Empty))
		{
			this.OnBtnSDK01(base.gameObject);
		}
		this.UpdateClientVersion();
	}

	/// <summary>
	/// Sizes bg from the screen and the 1136x640 reference. Example for 1920x1080: fScaleX is 1.690
	/// and fScaleY is 1.6875, so the else branch runs. nWidth = 1920*640/1080 = 1137 in integer
	/// math, nHeight = 1137*640/1136 = 640, giving scale (1138, 640, 1). With bOriScale 1136 the
	/// logo gets fScale of about 1.0018, so it is reset to 1 and shifted left by about 0.96.
	/// </summary>
	private void _AdjustBackgroundImage(GameObject bg, float bOriScale = 0f, bool bLogo = false)
	{
		float fScaleX = Screen.width / this.SceenWidtih;
		float fScaleY = Screen.height / this.SceenHeight;
		this.uiCamera = GameObject.Find("UI_CAMERA_Prefab");
		UISingleCamera kSingleCamera = this.uiCamera.GetComponent("UISingleCamera") as UISingleCamera;
		// Taken only for screens narrower than 1136:640 but wider than 3:2. The size then comes
		// from the camera's orthographic size instead of pixel ratios.
		if (fScaleX < fScaleY && Screen.width / (float)Screen.height > 1.5f)
		{
			bg.transform.localScale = new Vector3(this.SceenWidtih / kSingleCamera.m_kCam.orthographicSize + 1f, this.SceenHeight / kSingleCamera.m_kCam.orthographicSize, 1f);
		}
		else
		{
			int nWidth = Screen.width * (int)this.SceenHeight / Screen.height;
			// Width is floored at 960 and height follows the 1136:640 ratio. For 1024x768 the
			// computed 853 is raised to 960, giving height 960*640/1136 = 540.
			nWidth = Mathf.Max(nWidth, 960);
			int nHeight = nWidth * (int)this.SceenHeight / (int)this.SceenWidtih;
			bg.transform.localScale = new Vector3(nWidth + 1, nHeight, 1f);
		}
		// A non-zero bOriScale turns the x size into a uniform factor relative to that width, so
		// the layer keeps its aspect ratio.
		if (bOriScale != 0f)
		{
			float fScale = bg.transform.localScale.x / bOriScale;
			bg.transform.localScale = new Vector3(fScale, fScale, 1f);
			// The logo is never enlarged. It stays at scale 1 and moves left by half of the extra
			// growth applied to 1096 units (1136 minus 40).
			if (bLogo && fScale > 1f)
			{
				bg.transform.localScale = new Vector3(1f, 1f, 1f);
				float fOffset = (fScale - 1f) * (this.SceenWidtih - 40f) / 2f;
				bg.transform.localPosition -= new Vector3(fOffset, 0f, 0f);
			}
		}
		// The bottom anchor follows the UI camera found above. If that object has no Camera
		// component, the anchor keeps its previous camera.
		Camera kCamera = this.uiCamera.GetComponent<Camera>();
		if (kCamera != null)
		{
			this.m_kAnchorButtom.uiCamera = kCamera;
		}
	}

	private void InitSDKUI()
	{
		// All three SDK buttons start hidden, and the switch enables only the ones the language
		// uses. InitSDKBtnPos then lays out whichever buttons ended up active.
		this.m_kBtnSDK01.SetActive(false);
		this.m_kBtnSDK02.SetActive(false);
		this.m_kBtnSDK03.SetActive(false);
		UIEventListener.Get(this.m_kBtnSDK01).onClick += new UIEventListener.VoidDelegate(this.OnBtnSDK01);
		UIEventListener.Get(this.m_kBtnSDK02).onClick += new UIEventListener.VoidDelegate(this.OnBtnSDK02);
		switch (Singleton<SdkInterface>.Instance().Data.Language)
		{
		case RegionLanguage.English:
			this.m_bShowFxFlag = true;
			break;
		case RegionLanguage.SimpleChinese:
			RenderUtility.LoadUITexture(this.m_kTexBtn01, "Common/Button/Button03_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			this.m_kLabBtn01.gameObject.SetActive(true);
			// Shown only when the SDK has a player center and the server panel is closed at this
			// moment.
			this.m_kBtnSDK01.SetActive(this.m_bSDKHasPlayerCenterView && !this.m_kServerpanel.gameObject.activeSelf);
			this.m_bShowFxFlag = true;
			break;
		case RegionLanguage.TraditionalChinese:
			break;
		case RegionLanguage.Korean:
			RenderUtility.LoadUITexture(this.m_kTexBtn01, "Common/Button/Button03_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			this.m_kLabBtn01.gameObject.SetActive(true);
			this.m_kBtnSDK01.SetActive(true);
			RenderUtility.LoadUITexture(this.m_kTexBtn02, "Common/Button/Button03_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			this.m_kLabBtn02.gameObject.SetActive(true);
			this.m_kBtnSDK02.SetActive(true);
			this.m_bShowFxFlag = true;
			break;
		case RegionLanguage.Japanese:
			RenderUtility.LoadUITexture(this.m_kTexBtn01, "UI/Login/Agreement_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			this.m_kTexBtn01.MakePixelPerfect();
			this.m_kLabBtn01.gameObject.SetActive(false);
			this.m_kBtnSDK01.SetActive(true);
			RenderUtility.LoadUITexture(this.m_kTexBtn02, "UI/Login/Inherit_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			this.m_kTexBtn02.MakePixelPerfect();
			this.m_kLabBtn02.gameObject.SetActive(false);
			this.m_kBtnSDK02.SetActive(true);
			this.m_bShowFxFlag = true;
			break;
		case RegionLanguage.Thailand:
			RenderUtility.LoadUITexture(this.m_kTexBtn01, "UI/Login/Agreement_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			this.m_kTexBtn01.MakePixelPerfect();
			this.m_kLabBtn01.gameObject.SetActive(false);
			this.m_kBtnSDK01.SetActive(true);
			this.m_bShowFxFlag = true;
			break;
		}
		// When both channel checks pass, the second assignment wins m_kBtnRunningLogin.
		if (CSVUtility.IsKakao())
		{
			this.m_kSDKBtnKKLogin.SetActive(true);
			this.m_kBtnRunningLogin = this.m_kSDKBtnKKLogin;
		}
		else
		{
			this.m_kSDKBtnKKLogin.SetActive(false);
		}
		if (Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_LINE_GooglePlay)
		{
			this.m_kLineLogin.SetActive(true);
			this.m_kBtnRunningLogin = this.m_kLineLogin;
		}
		else
		{
			this.m_kLineLogin.SetActive(false);
		}
		// The handler is added only to the chosen button, and clicking it opens the SDK login
		// view.
		if (this.m_kBtnRunningLogin != null)
		{
			UIEventListener.Get(this.m_kBtnRunningLogin).onClick += new UIEventListener.VoidDelegate(this.OnBtnLogin);
		}
		this.InitSDKBtnPos();
	}

	/// <summary>
	/// Counts the active SDK buttons and places them on a row at y -272. With one active button,
	/// only the first button is moved, to the centre. With two, they sit at x -110 and 140. With
	/// zero or three, the positions from the scene are kept.
	/// </summary>
	private void InitSDKBtnPos()
	{
		int nActiveCount = 0;
		if (this.m_kBtnSDK01.activeSelf)
		{
			nActiveCount++;
		}
		if (this.m_kBtnSDK02.activeSelf)
		{
			nActiveCount++;
		}
		if (this.m_kBtnSDK03.activeSelf)
		{
			nActiveCount++;
		}
		if (nActiveCount == 1)
		{
			this.m_kBtnSDK01.transform.localPosition = new Vector3(0f, -272f, -2f);
		}
		else if (nActiveCount == 2)
		{
			this.m_kBtnSDK01.transform.localPosition = new Vector3(-110f, -272f, -2f);
			this.m_kBtnSDK02.transform.localPosition = new Vector3(140f, -272f, -2f);
		}
	}

	/// <summary>
	/// Stops the login music and releases a city background clip when the screen is destroyed, then
	/// drops the announcement listener.
	/// </summary>
	private void OnDestroy()
	{
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Login);
		AudioPlayer.Instance().Release("City/cityBG/city03");
		MessageHelper.RemoveListener(MessageName.MN_ReadAnn, new MessageHandler(this.HasReardAnn));
	}

	/// <summary>
	/// Per-frame flow for pipeline 1. Unlike Update, it keeps running while the game is still
	/// loading. The channel login button shows only while the SDK is logged out. The main login
	/// button shows only after both initialization and SDK login. Initialization runs last, so the
	/// main button appears on the following frame.
	/// </summary>
	private void UpdateKakao()
	{
		if (!Game.Instance().IsInitialized)
		{
			this.CheckDownLoadInfo();
		}
		if (this._IsLogin() && !this.m_bLogin)
		{
			if (!string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.CharInfo))
			{
				base.StartCoroutine(this.DownLoadCharInfo());
			}
			this.m_bLogin = true;
		}
		// A status code of 1 triggers the recovery question once. OK asks the SDK to recover user
		// info; Cancel unregisters.
		if (CSVUtility.IsKakao() && !this.m_bKakaoTryRecovery && Singleton<SdkInterface>.Instance().Data.StatusCode == 1)
		{
			this.m_bKakaoTryRecovery = true;
			Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_KAKAO_RECOVERY, new UIMessageBoxConfirm.OnConfirm(this.OnSelectReqOk), new UIMessageBoxConfirm.OnCancel(this.OnSelectReqCancel));
		}
		if (Singleton<SdkInterface>.Instance().IsLogined() && this.m_kBtnRunningLogin && this.m_kBtnRunningLogin.activeSelf)
		{
			this.m_kBtnRunningLogin.SetActive(false);
		}
		else if (!Singleton<SdkInterface>.Instance().IsLogined() && this.m_kBtnRunningLogin && !this.m_kBtnRunningLogin.activeSelf)
		{
			this.m_kBtnRunningLogin.SetActive(true);
		}
		if (this.m_bInitialed && Singleton<SdkInterface>.Instance().IsLogined() && !this.m_kBtnLogin.activeSelf)
		{
			this.m_kBtnLogin.SetActive(true);
		}
		else if ((!this.m_bInitialed || !Singleton<SdkInterface>.Instance().IsLogined()) && this.m_kBtnLogin.activeSelf)
		{
			this.m_kBtnLogin.SetActive(false);
		}
		if (Game.Instance().IsInitialized && !this.m_bInitialed)
		{
			this.m_bInitialed = true;
			this.Initialized();
		}
	}

	private void OnSelectReqOk()
	{
		Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.KlKakaoRecoveryUserInfo, new object[0]);
	}

	private void OnSelectReqCancel()
	{
		Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.KlKakaoUnRegister, new object[0]);
	}

	private void Update()
	{
		if (this.m_nPipeline == 1)
		{
			this.UpdateKakao();
			return;
		}
		// The logout button is visible only while the SDK is logged in and the SDK reports a
		// logout function.
		if (!Singleton<SdkInterface>.Instance().IsLogined())
		{
			this.m_kBtnLogout.SetActive(false);
		}
		else
		{
			this.m_kBtnLogout.SetActive(this.m_sdkHasLogoutFunction);
		}
		// m_bLogin is set even when CharInfo is empty, so the download is tried at most once after
		// the user id appears.
		if (this._IsLogin() && !this.m_bLogin)
		{
			if (!string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.CharInfo))
			{
				base.StartCoroutine(this.DownLoadCharInfo());
			}
			this.m_bLogin = true;
		}
		// Until the game finishes loading, only download progress is reported and the rest of the
		// frame is skipped.
		if (!Game.Instance().IsInitialized)
		{
			this.CheckDownLoadInfo();
			return;
		}
		if (!this.m_bInitialed)
		{
			this.Initialized();
		}
		// Auto login waits while the SDK is logged out. Once logged in, it calls Login(0) and
		// clears the flag.
		if (Singleton<SYSLogin>.Instance().IsAutoLogin && Singleton<SdkInterface>.Instance().IsLogined())
		{
			Singleton<SYSLogin>.Instance().Login(0);
			Singleton<SYSLogin>.Instance().IsAutoLogin = false;
		}
	}

	/// <summary>
	/// Selects the starting server, shows the server button and sends the loading-time log in the
	/// background.
	/// </summary>
	private void Initialized()
	{
		this.m_bInitialed = true;
		this.SetDefaultServer();
		this.ShowBtnServer(true);
		base.StartCoroutine(this.SendLogToPHP(EClientLogType.ECLT_LoadingTime));
	}

	public void ShowBtnServer(bool flag)
	{
		this.m_kBtnSelectServer.SetActive(flag);
	}

	/// <summary>
	/// Clicks are dropped until both initialization and the announcement gate have passed. If the
	/// selected server's cached state is 3, the maintenance notice is shown and login stops.
	/// Otherwise the method blocks the screen for waiting, saves the SDK version used by Start's
	/// agreement check, reports first entry once per device, and starts login with auto login
	/// enabled.
	/// </summary>
	private void OnLogin(GameObject go)
	{
		if (!this.m_bInitialed)
		{
			return;
		}
		if (!this.m_bReadAnn)
		{
			return;
		}
		Dictionary<string, int> serverState = SYSServerSystem.Instance().GetServerState();
		ConnectInfo selectConnectInfo = SYSServerSystem.Instance().GetSelectConnectInfo();
		if (serverState.ContainsKey(selectConnectInfo.m_iGameServerID.ToString()) && serverState[selectConnectInfo.m_iGameServerID.ToString()] == 3)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.NetMantainance);
			return;
		}
		Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForEvent(2, 0f, 15f);
		string version = Singleton<SdkInterface>.Instance().Version;
		Singleton<ConfigSystem>.Instance().SetString(ConfigSystem.ConfigType.Account_Version, version);
		// A missing key and a stored 0 both count as a first login. The key is set to 1 before
		// reporting, so the report is sent once.
		if (!PlayerPrefs.HasKey("IsFirstLoginOnTheDevice") || PlayerPrefs.GetInt("IsFirstLoginOnTheDevice") == 0)
		{
			PlayerPrefs.SetInt("IsFirstLoginOnTheDevice", 1);
			Singleton<BS_ClientBehaviorStatistics>.Instance().Report(ClientBehaviorType.FirstEnterGame);
		}
		Singleton<SYSLogin>.Instance().IsAutoLogin = true;
		Singleton<SYSLogin>.Instance().Login(0);
	}

	private void OnLogout(GameObject go)
	{
		if (Singleton<SdkInterface>.Instance().IsLogined())
		{
			Singleton<SdkInterface>.Instance().Logout();
		}
	}

	/// <summary>
	/// Selects the connect entry whose name equals the chosen item. If several entries share the
	/// name, the last index wins; if none matches, the selection is unchanged.
	/// </summary>
	private void OnSelectionChange(string selectedItemName)
	{
		UnityEngine.Debug.Log("OnSelect" + selectedItemName);
		List<ConnectInfo> newConnectList = SYSServerSystem.Instance().GetNewConnectList();
		for (int i = 0; i < newConnectList.Count; i++)
		{
			ConnectInfo connectInfo = newConnectList[i];
			if (selectedItemName == connectInfo.m_strConnectName)
			{
				SYSServerSystem.Instance().SetSelectConnectInfo(i);
			}
		}
	}

	/// <summary>
	/// For the single channel compared here, the login button follows bActive only after SDK login;
	/// for other channels it always follows bActive.
	/// </summary>
	public void OnChooseServerClick(bool bActive)
	{
		if (Singleton<SdkInterface>.Instance().Data.ChannelType != SdkSource.SelteNor_Kakao_GooglePlay || Singleton<SdkInterface>.Instance().Data.IsSdkLogined)
		{
			this.m_kBtnLogin.SetActive(bActive);
		}
	}

	private bool _IsLogin()
	{
		string sdkUId = Singleton<SdkInterface>.Instance().Data.SdkUId;
		return sdkUId != null && sdkUId.Length >= 1;
	}

	/// <summary>
	/// Hides the server button while the list is open and fills the list through
	/// m_kServerSelect.SetData.
	/// </summary>
	private void OnShowServerList(GameObject kGo)
	{
		this.ShowBtnServer(false);
		this.m_kServerSelect.SetData();
	}

	/// <summary>
	/// Reports each multiple of ten loaded files that has not been reported yet: at 30 files it
	/// logs "3" and sends a download log. A count of 0 is never reported. A multiple skipped
	/// between frames (29 then 31) is also never reported.
	/// </summary>
	private void CheckDownLoadInfo()
	{
		int loadFileCount = Game.Instance().LoadFileCount;
		if (loadFileCount % 10 == 0 && this.m_nLoadFileCount < loadFileCount)
		{
			UnityEngine.Debug.LogWarning("m_nLoadFileCount" + this.m_nLoadFileCount);
			this.m_nLoadFileCount = loadFileCount;
			SYSInfoSystem.Instance().AddClientLog(EClientLogType.ECLT_DownLoad, (loadFileCount / 10).ToString());
			base.StartCoroutine(this.SendLogToPHP(EClientLogType.ECLT_DownLoad));
		}
	}

	/// <summary>
	/// Builds the request by appending the SDK type, then "&amp;account=" and the user id, to the
	/// CharInfo prefix. An empty response ends without touching the server list. Otherwise the JSON
	/// is parsed as string pairs and merged into m_charInfo, with new values overwriting existing
	/// keys, and the whole map is passed to the server list.
	/// </summary>
	private System.Collections.IEnumerator DownLoadCharInfo()
	{
		int nSDKType = (int)Singleton<SdkInterface>.Instance().Data.SdkType;
		string strSDKUid = Singleton<SdkInterface>.Instance().Data.SdkUId;
		string strSDKCharInfo = Singleton<SdkInterface>.Instance().Data.CharInfo;
		string url = strSDKCharInfo + nSDKType.ToString() + "&account=" + strSDKUid;
		WWW www = new WWW(url);
		yield return www;
		string strText = www.text;
		if (strText == string.Empty)
		{
			yield break;
		}
		Dictionary<string, string> tmpCharInfo = new Dictionary<string, string>();

		tmpCharInfo = LitJson.JsonMapper.ToObject<Dictionary<string, string>>(strText);
		if (tmpCharInfo != null)
		{
			foreach (KeyValuePair<string, string> current in tmpCharInfo)
			{
				this.m_charInfo[current.Key] = current.Value;
			}
		}
		this.m_kServerSelect.InitCharInfo(this.m_charInfo);
		yield break;
	}

	/// <summary>
	/// Fetches the log URL for the given type and replaces spaces with '*'. A null or empty URL
	/// sends nothing, and the response is never read.
	/// </summary>
	private System.Collections.IEnumerator SendLogToPHP(EClientLogType eType)
	{
		string realURL = SYSInfoSystem.Instance().GetClientLogURL(eType);
		if (realURL != null && realURL != string.Empty)
		{
			realURL = realURL.Replace(" ", "*");
			WWW www = new WWW(realURL);
			yield return www;
		}
		yield break;
	}

	private void genRandomDeviceID()
	{
		Singleton<ConfigSystem>.Instance().SetString(ConfigSystem.ConfigType.Account_MacID, string.Empty);
	}

	/// <summary>
	/// Returns the stored device id. When that value is empty, it first calls genRandomDeviceID and
	/// then reads the same key again.
	/// </summary>
	private string getDeviceID()
	{
		if (Singleton<ConfigSystem>.Instance().GetString(ConfigSystem.ConfigType.Account_DeviceID).Length < 1)
		{
			this.genRandomDeviceID();
		}
		return Singleton<ConfigSystem>.Instance().GetString(ConfigSystem.ConfigType.Account_DeviceID);
	}

	private void OnResetUserID(GameObject kGo)
	{
		this.genRandomDeviceID();
	}

	/// <summary>
	/// Acts by language. Korean and Japanese open the agreement prefab with their region type,
	/// returning early if the prefab fails to load. Simple Chinese opens the player center when the
	/// SDK has one. Traditional Chinese and Thai call SDK methods. English does nothing.
	/// </summary>
	private void OnBtnSDK01(GameObject kGo)
	{
		switch (Singleton<SdkInterface>.Instance().Data.Language)
		{
		case RegionLanguage.English:
			break;
		case RegionLanguage.SimpleChinese:
			if (this.m_bSDKHasPlayerCenterView)
			{
				Singleton<SdkInterface>.Instance().ShowPlayerCenterView();
			}
			break;
		case RegionLanguage.TraditionalChinese:
			Singleton<SdkInterface>.Instance().DoSomething3();
			break;
		case RegionLanguage.Korean:
			GameObject kAgreement = ResourceMgr.LoadUIResources("UI/UI_AGREEMENT_Prefab");
			if (kAgreement == null)
			{
				return;
			}
			kAgreement.GetComponent<UIAgreement>().OnSelectAgreementType(EAgreementType.EAT_Korea);
			break;
		case RegionLanguage.Japanese:
			GameObject gameObject = ResourceMgr.LoadUIResources("UI/UI_AGREEMENT_Prefab");
			if (gameObject == null)
			{
				return;
			}
			gameObject.GetComponent<UIAgreement>().OnSelectAgreementType(EAgreementType.EAT_Japan);
			break;
		case RegionLanguage.Thailand:
			Singleton<SdkInterface>.Instance().DoSomething5();
			break;
		}
	}

	/// <summary>
	/// Japanese opens the inherit input prefab, Korean calls an SDK method, and Traditional Chinese
	/// opens an external page. English and Simple Chinese do nothing.
	/// </summary>
	private void OnBtnSDK02(GameObject kGo)
	{
		switch (Singleton<SdkInterface>.Instance().Data.Language)
		{
		case RegionLanguage.English:
			break;
		case RegionLanguage.SimpleChinese:
			break;
		case RegionLanguage.TraditionalChinese:
			Application.OpenURL("https://www.facebook.com/examplegamepage?fref=ts");
			break;
		case RegionLanguage.Korean:
			Singleton<SdkInterface>.Instance().DoSomething3();
			break;
		case RegionLanguage.Japanese:
			ResourceMgr.LoadUIResources("UI/UI_Inherit_Input_Prefab");
			break;
		}
	}

	private void OnBtnLogin(GameObject go)
	{
		Singleton<SdkInterface>.Instance().ShowLoginView();
	}

	/// <summary>
	/// Updates the three selection labels for a known server id; unknown ids change nothing. The
	/// platform label is empty when no channel name row exists for the SDK type.
	/// </summary>
	public void SetSelectItem(string strServerID)
	{
		CSVChannelName.Item item = CSVChannelName.Instance().GetItem((int)Singleton<SdkInterface>.Instance().Data.SdkType);
		string strPlatName = string.Empty;
		if (item != null)
		{
			strPlatName = item.sName;
		}
		if (this.m_kServerList.ContainsKey(strServerID))
		{
			this.m_kLabelSelectPlat.text = strPlatName;
			this.m_kLabelSelectPartion.text = this.m_kServerList[strServerID];
			int nState = this._GetServerState(strServerID);
			this.m_kLabelSelectState.text = UTF8String.GetNetState(nState);
		}
	}

	/// <summary>
	/// Chooses the shown server in this order. First, the entry server if it is in the name list;
	/// only its labels are set. Next, the default id, which sets both the selection and the labels.
	/// Otherwise every listed server is selected in turn, so the last one enumerated stays
	/// selected. An empty list leaves everything as it was.
	/// </summary>
	private void SetDefaultServer()
	{
		this.m_kServerState = SYSServerSystem.Instance().GetServerState();
		this.m_kServerList = SYSServerSystem.Instance().GetServerName();
		string strEntryServerId = SYSServerSystem.Instance().GetEntryServerID().ToString();
		if (this.m_kServerList.ContainsKey(strEntryServerId))
		{
			this.SetSelectItem(strEntryServerId);
			return;
		}
		string defaultServerId = SYSServerSystem.Instance().DefaultServerId;
		if (this.m_kServerList.ContainsKey(defaultServerId))
		{
			SYSServerSystem.Instance().SetSelectConnectInfo(defaultServerId);
			this.SetSelectItem(defaultServerId);
			return;
		}
		foreach (KeyValuePair<string, string> current in this.m_kServerList)
		{
			SYSServerSystem.Instance().SetSelectConnectInfo(current.Key);
			this.SetSelectItem(current.Key);
		}
	}

	/// <summary>
	/// A null map returns 0. An unknown id also yields 0, because TryGetValue writes default(int)
	/// into result when the key is missing.
	/// </summary>
	private int _GetServerState(string strServerId)
	{
		if (this.m_kServerState == null)
		{
			return 0;
		}
		int result = -1;
		this.m_kServerState.TryGetValue(strServerId, out result);
		return result;
	}

	private void OnShowAnn(GameObject kGo)
	{
		Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Ann, 0, 0);
	}

	private void HideAudit()
	{
		// A missing Audit/HideFlag entry reads as 0 and leaves the announcement button alone; any
		// non-zero value hides it.
		int intValue = Singleton<UT_IniConfigSystem>.Instance().GetIntValue("Audit", "HideFlag", 0);
		if (intValue == 0)
		{
			return;
		}
		this.m_kBtnAnn.SetActive(false);
	}
}
