/*
 * Builds the SDK tab of the settings window. Start fills a grid with six pooled buttons, one per
 * SdkInterface action, shows each only when the SDK reports it, and binds each to a callback
 * chosen by OnDoSomething. Start also sets up the Google login and achievement buttons, swaps the
 * grid for a Kakao panel on Kakao builds, and shows a USA panel on CAH SDK builds. Update then
 * polls the SDK every frame to set the achievement button background and, on CAH builds, to swap
 * the Facebook and Google textures when login state differs from the cached flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIConfigForSDK : MonoBehaviour
{
    /// <summary>
    /// There are six slots, and slot i (0 to 5) matches SDK action i + 1 in both InitSDKButton and
    /// OnDoSomething.
    /// </summary>
    const int Max_SDKButton_Count = 6;

    public GameObject m_kBtnGoogleLogin;              //Google 登录
    public GameObject m_kBtnGoogleAchievement;        //Google 成就
    public UITexture m_kBtnAchievementBgEnable;
    public UITexture m_kBtnAchievementBgDisable;

    public GameObject m_kBtnUSAFacebook;              //Facebook
    public GameObject m_kBtnUSAGoogle;                //Google
    public GameObject m_kPanelUSA;           

    public UIGrid m_kGridBaseSDK;
    public GameObject m_kAnchor;
    public GameObject m_kPanel;

    public UITexture m_kTexUSAFacebook;
    public UITexture m_kTexUSAGoogle;

    /// <summary>
    /// These field initializers query the SDK when the component is constructed, before Start runs.
    /// UpdateUSSDK loads a texture only when the live state differs from this cache, so if the
    /// state never changes, the prefab's textures stay shown. The click handlers read the cache to
    /// skip binding an account that is already logged in.
    /// </summary>
    private bool m_bFacebookValid = Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.SNSIsFacebookLogined);
    private bool m_bGoogleValid = Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.SNSIsGooglePlusLogined);
    /// <summary>
    /// Nothing in this class changes this flag. While it is true, Start keeps the USA Google button
    /// hidden and UpdateUSSDK skips the Google texture.
    /// </summary>
    private bool m_bIOSChannelType = true;
    /// <summary>
    /// Holds the buttons created by InitSDKButton in slot order, so index i is SDK action i + 1.
    /// </summary>
    List<UICommonButton> m_kListBtnDoSomething = new List<UICommonButton>();
    
    void Start()
    {
        // Runs before the Google and Kakao checks, so the grid is filled even when a Kakao panel
        // later hides it.
        InitSDKButton();
        // Both Google buttons are hidden first. Each is shown again only when its reference is set
        // and the SDK reports Google service, and login also needs CheckGoolge to return true.
        if (m_kBtnGoogleLogin != null) m_kBtnGoogleLogin.SetActive(false);
        if (m_kBtnGoogleAchievement != null) m_kBtnGoogleAchievement.SetActive(false);
        if (m_kBtnGoogleLogin != null)
        {
            UIEventListener.Get(m_kBtnGoogleLogin).onClick = OnGoogleLogin;
            m_kBtnGoogleLogin.SetActive(Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.HasGoogleService) &&  CheckGoolge());
        }

        if (m_kBtnGoogleAchievement != null)
        {
            UIEventListener.Get(m_kBtnGoogleAchievement).onClick = OnOpenAchievement;
            m_kBtnGoogleAchievement.SetActive(Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.HasGoogleService));
        }

        // Kakao builds hide the whole base grid and add the Kakao config prefab under m_kPanel
        // instead.
        if (CSVUtility.IsKakao())
        {
            m_kGridBaseSDK.gameObject.SetActive(false);
            GameObject kKakaoPanel = ResourceMgr.LoadUIResources("UI/UI_KAKAOCONFIG_Prefab");
            UIManager.AddChild(m_kPanel, kKakaoPanel);
        }
        else
        {
            m_kGridBaseSDK.gameObject.SetActive(true);
        }


        // The Google click handler is bound even though that button stays hidden while
        // m_bIOSChannelType is true.
        if (SYSInfoSystem.Instance().IsCAHsdktype())
        {
            m_kPanelUSA.SetActive(true);
            m_kBtnUSAGoogle.SetActive(!m_bIOSChannelType && Game.Instance().IsCAHsdktype());

            UIEventListener.Get(m_kBtnUSAFacebook).onClick = OnUSAFacebook;
            UIEventListener.Get(m_kBtnUSAGoogle).onClick = OnUSAGoogle;            
        }
        else
        {
            m_kPanelUSA.SetActive(false);
        }
    }

    /// <summary>
    /// Creates all six buttons first, hidden and at the grid origin, then activates and labels only
    /// the ones the SDK supports. An unsupported slot keeps its button hidden with no click data.
    /// </summary>
    void InitSDKButton()
    {
        for (int i = 0; i < Max_SDKButton_Count; i++)
        {
            UICommonButton btn = Singleton<UIManager>.Instance().GetCommonButton(m_kGridBaseSDK.gameObject);
            btn.transform.localPosition = new Vector3(0, 0, 0);
            btn.gameObject.SetActive(false);
            m_kListBtnDoSomething.Add(btn);
        }

        for (int i = 0; i < Max_SDKButton_Count; i++)
        {
            switch (i)
            {
                case 0:   //SDK: 用户协议 or 多区更新  
                    m_kListBtnDoSomething[i].gameObject.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething1());
                    if (Singleton<SdkInterface>.Instance().HasDoSomething1())
                    {
                        // The label key is built from the slot number, so i = 0 gives
                        // "UI_Config_Btn01" and i = 5 gives "UI_Config_Btn06". The fixed "0" only
                        // yields two digits for single-digit numbers.
                        m_kListBtnDoSomething[i].SetStaticData(EButtonBgType.EBBT_NormalGreen, OnDoSomething(i),
                            ConstString.Lan("UI_Config_Btn0" + (i + 1)), string.Empty, string.Empty,false);
                    }break;
                case 1:   //SDK：用户中心  or 通知
                    m_kListBtnDoSomething[i].gameObject.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething2());
                    if (Singleton<SdkInterface>.Instance().HasDoSomething2())
                    {
                        m_kListBtnDoSomething[i].SetStaticData(EButtonBgType.EBBT_NormalGreen, OnDoSomething(i),
                            ConstString.Lan("UI_Config_Btn0" + (i + 1)), string.Empty, string.Empty,false);
                    }break;
                case 2:  //SDK:客服支持-
                    m_kListBtnDoSomething[i].gameObject.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething3());
                    if (Singleton<SdkInterface>.Instance().HasDoSomething3())
                    {
                        m_kListBtnDoSomething[i].SetStaticData(EButtonBgType.EBBT_NormalGreen, OnDoSomething(i),
                            ConstString.Lan("UI_Config_Btn0" + (i + 1)), string.Empty, string.Empty,false);
                    }break;
                case 3:  //SDK 意见反馈
                    m_kListBtnDoSomething[i].gameObject.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething4());
                    if (Singleton<SdkInterface>.Instance().HasDoSomething4())
                    {
                        m_kListBtnDoSomething[i].SetStaticData(EButtonBgType.EBBT_NormalGreen, OnDoSomething(i),
                            ConstString.Lan("UI_Config_Btn0" + (i + 1)), string.Empty, string.Empty,false);
                    }break;
                case 4: //SDK 评论  

                    m_kListBtnDoSomething[i].gameObject.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething5());
                    if (Singleton<SdkInterface>.Instance().HasDoSomething5())
                    {
                        m_kListBtnDoSomething[i].SetStaticData(EButtonBgType.EBBT_NormalGreen, OnDoSomething(i),
                            ConstString.Lan("UI_Config_Btn0" + (i + 1)), string.Empty, string.Empty,false);
                    }break;
                case 5://SDK 推荐 - 论坛
                    {
                        // Slot 5 needs three conditions: SDK support, SYSInfoSystem.IsOpened(1003,
                        // false), and an Audit HideFlag of 0, with a missing key read as 0. The
                        // sixth button in UIConfig does not check HideFlag.
                        var enable = Singleton<SdkInterface>.Instance().HasDoSomething6() && SYSInfoSystem.Instance().IsOpened(1003, false) && Singleton<UT_IniConfigSystem>.Instance().GetIntValue("Audit", "HideFlag", 0) == 0;
                        m_kListBtnDoSomething[i].gameObject.SetActive(enable);
                        if (enable)
                        {
                            m_kListBtnDoSomething[i].SetStaticData(EButtonBgType.EBBT_NormalGreen, OnDoSomething(i),
                                ConstString.Lan("UI_Config_Btn0" + (i + 1)), string.Empty, string.Empty,false);
                        }
                    }break;
            }
        }

        //Update SDK Grid
        m_kGridBaseSDK.transform.localPosition = new Vector3(-215f, 100f, -5f);
        // Moving the grid and setting repositionNow makes it lay the buttons out again on its next
        // update.
        m_kGridBaseSDK.repositionNow = true;
    }

    /// <summary>
    /// Reloads a login texture only when the state changes, then updates the cache so later frames
    /// do nothing. For example, if the cache is false and the SDK now reports Facebook logged in,
    /// facebook_tex is loaded and the cache becomes true.
    /// </summary>
    private void UpdateUSSDK()
    {
        bool bFacebook = Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.SNSIsFacebookLogined);
        if (m_bFacebookValid != bFacebook)
        {
            string sFile = string.Empty;
            if (bFacebook)
            {
                sFile = "UI/Config/facebook_tex";
            }
            else
            {
                sFile = "UI/Config/facebook_off_tex";
            }
            RenderUtility.LoadUITexture(m_kTexUSAFacebook,sFile, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_bFacebookValid = bFacebook;
        }

        bool bGoogle = Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.SNSIsGooglePlusLogined);
        // Google changes are ignored while m_bIOSChannelType is true, so m_bGoogleValid keeps its
        // initial value.
        if (m_bGoogleValid != bGoogle && !m_bIOSChannelType)
        {
            string sFile = string.Empty;
            if (bGoogle)
            {
                sFile = "UI/Config/googleplay_tex";
            }
            else
            {
                sFile = "UI/Config/googleplay_off_tex";
            }
            RenderUtility.LoadUITexture(m_kTexUSAGoogle, sFile, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_bGoogleValid = bGoogle;
        }

    }
    /// <summary>
    /// Runs every frame, so each SDK query here is made once per frame while this panel is active.
    /// </summary>
    void Update()
    {
        if (Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.HasGoogleService))
        {
            // For the four channels where CheckGoolge returns false, the background always shows
            // as enabled. Elsewhere it follows whether the Google service is available right now.
            if (CheckGoolge())
            {
                if (Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.IsGoogleServiceAvailable))
                {
                    m_kBtnAchievementBgEnable.gameObject.SetActive(true);
                    m_kBtnAchievementBgDisable.gameObject.SetActive(false);
                }
                else
                {
                    m_kBtnAchievementBgEnable.gameObject.SetActive(false);
                    m_kBtnAchievementBgDisable.gameObject.SetActive(true);
                }
            }
            else
            {
                m_kBtnAchievementBgEnable.gameObject.SetActive(true);
                m_kBtnAchievementBgDisable.gameObject.SetActive(false);
            }
        }
        if (SYSInfoSystem.Instance().IsCAHsdktype())
        {
            UpdateUSSDK();
        }
    }
    /// <summary>
    /// Returns the callback for slot nIndex, and any index above 4 maps to DoSomething6. Language
    /// is read when the buttons are built, not on click. Japanese players get the local help screen
    /// for slot 0 and the UI_Inherit_Set screen for slot 3.
    /// </summary>
    UICommonButton.OnClickButton OnDoSomething(int nIndex)
    {
        switch (nIndex)
        {
            case 0:    //SDK: 用户协议 or 多区更新
                {
                    RegionLanguage lan = Singleton<SdkInterface>.Instance().Data.Language;
                    switch (lan)
                    {
                        case RegionLanguage.Japanese:
                            return OnShopLaw;
                        default:
                            // The method group binds to the SdkInterface instance returned now, so
                            // later clicks call that same instance.
                            return Singleton<SdkInterface>.Instance().DoSomething1;
                    }                    
                }
            case 1:    //SDK：用户中心  or 通知
                return Singleton<SdkInterface>.Instance().DoSomething2;    
            case 2:   //SDK:客服支持-
                return Singleton<SdkInterface>.Instance().DoSomething3;    
            case 3:   //SDK 意见反馈
                {   
                    RegionLanguage lan = Singleton<SdkInterface>.Instance().Data.Language;
                    switch (lan)
                    {
                        case RegionLanguage.Japanese:
                            return ShowInheriteSetUI;
                        default:
                            return Singleton<SdkInterface>.Instance().DoSomething4;
                    }
                }
            case 4: //SDK 评论  
                return Singleton<SdkInterface>.Instance().DoSomething5;
            default:
                return Singleton<SdkInterface>.Instance().DoSomething6;
        }
    }

    /// <summary>
    /// Unlike the Japanese path in UIConfig, this opens the screen without closing the settings
    /// window.
    /// </summary>
    void ShowInheriteSetUI()
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Inherit_Set, 0, 0);
    }

    void OnGoogleLogin(GameObject kGo)
    {
        Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.GooglePlusLogin);
    }

    /// <summary>
    /// A click does nothing when the service is unavailable.
    /// </summary>
    void OnOpenAchievement(GameObject kGo)
    {
        if (Singleton<SdkInterface>.Instance().CallSdkMethodReturnBool(SdkExtensionMethod.IsGoogleServiceAvailable))
        {
            Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.DisplayAchievement);
        }
    }

    /// <summary>
    /// Opens help and moves it 2.5 units along negative z, but only if ShowUI returned an object.
    /// </summary>
    void OnShopLaw()
    {
        GameObject go = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP);
        if (go != null)
        {
            go.transform.localPosition = go.transform.localPosition + new Vector3(0, 0, -2.5f);
        }
    }
    /// <summary>
    /// Returns true for every channel except Thailand Google Play, Thailand third-party, English
    /// third-party and English Google Play.
    /// </summary>
    bool CheckGoolge()
    {
        if (Singleton<SdkInterface>.Instance().Data.ChannelType != SdkSource.SelteNor_Thailand_GooglePlay
            && Singleton<SdkInterface>.Instance().Data.ChannelType != SdkSource.SelteNor_Thailand_ThirdParty
            && Singleton<SdkInterface>.Instance().Data.ChannelType != SdkSource.SelteNor_English_ThirdParty
            && Singleton<SdkInterface>.Instance().Data.ChannelType != SdkSource.SelteNor_English_GooglePlay)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Binds only when the cached flag says Facebook is not logged in. On CAH builds, UpdateUSSDK
    /// refreshes that flag every frame.
    /// </summary>
    void OnUSAFacebook(GameObject kGo)
    {
        if (!m_bFacebookValid)
        {
            Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SNSBindFacebook);
        }
    }
    /// <summary>
    /// Follows the same rule as the Facebook handler, but m_bGoogleValid is refreshed only when
    /// m_bIOSChannelType is false.
    /// </summary>
    void OnUSAGoogle(GameObject kGo)
    {
        if (!m_bGoogleValid)
        {
            Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SNSBindGooleplus);
        }
    }
}
