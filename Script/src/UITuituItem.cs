/*
 * One level node on the chapter map. It shows a normal or city button, link lines, earned stars
 * and the current-task flag, and it hides itself when not opened. Clicks broadcast the node's
 * level ID, and highlighting follows the MN_SetSelectedLevelItem broadcast, which every item
 * checks against its own ID.
 */
using UnityEngine;


public class UITuituItem : MonoBehaviour
{
	private const int ms_nMaxStars = 5;
	
	public UISprite[] m_kStars = new UISprite[ms_nMaxStars];
	public UILabel m_kLevelName;
	
	public GameObject m_kLevelBtn;
	public UITexture m_kLevelBtnBG;
		
	public GameObject m_kLevelCityBtn;
	public UITexture m_kLevelCityBtnBG;
	
	public GameObject m_kLineRight;
	public GameObject m_kLineBottom;
	public GameObject m_kLineLeft;
	public GameObject m_kLIneTop;	
	
	private int m_nIndex;
	
	public UISprite m_kCurlevelFlag;
	
	private bool m_bOpened = false;
	private bool m_bCity = false;
	private int m_iType = 0;
	
	void Awake()
	{
		// Registered in Awake so the listener exists as soon as the item is created; OnDestroy
		// removes it.
		MessageHelper.AddListener<int,int>(MessageName.MN_SetSelectedLevelItem, OnMSGSetSelectedLevelItem);
	}
	
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(m_kLevelBtn).onClick += OnBtnClick; 
		UIEventListener.Get(m_kLevelCityBtn).onClick += OnBtnClick; 
	}
	
	void OnDestroy()
	{
		MessageHelper.RemoveListener<int,int>(MessageName.MN_SetSelectedLevelItem, OnMSGSetSelectedLevelItem);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// nIndex is the CSV level ID, which is compared against selection broadcasts later.
	/// </summary>
	public void SetData(int nIndex, bool bOpen, bool bCity, int nLinkType, int nStars, string strLevelName, int iType)
	{
		m_nIndex = nIndex;
		m_bOpened = bOpen;
		m_bCity = bCity;
		m_iType = iType;

		// 如果没有开启，则隐藏
		if (!bOpen)
		{
			gameObject.SetActive(false);
			return;
		}
		
		// Exactly one of the two buttons shows, so clicks from either reach OnBtnClick.
		m_kLevelBtn.SetActive(!bCity);
		m_kLevelCityBtn.SetActive(bCity);
				
		// nLinkType is a bit set. Example: top and right bits set show those two lines and hide
		// bottom and left.
		if ((nLinkType & (int)EGUANQIALNK.EGL_TOP) != 0)
		{
			m_kLIneTop.SetActive(true);
		}
		else
		{
			m_kLIneTop.SetActive(false);
		}
		
		if ((nLinkType & (int)EGUANQIALNK.EGL_BOTTOM) != 0)
		{
			m_kLineBottom.SetActive(true);
		}
		else
		{
			m_kLineBottom.SetActive(false);
		}

		if ((nLinkType & (int)EGUANQIALNK.EGL_LEFT) != 0)
		{
			m_kLineLeft.SetActive(true);
		}
		else
		{
			m_kLineLeft.SetActive(false);
		}

		if ((nLinkType & (int)EGUANQIALNK.EGL_RIGHT) != 0)
		{
			m_kLineRight.SetActive(true);
		}
		else
		{
			m_kLineRight.SetActive(false);
		}

		m_kLevelName.text = strLevelName;

		// Both modes reset the unselected textures; the selection broadcast then applies the
		// highlight.
		if (m_iType == (int)TUITUTYPE.NORMAL)
		{
			RenderUtility.LoadUITexture(m_kLevelBtnBG, "UI/Tuitu/icon_btn02_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			RenderUtility.LoadUITexture(m_kLevelCityBtnBG, "UI/Tuitu/icon_city02_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}
		else
		{
			RenderUtility.LoadUITexture(m_kLevelBtnBG, "UI/Tuitu/icon_btn02_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			RenderUtility.LoadUITexture(m_kLevelCityBtnBG, "UI/Tuitu/icon_city02_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}

		for (int i = 0; i < ms_nMaxStars; i++)
		{
			// Stars beyond nStars are hidden; values above 5 show all five.
			if (i < nStars) 
			{
				m_kStars[i].gameObject.SetActive(true);
			}
			else
			{
				m_kStars[i].gameObject.SetActive(false);
			}
		}
	}
	
	public int GetIndex()
	{
		return m_nIndex;
	}
	
	void OnBtnClick(GameObject kGo)
	{		
		MessageHelper.Broadcast<int>(MessageName.MN_UITuituItemSelected, m_nIndex);
	}
	
	void OnMSGSetSelectedLevelItem(int nCurSelectedLevel, int nCurTaskLevel)
	{
		// Closed items ignore selection, since they stay hidden.
		if (!m_bOpened)
		{
			return;
		}
		
		if (nCurSelectedLevel == m_nIndex)
		{
			if (m_bCity)
			{
				RenderUtility.LoadUITexture(m_kLevelCityBtnBG, "UI/Tuitu/icon_city01_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			}
			else
			{
				RenderUtility.LoadUITexture(m_kLevelBtnBG, "UI/Tuitu/icon_btn01_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			}
		}
		else
		{
			if (m_bCity)
			{
				RenderUtility.LoadUITexture(m_kLevelCityBtnBG, "UI/Tuitu/icon_city02_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			}
			else
			{
				RenderUtility.LoadUITexture(m_kLevelBtnBG, "UI/Tuitu/icon_btn02_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			}
		}
		
		// Marks only the item whose ID equals the task level.
		if (nCurTaskLevel == m_nIndex)
		{
			m_kCurlevelFlag.gameObject.SetActive(true);
		}
		else
		{
			m_kCurlevelFlag.gameObject.SetActive(false);
		}
	}
}
