/*
 * Runs the startup splash and then opens the first game UI. Start sizes the splash for the screen
 * height and SDK language, and for some channels swaps in an embedded channel image. It waits two
 * seconds, then waits until Game._bOBBCheck is true, and loads the init UI. After two more seconds
 * it hides the splash and shows the announcement UI unless the audit hide flag is set.
 */
using UnityEngine;
using System.Collections;

public class GameSequent : MonoBehaviour {
    public GameObject SplashRoot;
	public UITexture Splash;

    private RegionLanguage language;
	private float ratio;

    IEnumerator Start()
    {
        language = Singleton<SdkInterface>.Instance().Data.Language;

		// Width for a 1280:720 aspect at the current height. At 768 pixels tall this is about
		// 1365.3, and the Japanese or Thai ratio of 0.9 then gives a scale of about 1228.8 by
		// 691.2.
		float width = Screen.height *1280.0f / 720.0f;
		
		if (language == RegionLanguage.Japanese || language == RegionLanguage.Thailand)
		{	
			switch (Screen.height)
			{
				case 1536:
					ratio = 0.45f;
					break;
				case 768:
					ratio = 0.9f;
					break;
				case 640:
					ratio = 0.995f;
					break;
				default:
					if( Screen.height > 900 )
						ratio = 0.5f;
					else
						ratio = 1.0f;
			        break;
			}
		}
		else if (language == RegionLanguage.Korean)
		{
			switch (Screen.height)
			{
			case 1536:
				ratio = 1 / 3f;
				break;
			case 768:
				ratio = 0.9f;
				break;
			case 640:
				ratio = 0.995f;
				break;
			default:
				if (Screen.height > 1500)
					ratio = 0.35f;
				else if (Screen.height > 1080)
					ratio = 0.45f;
				else if( Screen.height > 900)
						ratio = 0.6f;
                else
                    ratio = 0.9f;
				break;
			}
		}

        else
        {
	        if( Screen.height > 1500 )
	        {
	        	ratio = 0.4f;
	        }
	        else if( Screen.height < 900 )
	        {
	        	ratio = 1.0f;
	        }
	        else if( Screen.height == 1440 )
	        {
	        	ratio = 0.5f;
	        }
	        else
			{
				ratio = 0.6f;
			}
        }

        SdkSource type = Singleton<SdkInterface>.Instance().Data.ChannelType;
        // The custom image needs the channel value in 201 to 398 and a channel that ShowImage does
        // not list.
        if ((int)type >= 201 && (int)type < 399 && ShowImage(type))
            {
				
			byte[] splashBytes = ChannelImage.image;
			// LoadImage resizes the texture to the decoded image, so the screen-sized constructor
			// only sets a starting size.
			Texture2D tex = new Texture2D(Screen.width,Screen.height);
            tex.LoadImage(splashBytes);
            Splash.mainTexture = tex;
        }
        if (Splash != null && Splash.gameObject != null)
        Splash.gameObject.transform.localScale = new Vector3(width*ratio,Screen.height*ratio,1);

        yield return new WaitForSeconds(2);

        // Polls once per frame; if the flag never turns true, the splash stays up and nothing
        // after this runs.
        while (!Game._bOBBCheck)
        {
            yield return null;
        }

        ResourceMgr.LoadUIResources("UI/UI_GameInit_Prefab");

        yield return new WaitForSeconds(2);

        SplashRoot.SetActive(false);

        // Any nonzero HideFlag under Audit suppresses the announcement; 0 is passed as the
        // fallback value.
        if (Singleton<UT_IniConfigSystem>.Instance().GetIntValue("Audit", "HideFlag", 0) == 0)
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Ann, 0, 0);
        }
	}

    /// <summary>
    /// Every channel listed below returns false and keeps the default splash; any other channel
    /// returns true.
    /// </summary>
    bool ShowImage(SdkSource type)
    {
        switch (type)
        {
            //! 360
            case SdkSource.Android_360:
            //! 机锋
            case SdkSource.Android_Gfan:
            //! 当乐
            case SdkSource.Android_Downjoy:
            //! 91
            case SdkSource.Android_91:
            //! Android_OPPO
            case SdkSource.Android_Oppo:
            //! Android_小米
            case SdkSource.Android_Mi:
            //! Android_豌豆荚
            case SdkSource.Android_Wandoujia:
            //! Android_百度
            case SdkSource.Android_Baidu:
            //! Android_安智
            case SdkSource.Android_A8:
            //! 联想
            case SdkSource.Android_Lenovo:
            //! Android_应用宝
            case SdkSource.Android_YingYongHui:
            //! Android_华为
            case SdkSource.Android_Huawei:
            //! Android_QQ
            case SdkSource.Android_qq:
            //! Android_易接游戏平台
            case SdkSource.Android_EGame:
            //! Android_VIVO
            case SdkSource.Android_Vivo:
            //! Android_木蚂蚁
            case SdkSource.Android_Mumayi:
            //! 魅族
            case SdkSource.Android_meizu:
            //! OPPONEW
            case SdkSource.Android_Opponew:
                return false;
            default:
                return true;
        }
    }
}
