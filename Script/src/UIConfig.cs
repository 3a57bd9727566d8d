/*
 * Drives the settings window, where a two-tab frame built in Start switches between a settings
 * panel and an SDK panel. The second tab is dropped when the Audit HideFlag ini value is 1. The
 * music, sound and graphics-quality buttons write to a config store or a quality manager and then
 * redraw through RefreshUI. The challenge button raises a game event and redraws only its own
 * indicators. RefreshUI rebuilds panel visibility from the SDK channel and language, then resets
 * every toggle sprite from the stored values. The SDK buttons forward to SdkInterface, and
 * Japanese-language players are sent to local help or UI_Inherit_Set screens instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIConfig : MonoBehaviour
{
    public GameObject m_kBtnEffectLow;
    public UISprite m_kSpriteEffectLow;

    public GameObject m_kBtnEffectMiddle;
    public UISprite m_kSpriteEffectMiddle;

    public GameObject m_kBtnEffectHigh;
    public UISprite m_kSpriteEffectHigh;

    public GameObject m_kBtnMusicSwitch;
    public UISprite m_kSpriteMusicBtn;

    public GameObject m_kBtnSoundSwitch;
    public UISprite m_kSpriteSoundBtn;

    public GameObject m_kBtnRemoteChallenge;
    public UISprite m_kSpriteRemoteChallenge;

    public GameObject m_kBtnFriendChallenge;
    public UISprite m_kSpriteFriendChallenge;

    public GameObject m_kAnchor;
    public GameObject m_kPanelSetting;
    public UIConfigForSDK m_kPanelSDK;
    public GameObject m_kObjGM;
    public GameObject m_kObjGM_Korean;
    public GameObject m_kObj_Sdk_Jap;

    //SDK
    public GameObject m_kBtnDoSomething1;
    public GameObject m_kBtnDoSomething2;
    public GameObject m_kBtnDoSomething3;
    public GameObject m_kBtnDoSomething4;
    public GameObject m_kBtnDoSomething5;
    public GameObject m_kBtnDoSomething6;
    List<UICommonButton> m_kListBtnDoSomething = new List<UICommonButton>();

    /// <summary>
    /// These two sprite names are shared by the music, sound, challenge and quality indicators, so
    /// the sprite alone shows each on/off state.
    /// </summary>
    const string SPOT_ENABLE = "ButtonChoose_Tex";
    const string SPOT_DISABLE = "ButtonNot_Tex";
    
    /// <summary>
    /// Holds the tab currently shown. It keeps the enum's zero value until OnChangePanel sets it,
    /// and RefreshUI reads it to pick the visible panel.
    /// </summary>
    EConfigUIType m_eShowType;
    UICommoneWindow1 m_kBgWindow1;

    void Start()
    {
        // OnChangePanel and CloseUI are passed as the frame's callbacks.
        m_kBgWindow1 = Singleton<UIManager>.Instance().AddCommonWindow1ToPanel(m_kAnchor, ConstString.UI_TitleName01, OnChangePanel, CloseUI, ECommonWindowSize.EWS_Small_Three);
        List<CommonWindowData> kList = new List<CommonWindowData>();
        List<string> panelList = new List<string> { ConstString.UI_ConfigBanner01, ConstString.UI_ConfigBanner02 };

        // Two tabs are shown by default. A HideFlag of 1 drops the count to 1, so only
        // panelList[0] is added. Any other value, including a missing key read as 0, keeps both
        // tabs.
        int nCount = 2;
        int nHideFlag = Singleton<UT_IniConfigSystem>.Instance().GetIntValue("Audit", "HideFlag", 0);
        if(nHideFlag==1)
        {
            nCount--;
        }

        for (int i = 0; i < nCount; ++i)
        {
            CommonWindowData data = new CommonWindowData();
            // Each tab's id is its list index, 0 or 1.
            data.nId = i;
            data.strName = panelList[i];
            kList.Add(data);
        }
        m_kBgWindow1.SetCommonData(kList);

        // These handlers are assigned with =, which replaces any click handler already on the
        // object, while the SDK buttons below append with +=.
        UIEventListener.Get(m_kBtnMusicSwitch).onClick = OnChangeMusicValue;
        UIEventListener.Get(m_kBtnSoundSwitch).onClick = OnChangeSoundValue;
        UIEventListener.Get(m_kBtnRemoteChallenge).onClick = OnChangeRemoteChallenge;

        UIEventListener.Get(m_kBtnEffectLow).onClick = OnChangeEffect;
        UIEventListener.Get(m_kBtnEffectMiddle).onClick = OnChangeEffect;
        UIEventListener.Get(m_kBtnEffectHigh).onClick = OnChangeEffect;

        //SDK
        UIEventListener.Get(m_kBtnDoSomething1).onClick += OnDoSomething1;
        UIEventListener.Get(m_kBtnDoSomething2).onClick += OnDoSomething2;
        UIEventListener.Get(m_kBtnDoSomething3).onClick += OnDoSomething3;
        UIEventListener.Get(m_kBtnDoSomething4).onClick += OnDoSomething4;
        UIEventListener.Get(m_kBtnDoSomething5).onClick += OnDoSomething5;
        UIEventListener.Get(m_kBtnDoSomething6).onClick += OnDoSomething6;
        // Each SDK button is shown only when the SDK reports that action. The sixth button also
        // needs SYSInfoSystem.IsOpened(1003, false).
        m_kBtnDoSomething1.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething1());
        m_kBtnDoSomething2.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething2());
        m_kBtnDoSomething3.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething3());
        m_kBtnDoSomething4.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething4());
        m_kBtnDoSomething5.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething5());
        m_kBtnDoSomething6.SetActive(Singleton<SdkInterface>.Instance().HasDoSomething6() && SYSInfoSystem.Instance().IsOpened(1003, false));

        // Draws the initial state while m_eShowType still holds its default value.
        RefreshUI();
    }

    void CloseUI()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CONFIG);
    }

    public void OnChangePanel(int nType)
    {
        m_eShowType = (EConfigUIType)nType;
        RefreshUI();
    }

    /// <summary>
    /// Recomputes all visibility from scratch. The three optional objects are hidden first and then
    /// re-enabled by channel and language, so a change in either shows on the next refresh. A tab
    /// value other than the two handled leaves both panels as they were.
    /// </summary>
    void RefreshUI()
    {       
        //UI状态控制
        m_kObj_Sdk_Jap.SetActive(false);
        m_kObjGM_Korean.SetActive(false);
        m_kObjGM.SetActive(false);

        var sdkType = Singleton<SdkInterface>.Instance().Data.ChannelType;
        switch (sdkType)
        {
            case SdkSource.SelteNor_Korea_GooglePlay:
            case SdkSource.SelteNor_Korea_TSTORE:
            case SdkSource.SelteNor_Korea_KT:
            case SdkSource.SelteNor_Korea_Naver:
            case SdkSource.SelteNor_Korea:
                m_kObjGM_Korean.SetActive(true);
                break;
        }

        // Japanese players get the Japan-specific object here, but the SDK tab below hides it
        // again along with the SDK panel, so they see neither on that tab.
        if (Singleton<SdkInterface>.Instance().Data.Language == RegionLanguage.Japanese)
        {
            m_kObj_Sdk_Jap.SetActive(true);
        }

        switch (m_eShowType)
        {
            case EConfigUIType.ECUT_Setting:
                m_kPanelSetting.SetActive(true);
                m_kPanelSDK.gameObject.SetActive(false);
                break;
            case EConfigUIType.ECUT_SDK:
                m_kPanelSetting.SetActive(false);
                m_kPanelSDK.gameObject.SetActive(true);

                if (Singleton<SdkInterface>.Instance().Data.Language == RegionLanguage.Japanese)
                {
                    m_kPanelSDK.gameObject.SetActive(false);
                    m_kObj_Sdk_Jap.SetActive(false);
                }
                break;
        }

        
        RefreshButtonState();
        RefreshEffectState();
        // The challenge flag lives in the player's reserved data, and only the value 1 counts as
        // enabled.
        int nValue = PlayerData.Instance().GetReservedInt32Value((int)EReservedData32Type.RDT32_Challenge_Toggle_Flag);
        RefreshChallengeState(nValue == 1);
    }

    /// <summary>
    /// Flips the stored music flag, which reads as true when it was never set, so the first click
    /// stores false. AudioListener.volume then mutes or restores all game audio, not only music,
    /// from the stored value.
    /// </summary>
    void OnChangeMusicValue(GameObject kGo)
    {
        Singleton<ConfigSystem>.Instance().SetBool(ConfigSystem.ConfigType.Effect_MusicValue,
            !Singleton<ConfigSystem>.Instance().GetBool(ConfigSystem.ConfigType.Effect_MusicValue, true));

        AudioListener.volume = Singleton<ConfigSystem>.Instance().GetBool(
            ConfigSystem.ConfigType.Effect_MusicValue, true) ? 1 : 0;

        RefreshUI();
    }

    /// <summary>
    /// Only stores the flipped sound flag and redraws. Unlike the music toggle, it changes no
    /// volume here.
    /// </summary>
    void OnChangeSoundValue(GameObject kGo)
    {
        Singleton<ConfigSystem>.Instance().SetBool(
            ConfigSystem.ConfigType.Effect_SoundValue,
            !Singleton<ConfigSystem>.Instance().GetBool(ConfigSystem.ConfigType.Effect_SoundValue, true));
        RefreshUI();
    }

    /// <summary>
    /// Both flags default to true, the same default the toggles read, so an unset setting shows as
    /// enabled.
    /// </summary>
    void RefreshButtonState()
    {
        bool bMusicEnable = Singleton<ConfigSystem>.Instance().GetBool(ConfigSystem.ConfigType.Effect_MusicValue, true);
        if (bMusicEnable)
        {
            m_kSpriteMusicBtn.spriteName = SPOT_ENABLE;
        }
        else
        {
            m_kSpriteMusicBtn.spriteName = SPOT_DISABLE;
        }

        bool bSoundEnable = Singleton<ConfigSystem>.Instance().GetBool(ConfigSystem.ConfigType.Effect_SoundValue, true);
        if (bSoundEnable)
        {
            m_kSpriteSoundBtn.spriteName = SPOT_ENABLE;
        }
        else
        {
            m_kSpriteSoundBtn.spriteName = SPOT_DISABLE;
        }
    }

    /// <summary>
    /// Raises CS_CHALLENGE_TOGGLE with the inverted value and redraws from that value instead of
    /// re-reading player data, so the indicator shows the requested state at once. For example, a
    /// stored 0 sends 1 and shows enabled.
    /// </summary>
    void OnChangeRemoteChallenge(GameObject kGo)
    {
        int nValue = PlayerData.Instance().GetReservedInt32Value((int)EReservedData32Type.RDT32_Challenge_Toggle_Flag);
        Singleton<SYSEventSystem>.Instance().SendGameEvent((int)ProtocolType.CS_CHALLENGE_TOGGLE, 1-nValue);
        RefreshChallengeState(1 - nValue == 1);
    }

    /// <summary>
    /// The remote and friend challenge indicators always share one flag.
    /// </summary>
    void RefreshChallengeState(bool bFlag)
    {
        m_kSpriteRemoteChallenge.spriteName = bFlag ? SPOT_ENABLE : SPOT_DISABLE;
        m_kSpriteFriendChallenge.spriteName = bFlag ? SPOT_ENABLE : SPOT_DISABLE;
    }

    /// <summary>
    /// Any object other than the low and middle buttons falls through to High, so the High button
    /// needs no check of its own.
    /// </summary>
    void OnChangeEffect(GameObject kGo)
    {
        if (kGo == m_kBtnEffectLow)
        {
            Singleton<QualityManager>.Instance().SetQualityLevel(QualityLevel.Low);
        }
        else if (kGo == m_kBtnEffectMiddle)
        {
            Singleton<QualityManager>.Instance().SetQualityLevel(QualityLevel.Medium);
        }
        else
        {
            Singleton<QualityManager>.Instance().SetQualityLevel(QualityLevel.High);
        }
        RefreshUI();
    }

    /// <summary>
    /// At most one indicator is enabled. A level outside these three leaves all three disabled.
    /// </summary>
    void RefreshEffectState()
    {
        QualityLevel eLevel = Singleton<QualityManager>.Instance().GetQualityLevel();
        m_kSpriteEffectLow.spriteName = (eLevel == QualityLevel.Low) ? SPOT_ENABLE : SPOT_DISABLE;
        m_kSpriteEffectMiddle.spriteName = (eLevel == QualityLevel.Medium) ? SPOT_ENABLE : SPOT_DISABLE;
        m_kSpriteEffectHigh.spriteName = (eLevel == QualityLevel.High) ? SPOT_ENABLE : SPOT_DISABLE;
    }

    /// <summary>
    /// Opens the help screen and moves it 2.5 units along negative z from where ShowUI placed it.
    /// Nothing is moved if ShowUI returns null.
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
    /// Language is read at click time, and Japanese players get the local help screen instead of
    /// the SDK action.
    /// </summary>
    void OnDoSomething1(GameObject go)
    {
        RegionLanguage lan = Singleton<SdkInterface>.Instance().Data.Language;
        switch (lan)
        {
            case RegionLanguage.Japanese:
                OnShopLaw();
                break;
            default:
                Singleton<SdkInterface>.Instance().DoSomething1();      //SDK: 用户协议 or 多区更新
                break;
        }
    }

    void OnDoSomething2(GameObject go)
    {
        Singleton<SdkInterface>.Instance().DoSomething2();    //SDK：用户中心  or 通知
    }

    void OnDoSomething3(GameObject go)
    {
        Singleton<SdkInterface>.Instance().DoSomething3();      //SDK:客服支持-
    }

    /// <summary>
    /// Invoke looks up CloseUI by name after 0.3 seconds, so renaming CloseUI breaks this call
    /// without any compile error.
    /// </summary>
    void OnExit(GameObject kGo)
    {
        Invoke("CloseUI", 0.3f);
    }

    /// <summary>
    /// For Japanese players, this opens the UI_Inherit_Set screen and then closes this window after
    /// OnExit's delay. Other languages call the SDK action.
    /// </summary>
    void OnDoSomething4(GameObject go)
    {
        RegionLanguage lan = Singleton<SdkInterface>.Instance().Data.Language;
        switch (lan)
        {
            case RegionLanguage.Japanese:
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Inherit_Set, 0, 0);
                OnExit(null);
                break;
            default:
                Singleton<SdkInterface>.Instance().DoSomething4();         //SDK 意见反馈
                break;
        }
    }

    void OnDoSomething5(GameObject go)
    {
        Singleton<SdkInterface>.Instance().DoSomething5();              //SDK 评论        
    }

    void OnDoSomething6(GameObject go)
    {
        Singleton<SdkInterface>.Instance().DoSomething6();              //SDK 论坛 
    }
}
