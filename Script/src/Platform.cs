using System;
using System.Text;
using System.Runtime.InteropServices;
using UnityEngine;

public class Platform
{
    #region Delegate and Fileds
    public delegate void ShowAlertDelegate(int result);
    public static ShowAlertDelegate ShowAlertCallback;
    #endregion

	[DllImport ("__Internal")]
	private static extern void WXSharePicture(string unityGameObject, string unityCallback, int targetScene, string picPath);

	#region Fileds and Const Strings
	private const string IOS_NAME = "iOS";
	private const string ANDROID_NAME = "Android";
	private const string WP8_NAME = "WP8";
	
	private const string UTILS_JAVA_CLASS = "com.alveto.papasg.Utils";
	#endregion
	
	#region Properties
	public static string PLATFORM_NAME
	{
		#if UNITY_IPHONE
		get { return IOS_NAME; }
		#elif UNITY_ANDROID
		get { return ANDROID_NAME; }
        #elif UNITY_WP8
        get { return WP8_NAME; }
		#else
        get { return ANDROID_NAME;}
		#endif
	}
	
	public static Encoding CurrentEncoding { get; set; }
	#endregion

    #region 商店评分
    public static void GoToMarket()
    {
        if (!string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.ScoreWebUrl))
        {
            Application.OpenURL(Singleton<SdkInterface>.Instance().Data.ScoreWebUrl);
        }
    }
    #endregion

    //获取系统时间
    public static string GetSystemTime()
    {
		return System.DateTime.Now.ToString();
    }

	#region SDK API
	// 微信分享图片。
	public static void WXSPicture(int targetScene, string picPath)
	{
		Debug.Log("WXSPicture : targetScene = " + targetScene + " picPath = " + picPath);
		_CallSdkApi("share", targetScene, picPath);
	}
	
	private static void _CallSdkApi(string apiName, params object[] args)
	{
        // android platform
		using (AndroidJavaObject util = new AndroidJavaObject(UTILS_JAVA_CLASS))
		{
			util.Call(apiName, args);
		}
	}
	
	private static int _CallSdkApiReturnInt(string apiName, params object[] args)
	{
        // android platform
        int result;
		using (AndroidJavaObject util = new AndroidJavaObject(UTILS_JAVA_CLASS))
		{
			result = util.Call<int>(apiName, args);
		}
		
		return result;
		
	}
	#endregion

    #region 显示警告框
    public static void ShowAlertBoxOkCancel(string title, string msg, string ok, string cancel, ShowAlertDelegate callback)
    {
        ShowAlertCallback = callback;

        _CallSdkApi("ShowAlertDialogOkCancel", title, msg, ok, cancel);
    }

    public static void ShowAlertBoxAndExit(ShowAlertDelegate callback)
    {
        ShowAlertBoxOkCancel(string.Empty, "Network failure!", string.Empty, "Exit", callback);
    }
    #endregion
} 
