/*
 * Kakao account settings panel. Awake attaches button handlers only on Kakao builds. Start caches
 * the friend system's user info and fills the ID label and the present toggle. Update then keeps
 * the toggle matched to the can_be_sent and message_blocked fields on every frame. Unregister
 * opens a prompt panel whose confirm button calls the SDK unregister, and logout goes through a
 * confirm dialog. Both confirm paths clear the stored Account_Version string.
 */
using UnityEngine;

public class UIKakaoConfig : MonoBehaviour {

    public GameObject m_kProtocol;
    public CP_ButtonControl m_kPresent;
    public GameObject m_kLogout;
    public GameObject m_kUnRegister;
    public GameObject m_kPersonInfo;
    public UILabel m_kVipNumber;
    public GameObject m_kPanelPrompt;
    public GameObject m_kConfirm;
    public GameObject m_kCancel;
    public UILabel m_kLinkService;
    public GameObject m_kForum;

    UserInfo_KK m_kUserInfo;

    void Awake()
    {
        // On other builds no handlers are attached, so none of these buttons respond.
        if(!CSVUtility.IsKakao())
        {
            return;
        }
        UIEventListener.Get(m_kProtocol).onClick += OnBtnProtocol;
        UIEventListener.Get(m_kPresent.gameObject).onClick += OnBtnPresent;
        UIEventListener.Get(m_kLogout).onClick += OnBtnLogout;
        UIEventListener.Get(m_kUnRegister).onClick += OnBtnUnRegister;
        UIEventListener.Get(m_kPersonInfo).onClick += OnBtnPersonInfo;
        UIEventListener.Get(m_kConfirm).onClick += OnBtnConfirm;
        UIEventListener.Get(m_kCancel).onClick += OnBtnCancel;
        UIEventListener.Get(m_kForum).onClick += OnBtnForum;
    }

    void Start()
    {
        m_kUserInfo = SYSFriendSystemKK.Instance().m_friendsAsset_KK.userInfo;
        // If user info is missing, Start returns early and Update skips the sync.
        if (m_kUserInfo == null)
        {
            Debug.LogError("m_kUserInfo is null");
            return;
        }

        m_kPanelPrompt.SetActive(false);
        m_kVipNumber.text = (ConstString.UI_KAKAOCONFIG_NUMBER + "  " + m_kUserInfo.kkuid );

        // The collider stays enabled even when the button looks disabled, so a click still reaches
        // OnBtnPresent, which can then show the blocked notice.
        m_kPresent.isEnabled = m_kUserInfo.can_be_sent && !m_kUserInfo.message_blocked;
        m_kPresent.GetComponent<Collider>().enabled = true;
    }

    void OnBtnProtocol(GameObject go)
    {
        SdkInterface.Instance().DoSomething1();
    }

    void OnBtnPresent(GameObject go)
    {
        // A blocked user gets a notice only; no SDK call is made.
        if (m_kUserInfo.message_blocked)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_KAKAOCONFIG_BLOCK);
            return;
        }

        // The update flags invert the current state: can_be_sent true sends {false, false},
        // otherwise {true, true}. The user info is requested again afterwards.
        if (m_kUserInfo.can_be_sent)
        {
            SdkInterface.Instance().CallSdkMethod(SdkExtensionMethod.KlKakaoUpdateUserInfo, new object[] { false, false });
        }
        else
        {
            SdkInterface.Instance().CallSdkMethod(SdkExtensionMethod.KlKakaoUpdateUserInfo, new object[] { true, true });
        }
        SdkInterface.Instance().CallSdkMethod(SdkExtensionMethod.KlKakaoGetUserInfo, new object[] { });
    }

    void Update()
    {
        if (m_kUserInfo == null)
        {
            return;
        }
        // When not blocked, the toggle mirrors can_be_sent; when blocked, it is forced off. It is
        // written only when it differs, and the collider is kept on as in Start.
        if(!m_kUserInfo.message_blocked)
        {
            if(m_kPresent.isEnabled!=m_kUserInfo.can_be_sent)
            {
                m_kPresent.isEnabled = m_kUserInfo.can_be_sent;
                m_kPresent.GetComponent<Collider>().enabled = true;
            }
        }
        else
        {
            if( m_kPresent.isEnabled )
            {
                m_kPresent.isEnabled = false;
                m_kPresent.GetComponent<Collider>().enabled = true;
            }
        }



    }

    void OnBtnUnRegister(GameObject go)
    {
        m_kPanelPrompt.SetActive(true);
    }

    void OnBtnPersonInfo(GameObject go)
    {
        SdkInterface.Instance().DoSomething2();
    }

    void OnBtnLogout(GameObject go)
    {
        // OnSelectQuit runs only if the dialog is accepted; no callback is given for cancel.
        UIManager.Instance().ShowConfirmAskUI(ConstString.UI_KAKAOCONFIG_PREQUIT, OnSelectQuit, null);
    }

    void OnSelectQuit()
    {
        Debug.Log("Logout");
        SdkInterface.Instance().Logout();
        // Clearing Account_Version after logout leaves an empty string stored for that key.
        ConfigSystem.Instance().SetString(ConfigSystem.ConfigType.Account_Version, string.Empty);
    }

    void OnBtnConfirm(GameObject go)
    {
        Debug.Log("UnRegister");
        SdkInterface.Instance().CallSdkMethod(SdkExtensionMethod.KlKakaoUnRegister, new object[] { });
        ConfigSystem.Instance().SetString(ConfigSystem.ConfigType.Account_Version, string.Empty);
    }

    void OnBtnCancel(GameObject go)
    {
        m_kPanelPrompt.SetActive(false);
    }

    /// <summary>
    /// Opens the label's text as a URL and does nothing when the label is empty.
    /// </summary>
    void OnBtnLinkClick(GameObject go)
    {
        if( m_kLinkService.text != string.Empty)
        {
            Application.OpenURL(m_kLinkService.text);
        }
    }

    void OnBtnForum(GameObject go)
    {
        SdkInterface.Instance().DoSomething3();
    }
}
