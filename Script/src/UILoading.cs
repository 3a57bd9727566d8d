/*
 * Runs the loading screen's progress bar. Loaded percentages arrive by message and are clamped to
 * 1; Update draws the smaller of that value and the elapsed-time ratio, and once it reaches 1
 * starts a coroutine that clears the loading object after 0.7 seconds. SetType must be called to
 * load the background and start the timer; the screen is also cleared by the MN_DestroyLoading
 * message or by a click after finishing.
 */
using System.Collections;
using UnityEngine;

public class UILoading : MonoBehaviour
{
	/// <summary>
	/// Width of the front sprite's x scale at 100 percent; at 0.5 it becomes 463.
	/// </summary>
	private const float Loading_Sprite_Length = 926.0f;					//背景图片长度

	public GameObject m_kFullScreenCollider;
	public UILabel m_kPercent;
	public UITexture m_kTexBg;
	public UITexture m_kTexShadow;
	public GameObject m_kObjPrecent;
	public UILabel m_kLabContent;
	public UISprite m_kSpriteFront;
	public GameObject m_kObjFx;
	public GameObject m_kObjProgressParent;
	public GameObject m_kMainPanel;


	/// <summary>
	/// Divisor for elapsed seconds; at 0.0001, 0.05 seconds gives 500, so time stops limiting the
	/// bar almost at once.
	/// </summary>
	private float m_fBaseTime = 0.0001f;	//SYSTEMMANAGER的loading插值时间不能为0
	private int m_nType;

	private bool bAniFinish;

	private float m_fStartTime;
	private bool m_bFinish;

	private float m_fRealLoadingPercent;

	
	
	private void Awake()
	{
		MessageHelper.AddListener<float> (MessageName.MN_LevelLoadedPercent, OnMSGLevelLoadedPercent);
		MessageHelper.AddListener (MessageName.MN_DestroyLoading, OnDestroyLoading);
	}
	

	private void OnDestroy()
	{
		// Activation here covers every way this screen is removed, including the message and click
		// paths that skip Update's finish branch.
		Game.Instance().ActivateSceneInitObject();
		MessageHelper.RemoveListener<float> (MessageName.MN_LevelLoadedPercent, OnMSGLevelLoadedPercent);
		MessageHelper.RemoveListener (MessageName.MN_DestroyLoading, OnDestroyLoading);
	}

	private void Start()
	{
        UIEventListener.Get(m_kFullScreenCollider).onClick = OnClose;
	}

	/// <summary>
	/// nType is ignored; calling this is what records the start time and resets the finish flag.
	/// </summary>
	public void SetType(int nType = 0)
	{
		InitUI ();
	}

	private void Update()
	{
        if(!m_bFinish)
        {
            float fDeltaTime = Mathf.Abs(Time.time - m_fStartTime) / m_fBaseTime;
            float fShowPercent = 0.0f;
            if(Mathf.Approximately(1.0f, m_fRealLoadingPercent) && fDeltaTime > 1.0f)
            {
                fShowPercent = 1.0f;
                m_bFinish = true;
                StartCoroutine("LoadingFinish");

                Game.Instance().ActivateSceneInitObject();
            }
            else if(m_fRealLoadingPercent >= 1.0f * Game.LOAD_SCENE_RATIO && fDeltaTime > 1.0f)
            {
                fShowPercent = m_fRealLoadingPercent;
                Game.Instance().ActivateSceneInitObject();
            }
            else if(fDeltaTime > m_fRealLoadingPercent)
            {
                fShowPercent = m_fRealLoadingPercent;	
            }
            else
            {
                fShowPercent = fDeltaTime;
            }
            
            m_kPercent.text = ConstString.UI_Buzhen_Notice05 + ((int)(fShowPercent * 100.0f)).ToString () + "%";

            m_kSpriteFront.transform.localScale = new Vector3 (Loading_Sprite_Length * fShowPercent, m_kSpriteFront.transform.localScale.y, 1.0f);
            // Keeps the effect object at the front sprite's x plus its current width.
            m_kObjFx.transform.localPosition = new Vector3 (m_kSpriteFront.transform.localPosition.x + m_kSpriteFront.transform.localScale.x, m_kObjFx.transform.localPosition.y, m_kObjFx.transform.localPosition.z);
        }
        
    }

    public void AdjustBackgroundImage(GameObject bg)
    {
        int nWidth = 960;
        int nHeight = 640;

        //BG
        float fScaleWidth = (float)Screen.width / nWidth;
        float fScaleHeight = (float)Screen.height / nHeight;
        // Screen.width / Screen.height is integer division, so 1920x1080 gives 1 and the test
        // passes only when width is at least twice height.
        if (fScaleWidth < fScaleHeight && Screen.width / Screen.height > 1.5f)
        {
			GameObject obCam = GameObject.Find("UI_CAMERA_Prefab");
			UISingleCamera kCam = obCam.GetComponent("UISingleCamera") as UISingleCamera;
            bg.transform.localScale = new Vector3(nWidth * kCam.m_kCam.orthographicSize + 1, nHeight * kCam.m_kCam.orthographicSize + 1, 1);
        }
        else
        {
            // Also integer math before conversion: 1920x1080 gives 1137, kept over 960, height
            // 758, so the scale becomes 1138 by 759.
            float fWidth = Screen.width * nHeight / Screen.height;
            
            fWidth = Mathf.Max(fWidth, nWidth);
            
            float fHeight = (fWidth * nHeight / nWidth);

            bg.transform.localScale = new Vector3(fWidth + 1, fHeight + 1, 1);
        }

    }

    private IEnumerator LoadingFinish()
    {

        yield return new WaitForSeconds( 0.3f );



        yield return new WaitForSeconds(0.4f);

        Game.Instance().ClearLoadingObject();
    }

	private void OnMSGLevelLoadedPercent(float fPercent)
	{
		Debug.Log("OnMSGLevelLoadedPercent "+ fPercent);
		if(fPercent > 1.0f)
		{
			m_fRealLoadingPercent = 1.0f;
		}
		else
		{
			m_fRealLoadingPercent = fPercent;
		}
	}

	private void OnDestroyLoading()
	{
		Game.Instance().ClearLoadingObject();
	}

    private void InitUI()
    {
		m_kLabContent.text = SYSInfoSystem.Instance().GetLoadingDesc();
		RenderUtility.LoadUITexture (m_kTexBg, "Common/Bg/bg_NewLoading0" + SYSInfoSystem.Instance().GetLoadingIndex() + "_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		AdjustBackgroundImage(m_kTexBg.gameObject);
		SYSInfoSystem.Instance().AdjustBackgroundImage(m_kTexShadow.gameObject);
        m_kSpriteFront.transform.localScale = new Vector3 (0, m_kSpriteFront.transform.localScale.y, 1.0f);
		m_fStartTime = Time.time;
		m_bFinish = false;
    }

    private void HideAllThingsAboutProgress()
    {
        m_kObjProgressParent.gameObject.SetActive(false);
    }

	private void OnClose(GameObject kGo)
	{
		// Clicks before finishing do nothing; afterwards a click clears the loading object without
		// the coroutine's delay.
		if (m_bFinish) 
		{
			m_bFinish = false;
			Game.Instance ().ClearLoadingObject ();
		}
	}
}
