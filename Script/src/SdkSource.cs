/// <summary>
/// 渠道枚举
/// </summary>
public enum SdkSource
{
    /// <summary>
    /// 所有渠道
    /// </summary>
    all,
    /// <summary>
    /// 完全不接sdk
    /// </summary>
    Raw,
    /// <summary>
    /// sdk测试渠道，测试案例：306
    /// </summary>
    Test306,
    //--------------------------ios
    /// <summary>
    /// IOS可使用的渠道开始
    /// </summary>
    iOS_Official = 100,
    /// <summary>
    /// 25PP助手渠道
    /// </summary>
    iOS_25PP = 101,
    /// <summary>
    /// UC渠道
    /// </summary>
    iOS_UC = 102,
    /// <summary>
    /// 91助手渠道
    /// </summary>
    iOS_91 = 103,
    /// <summary>
    /// 同步助手渠道
    /// </summary>
    iOS_Tongbu = 104,
    /// <summary>
    /// 飞流助手渠道
    /// </summary>
    iOS_Feiliu = 105,
    /// <summary>
    /// 应用助手渠道
    /// </summary>
    iOS_App111 = 106,
    /// <summary>
    /// Ipa热更渠道
    /// </summary>
    [System.Obsolete("Ipa热更渠道")]
    iOS_YaYaWan = 107,
    /// <summary>
    /// 快用助手渠道
    /// </summary>
    iOS_KuaiYong = 108,
    /// <summary>
    /// 第一应用助手渠道
    /// </summary>
    iOS_DiYiApp = 109,
    /// <summary>
    /// PP2助手渠道
    /// </summary>
    iOS_PP2 = 110,
    /// <summary>
    /// 同步推助手渠道
    /// </summary>
    iOS_Tongbutui = 111,
    /// <summary>
    /// 飞流2助手渠道
    /// </summary>
    iOS_Feiliu2 = 112,
    /// <summary>
    /// 爱思助手渠道
    /// </summary>
    iOS_Itools = 113,
    /// <summary>
    /// 小界数字孪生2渠道，使用youku通行证
    /// </summary>
    iOS_XY = 114,
    /// <summary>
    /// a8助手渠道
    /// </summary>
    iOS_A8 = 115,
    /// <summary>
    /// 华铭助手渠道
    /// </summary>
    iOS_HM = 116,
    /// <summary>
    /// 快用2助手渠道
    /// </summary>
    iOS_KuaiYongNew = 117,
    /// <summary>
    /// 飞流3助手渠道
    /// </summary>
    iOS_Feiliu3 = 118,
    /// <summary>
    /// 小界数字孪生3渠道，使用乐视通行证
    /// </summary>
    iOS_XY2 = 119,
    /// <summary>
    /// 爱思助手工具登陆渠道
    /// </summary>
    iOS_I4 = 120,
    /// <summary>
    /// 当乐助手渠道
    /// </summary>
    iOS_Downjoy = 121,
    /// <summary>
    /// 苹果最新助手渠道
    /// </summary>
    iOS_IIApple = 122,
    /// <summary>
    /// 华铭随身购助手渠道
    /// </summary>
    iOS_HmSdg = 123,
    /// <summary>
    /// 爱酷游游戏助手
    /// </summary>
    iOS_AiKuyou = 124,
    /// <summary>
    /// 陌香科技
    /// </summary>
    iOS_Mopinkeji = 125,
    /// <summary>
    /// 战天下游戏助手渠道
    /// </summary>
    iOS_ZhanTianXia = 126,
    /// <summary>
    /// An9助手渠道
    /// </summary>
    iOS_An9 = 127,
    /// <summary>
    /// 越狱渠道
    /// </summary>
    iOS_VALSANEX = 128,
    /// <summary>
    /// 自用服
    /// </summary>
    iOS_InHouse = 129,
    /// <summary>
    /// I4渠道(IOS)
    /// </summary>
    VALSANEX_iOS_I4 = 130,
    /// <summary>
    /// AppStore(IOS)
    /// </summary>
    VALSANEX_Appstore = 131,
    /// <summary>
    /// 91(IOS)
    /// </summary>
    VALSANEX_iOS_91 = 132,
    /// <summary>
    /// 指尖上神州(IOS)
    /// </summary>
    iOS_X7sy = 133,
    /// <summary>
    /// 快用(IOS)
    /// </summary>
    VALSANEX_iOS_Kuaiyong = 134,
    /// <summary>
    /// 同步推(IOS)
    /// </summary>
    VALSANEX_iOS_Tongbu = 135,
    /// <summary>
    /// IOS渠道结束
    /// </summary>
    iOS_VALSANEXTest = 198,
    /// <summary>
    /// 国服ios越狱测试渠道
    /// </summary>
    iOS_CnJailbreak_Max,

