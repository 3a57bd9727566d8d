/*
 * Splash-screen coroutine. It sizes and shows a splash texture and holds it for two seconds if it
 * loaded. It then waits for Game._bOBBCheck and for the SDK to report it is initialised, hides the
 * splash, loads the login UI and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class UIPiantou : MonoBehaviour {
    public GameObject m_kSplashRoot;
    public UITexture m_kSplashTexture;
    
    IEnumerator Start()
    {
		float fScreenWidth = Screen.width;
		float fScreenHeight = Screen.height;
		
		// Width is scaled to a screen height of 640 units, and the height keeps a 1280:720 ratio.
		// For example, 1920x1080 gives 1920*640/1080 ≈ 1137.8 wide and 1137.8*720/1280 = 640 high.
		float width = fScreenWidth * 640 / fScreenHeight;
		
		float height = width * 720 /1280;
		
		m_kSplashTexture.mainTexture = Resources.Load("Splash2_1280x720") as Texture2D;
		
		m_kSplashTexture.transform.localScale = new Vector3(width, height, 1.0f);
        if(m_kSplashTexture.mainTexture != null)
        {
            yield return new WaitForSeconds(2.0f);
        }
        while(!Game._bOBBCheck)
        {
            yield return null;
        }

        while (!Singleton<SdkInterface>.Instance().Data.IsSdkInited )
        {
            yield return null;
        }

        m_kSplashRoot.SetActive(false);

        _LoadLoginScene();
    }

    void _LoadLoginScene()
    {
        ResourceMgr.LoadUIResources("UI/UI_LOGIN_Prefab");
        gameObject.SetActive(false);
        GameObject.Destroy(gameObject);
    }
}
