/*
 * Drives an account panel with Facebook and Google Play bind buttons and six extra SDK buttons.
 * The login state for both networks is read from SdkInterface when the component is created, and
 * Awake loads the matching textures. Update then polls the SDK every frame and swaps a texture
 * when a state changes. Start picks the store channel, wires every button, and hides each SDK
 * button whose HasDoSomething check is false. It also hides the Google button unless the channel
 * is not the App Store one and IsCAHsdktype is true.
 */
using UnityEngine;

public class UISDKPanelUSA : MonoBehaviour
{
    public GameObject m_kBtnUSAFacebook;
    public GameObject m_kBtnUSAGoogle;
    public UITexture m_kTexUSAFacebook;
    public UITexture m_kTexUSAGoogle;

    public GameObject m_kBtnSDK01;
    public GameObject m_kBtnSDK02;
    public GameObject m_kBtnSDK03;
    public GameObject m_kBtnSDK04;
    public GameObject m_kBtnSDK05;
    public GameObject m_kBtnSDK06;

    /// <summary>
    /// Both flags are queried at construction, before Awake. Update keeps the Facebook flag
    /// current, but updates the Google flag only off the App Store channel.
    /// </summary>
    private bool m_bFacebookValid = Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.SNSIsFacebookLogined);
    private bool m_bGoogleValid = Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.SNSIsGooglePlusLogined);

    /// <summary>
    /// Defaults to true, so any SdkType other than the two store sources is treated like the App
    /// Store one.
    /// </summary>
    private bool m_bIOSChannelType = true;
    private void Awake()
    {
        string str = string.Empty;
        // Logged in selects the normal texture and logged out the off texture; Update repeats the
        // same choice when the state changes.
        if (m_bFacebookValid)
        {
            str = "UI/Config/facebook_tex";
        }
        else
        {
            str = "UI/Config/facebook_off_tex";
        }
        RenderUtility.LoadUITexture(m_kTexUSAFacebook, str, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        string str2 = string.Empty;
        if (m_bGoogleValid)
        {
            str2 = "UI/Config/googleplay_tex";
        }
        else
        {
            str2 = "UI/Config/googleplay_off_tex";
        }
        RenderUtility.LoadUITexture(m_kTexUSAGoogle, str2, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

    private void Start()
    {
        switch(Singleton<SdkInterface>.Instance().Data.SdkType)
        {
        case SdkSource.VALSANEX_US_Appstore:
            m_bIOSChannelType = true;
            break;
        case SdkSource.VALSANEX_US_Googleplay:
            m_bIOSChannelType = false;
            break;
        }
        UIEventListener.Get(m_kBtnUSAFacebook).onClick += OnUSAFacebook;
        UIEventListener.Get(m_kBtnUSAGoogle).onClick += OnUSAGoogle;
        UIEventListener.Get(m_kBtnSDK01).onClick += OnSDK01;
        UIEventListener.Get(m_kBtnSDK02).onClick += OnSDK02;
        UIEventListener.Get(m_kBtnSDK03).onClick += OnSDK03;
        UIEventListener.Get(m_kBtnSDK04).onClick += OnSDK04;
        UIEventListener.Get(m_kBtnSDK05).onClick += OnSDK05;
        UIEventListener.Get(m_kBtnSDK06).onClick += OnSDK06;

        m_kBtnSDK01.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething1());
        m_kBtnSDK02.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething2());
        m_kBtnSDK03.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething3());
        m_kBtnSDK04.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething4());
        m_kBtnSDK05.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething5());
        m_kBtnSDK06.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething6());



		m_kBtnUSAGoogle.SetActive (!m_bIOSChannelType && Game.Instance().IsCAHsdktype());

    }

    private void OnUSAFacebook(GameObject kGo)
    {
        // When Facebook is already logged in, the click does nothing.
        if (!m_bFacebookValid)
        {
            Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SNSBindFacebook);
        }
    }

    private void OnUSAGoogle(GameObject kGo)
    {
        // When Google Play is already logged in, the click does nothing.
        if (!m_bGoogleValid)
        {
            Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SNSBindGooleplus);
        }
    }

    /// <summary>
    /// Polls every frame so the textures follow the SDK login state, reloading a texture only when
    /// its state flips.
    /// </summary>
    private void Update()
    {
        bool bIsFacebook = Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.SNSIsFacebookLogined);
        if (m_bFacebookValid != bIsFacebook)
        {
            string str = string.Empty;
            if (bIsFacebook)
            {
                str = "UI/Config/facebook_tex";
            }
            else
            {
                str = "UI/Config/facebook_off_tex";
            }
            RenderUtility.LoadUITexture(m_kTexUSAFacebook, str, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

            m_bFacebookValid = bIsFacebook;
        }

        bool bIsGooglePlus = Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.SNSIsGooglePlusLogined);
        // On the App Store channel, Google changes are ignored and m_bGoogleValid keeps the value
        // read at construction.
        if (m_bGoogleValid != bIsGooglePlus && !m_bIOSChannelType)
        {
            string str = string.Empty;
            if (bIsGooglePlus)
            {
                str = "UI/Config/googleplay_tex";
            }
            else
            {
                str = "UI/Config/googleplay_off_tex";
            }
            RenderUtility.LoadUITexture(m_kTexUSAGoogle, str, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

            m_bGoogleValid = bIsGooglePlus;
        }
    }

    /// <summary>
    /// Each SDK button forwards straight to the matching SdkInterface call. A button is visible
    /// only when its HasDoSomething check passed in Start.
    /// </summary>
    private void OnSDK01(GameObject kGo)
    {
        Singleton<SdkInterface>.Instance().DoSomething1();
    }

    private void OnSDK02(GameObject kGo)
    {
        Singleton<SdkInterface>.Instance().DoSomething2();
    }

    private void OnSDK03(GameObject kGo)
    {
        Singleton<SdkInterface>.Instance().DoSomething3();
    }

    private void OnSDK04(GameObject kGo)
    {
        Singleton<SdkInterface>.Instance().DoSomething4();
    }

    private void OnSDK05(GameObject kGo)
    {
        Singleton<SdkInterface>.Instance().DoSomething5();
    }

    private void OnSDK06(GameObject kGo)
    {
        Singleton<SdkInterface>.Instance().DoSomething6();
    }
}