    //---------------------------- android

    /// <summary>
    /// Android渠道开始
    /// </summary>
    Android_Official = 200,
    /// <summary>
    /// 九游UC安卓渠道
    /// </summary>
    Android_UC = 201,
    /// <summary>
    /// 九游360安卓渠道
    /// </summary>
    Android_360 = 202,
    /// <summary>
    /// 九游OPPO安卓渠道
    /// </summary>
    Android_Oppo = 203,
    /// <summary>
    /// 九游91安卓渠道
    /// </summary>
    Android_91 = 204,
    /// <summary>
    /// 九游当乐安卓渠道
    ///  </summary>
    Android_Downjoy = 205,
    /// <summary>
    /// 九游小米安卓渠道
    /// </summary>
    Android_Mi = 206,
    /// <summary>
    /// 九游安智安卓渠道
    /// </summary>
    Android_Anzhi = 207,
    /// <summary>
    /// 九游豌豆荚安卓渠道
    /// </summary>
    Android_Wandoujia = 208,
    /// <summary>
    /// 九游百度安卓渠道
    /// </summary>
    Android_Baidu = 209,
    /// <summary>
    /// 九游金山安卓渠道
    ///  </summary>
    Android_Kingsoft = 210,
    /// <summary>
    /// 九游A8安卓渠道
    ///  </summary>
    Android_A8 = 211,
    /// <summary>
    /// 九游安智安卓渠道
    ///  </summary>
    Android_Anzhi2 = 212,
    /// <summary>
    /// 九游豌豆荚安卓渠道
    /// </summary>
    Android_Wandoujia2 = 213,
    /// <summary>
    /// 九游联想安卓渠道
    ///  </summary>
    Android_Lenovo = 214,
    /// <summary>
    /// 九游机锋安卓渠道
    ///  </summary>
    Android_Gfan = 215,
    /// <summary>
    /// 九游应用汇安卓渠道
    ///  </summary>
    Android_YingYongHui = 216,
    /// <summary>
    /// 九游妞新安卓渠道
    ///  </summary>
    Android_Niux = 217,
    /// <summary>
    /// 九游三星安卓渠道
    /// </summary>
    Android_Samsung = 218,
    /// <summary>
    /// 九游华为安卓渠道
    /// </summary>
    Android_Huawei = 219,
    /// <summary>
    /// 九游QQ安卓渠道
    /// </summary>
    Android_qq = 220,
    /// <summary>
    /// E游天下安卓渠道
    /// </summary>
    Android_EGame = 221,
    /// <summary>
    /// 咪咕安卓渠道
    /// </summary>
    Android_MM = 222,
    /// <summary>
    /// 移动iMM安卓渠道
    /// </summary>
    Android_CM = 223,
    /// <summary>
    /// vivo移动
    /// </summary>
    Android_Vivo = 224,
    /// <summary>
    /// 豌豆荚战地
    /// </summary>
    Android_Wandoujia3 = 225,
    /// <summary>
    /// 豌豆荚 wanpu 应用pp
    /// </summary>
    Android_Wanpu = 226,
    /// <summary>
    /// 木蚂蚁
    /// </summary>
    Android_Mumayi = 227,
    /// <summary>
    /// 蘑菇街
    /// </summary>
    Android_Mogoo = 228,
    /// <summary>
    /// 爱玩游
    /// </summary>
    Android_Iwangyou = 229,
    /// <summary>
    /// pps游戏
    /// </summary>
    Android_pps = 230,
    /// <summary>
    /// meizu
    /// </summary>
    Android_meizu = 231,
    /// <summary>
    /// a8p5.0
    /// </summary>
    Android_A8P113 = 232,
    /// <summary>
    /// wo
    /// </summary>
    Android_wo = 233,
    /// <summary>
    /// aipai
    /// </summary>
    Android_aipai = 234,
    /// <summary>
    /// 心动
    /// </summary>
    Android_Union = 235,
    /// <summary>
    /// instagame
    /// </summary>
    Android_quqi = 236,
    /// <summary>
    /// 3dstore
    /// </summary>
    Android_3dstore = 237,
    /// <summary>
    /// None
    /// </summary>
    Android_None = 238,
    /// <summary>
    /// 爱上wifi
    /// </summary>
    Android_HKWifi = 239,
    /// <summary>
    /// PP173
    /// </summary>
    Android_PP173 = 240,
    /// <summary>
    /// 妞广互利
    /// </summary>
    Android_Niguang = 241,
    /// <summary>
    /// 酷派
    /// </summary>
    Android_Coolpad = 242,
    /// <summary>
    /// 天宇游
    /// </summary>
    Android_TianYuYou = 243,
    /// <summary>
    /// 直玩互动
    /// </summary>
    Android_zswz = 244,
    /// <summary>
    /// 168
    /// </summary>
    Android_168 = 245,
    /// <summary>
    /// 三国之大秦
    /// </summary>
    Android_SGZTalkWeb = 246,
    /// <summary>
    /// 宇冠
    /// </summary>
    Android_OMG = 247,
    /// <summary>
    /// Android渠道
    /// </summary>
    Android_VALSANEX = 248,
    /// <summary>
    /// An9渠道
    /// </summary>
    Android_An9 = 249,
    /// <summary>
    /// OPPO llh
    /// </summary>
    Android_Opponew = 250,
    /// <summary>
    /// X7安卓
    /// </summary>
    Android_X7Android = 251,
    //O动
    Android_Leyou = 252,
    //测试sdk安卓渠道
    Android_SDKTest = 398,
    /// <summary>
    /// 九游Android渠道结束
    /// </summary>
    Android_Cn_Max = 399,
    //------------------------WP8
    WP8_Official = 400,
    /// <summary>
    /// Each platform or region block ends in a _Max marker, and channels in that block must stay
    /// below it, so range checks by value keep working.
    /// </summary>
    WP8_Cn_Max = 401,

