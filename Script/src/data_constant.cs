/*
 * Constants for SDK extension calls and scene kinds, plus a fixed-layout parameter struct. The
 * InteropServices import is used here only for the StructLayout attribute on SParamData3, which
 * keeps its three ints in declared order so the memory layout is predictable when marshaled.
 */
using System.Runtime.InteropServices;

#region sdk_mgr
/// <summary>
/// Numbering starts at 1 and rises by one per member, so 0 names no method and inserting a member
/// shifts every later value.
/// </summary>
public enum SdkExtensionMethod
{
    FlGamePayStatistics = 1,
    Testin_Included,
    Testin_InitCrashHelper,
    HasGoogleService,
    GooglePlusLogin,
    IsGoogleServiceAvailable,
    DisplayAchievement,
    UnlockAchievement,
    SdkInheritInput,
    SdkInheritSet,
    SdkCustomEvent1,
    SdkCustomEvent2,
    SdkCustomEvent3,
    SdkCustomEvent4,
    SdkCustomEvent5,
    SdkCustomEvent6,
    HasFacebook,
    FacebookPublishFeed,
    FacebookSendRequest,
    KlKakaoCheckUserState,
    KlKakaoUnRegister,
    KlKakaoRecoveryUserInfo,
    KlKakaoGetFriends,
    KlKakaoDoGiftRequestAction,
    KlKakaoDoGiftResponseAction,
    KlKakaoGetGiftActions,
    KlKakaoInviteFriend,
    KlKakaoGetUserInfo,
    KlKakaoUpdateUserInfo,
    KlKakaoTryGame,
    KlKakaoSendMessage,
    InitAppStorePayment,
    SdkOnDestroy,
    KlLineLoginValidityCheck,
    KlLineGetAppFriends,
    KlLineGetInvitableFriends,
    KlLineGetInviteFriend,
    KlLineSendGift,
    KlLineReceiveGift,
    GetPushToken,
    GotyeSdkApi,
    CnAndroidSdkEnterGame,
    FacebookShareLink,
    FacebookAppInviteFriends,
    SNSBindFacebook,//脚本分享：用来替换-添加好友功能：绑定facebook，facebook分享统一至此方法   参数string  info
    SNSBindGooleplus,//脚本分享：用来替换-添加好友功能：绑定googleplus，googleplus分享统一至此方法  参数 string info
    SNSBindTwitter,//预留，暂时未使用
    SNSIsFacebookLogined,//脚本分享：在进行facebook登陆或分享操作前执行，判断facebook sdk 是否已绑定，没有绑定执行 SNSBindFacebook 方法，已经绑定后继续后续登陆或分享操作  返回值 bool
    SNSIsGooglePlusLogined,//脚本分享：在进行googleplus登陆或分享操作前执行，判断googleplus 是否已绑定，没有绑定执行 SNSBindGooleplus 方法，已经绑定后继续后续登陆或分享操作  返回值 bool
    SNSIsFacebookFriendInitved,//脚本分享：在登陆或分享操作之前执行，判断是否已初始化facebook好友，没有初始化执行 facebookApiLink 方法，已经初始化后继续后续登陆或分享操作  返回值 bool
    SdkSubmitPlayerInfo,
    SdkSubmitExtendedData,
    SdkSwitchAccount,
    SdkPlayerLevelUp,
    SdkNewUser,
    SdkWXShare,
    SdkSetRoleInfo,
    SdkValsanexPay,
    HasDaike,
    DaikeSDKAPI,
    FacebookAPILink,
    /// <summary>
    /// Last member, with value 62.
    /// </summary>
    VALSANEXSdkIDFAOrIMEI,
}
#endregion
#region scene_mgr
public enum SceneType
{
    ST_CITY,
    ST_BATTLEFIELD,
    ST_OTHER,
    ST_Guild,
    ST_Guild_War,
    ST_CUPCOUNTRY,
    ST_NONE,
    /// <summary>
    /// SCENETYPE_TOPARENA follows ST_NONE and takes the value 7.
    /// </summary>
    SCENETYPE_TOPARENA,
    /// <summary>
    /// These aliases add no new values: ST_UNKNOWN equals ST_NONE (6) and Map equals ST_CITY (0),
    /// so checks against either name match the same scenes.
    /// </summary>
    ST_UNKNOWN = ST_NONE,
    Map = ST_CITY,
}
#endregion

#region welrovo.api
/// <summary>
/// Sequential layout keeps the three 4-byte ints in declared order, 12 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct SParamData3
{
    public int m_iParam1;
    public int m_iParam2;
    public int m_iParam3;        
}
#endregion