    //-------HMT---------
    //HMT相关，及HMT_AppStore
    SelteNor_HMT = 500,
    //HMT GooglePlay
    SelteNor_HMT_ThirdParty = 501,
    /// <summary>
    /// Ranges are 500 to 599 here and 600 to 699 for Korea, so each region gets a span of a hundred
    /// values.
    /// </summary>
    SelteNor_HMT_Gash = 502,
    //HMT
    SelteNor_HMT_Valsanex = 510,
    /// <summary>
    /// This stays just under SelteNor_HMT_Max at 599, so it still counts as part of the HMT range.
    /// </summary>
    SelteNor_HMT_NoLogin = 598,
    //HMT相关终结标志，动态序号上限
    SelteNor_HMT_Max = 599,

    //---------Korea
    SelteNor_Korea = 600,
    /// <summary>
    /// Korea splits its range, with iOS below 611 and Android from 650 to below 661.
    /// </summary>
    SelteNor_Korea_ValsanexIOs = 610,
    /// <summary>
    /// This is the iOS upper bound for Korea, and it sits below the Android values that start at
    /// 650.
    /// </summary>
    iOS_SelteNor_Korea_Max = 611,
    SelteNor_Korea_GooglePlay = 650,
    SelteNor_Korea_TSTORE = 651,
    SelteNor_Korea_KT = 652,
    SelteNor_Korea_Naver = 653,
    SelteNor_Korea_ValsanexAndroid = 660,
    Android_SelteNor_Korea_Max = 661,
    
    /// <summary>
    /// Japan uses the same split, with iOS at 700 and Android from 750 up to the bound at 753.
    /// </summary>
    SelteNor_Japan = 700,
    iOS_SelteNor_Japan_Max = 701,
    SelteNor_Japan_GooglePlay = 750,
    SelteNor_Japan_Amazon = 751,
    SelteNor_Japan_NoGooglePlus = 752,
    Android_SelteNor_Japan_Max = 753,

    /// <summary>
    /// Thailand follows the pattern, with iOS below 801 and Android from 850 to below 852.
    /// </summary>
    SelteNor_Thailand = 800,
    iOS_SelteNor_Thailand_Max = 801,
    SelteNor_Thailand_GooglePlay = 850,
    SelteNor_Thailand_ThirdParty = 851,
    Android_SelteNor_Thailand_Max = 852,

    /// <summary>
    /// English follows the pattern, with iOS below 901 and Android from 950 to below 952.
    /// </summary>
    SelteNor_English = 900,
    iOS_SelteNor_English_Max = 901,
    SelteNor_English_GooglePlay = 950,
    SelteNor_English_ThirdParty = 951,
    Android_SelteNor_English_Max = 952,

    /// <summary>
    /// The Kakao block is Android only, running from 1000 to below 1011.
    /// </summary>
    SelteNor_Kakao_GooglePlay = 1000,
    SelteNor_Kakao_TSTORE = 1001,
    SelteNor_Kakao_KT = 1002,
    SelteNor_Kakao_Naver = 1003,
    SelteNor_Kakao_Kakao = 1004,
    VALSANEX_Kakao_New = 1010,
    Android_SelteNor_Kakao_Max = 1011,

    //--------Overseas-------
    AlveTo_Overseas_AppStore = 1100,
    /// <summary>
    /// AppStore entries start at x00 and GooglePlay entries at x50, and the shared _Max marker sits
    /// at x51.
    /// </summary>
    AlveTo_Overseas_GooglePlay = 1150,
    AlveTo_Overseas_Max = 1151,
    /// <summary>
    /// This block uses the same layout, with AppStore at 1200, GooglePlay at 1250 and the bound at
    /// 1251.
    /// </summary>
    CAH_America_AppStore = 1200,
    CAH_America_GooglePlay = 1250,
    CAH_America_Max = 1251,

    //----------LINE---------
    SelteNor_LINE_GooglePlay = 1300,
    /// <summary>
    /// There is one channel here, so the bound at 1301 is its value plus one.
    /// </summary>
    SelteNor_LINE_Max = 1301,

    //-----------东三省----------
    CR_Japanese_AppStore = 1400,
    /// <summary>
    /// There is one channel here, so the bound at 1401 is its value plus one.
    /// </summary>
    CR_Japanese_Max = 1401,

    /// <summary>
    /// Vietnam follows the split pattern, with iOS below 1501 and Android from 1550 to below 1552.
    /// </summary>
    SelteNor_Vietnam = 1500,
    iOS_SelteNor_Vietnam_Max = 1501,
    SelteNor_Vietnam_GooglePlay = 1550,
    SelteNor_Vietnam_GPCBT = 1551,
    Android_SelteNor_Vietnam_Max = 1552,
    
    /// <summary>
    /// These sit from 1575 to below 1578, outside the Vietnam Android bound of 1552.
    /// </summary>
    SelteNor_Dsm_GooglePlay = 1575,
    SelteNor_DsmNew_GooglePlay = 1576,
    SelteNor_Dsm3_GooglePlay = 1577,
    SelteNor_Dsm_Max = 1578,

    /// <summary>
    /// US uses the same layout, with 1600, 1650 and the bound at 1651.
    /// </summary>
    VALSANEX_US_Appstore = 1600,
    VALSANEX_US_Googleplay = 1650,
    VALSANEX_US_Max = 1651,

    /// <summary>
    /// The Raw entry at 1751 must stay below GP7_Arab_Max at 1752.
    /// </summary>
    GP7_Arab_Appstore = 1700,
    GP7_Arab_Googleplay = 1750,
    GP7_Arab_Raw = 1751,
    GP7_Arab_Max = 1752,

    /// <summary>
    /// The three channels here are numbered one after another from 1800, so NEW_Vn_Max is 1803.
    /// </summary>
    NEW_Vn_AppStore = 1800,
    NEW_Vn_AppStore_Test = 1801,
    NEW_Vn_GooglePlay = 1802,
    NEW_Vn_Max = 1803,
}
