/*
 * Image-only button. SetStaticData loads the icon, sizes it pixel-perfect, fits the collider to it
 * and then shows the object. Clicks go to the stored callback.
 */
using UnityEngine;

/// <summary>
/// 通用图片按钮类
/// </summary>
public class UICommonButtonIcon : MonoBehaviour 
{	
	public delegate void OnClickButton();
	public OnClickButton m_kEventClickButton = null;
	
	public UITexture m_kTexIcon;
	public GameObject m_kFx;

	public  BoxCollider m_kCollider;
	
	bool m_bFxFlag = false;
	
	public void SetStaticData( OnClickButton kFunClick, string strTexIcon, bool bFxFlag=false)
	{
		m_kEventClickButton = kFunClick;
		
		m_bFxFlag = bFxFlag;
		RenderUtility.LoadUITexture(m_kTexIcon, strTexIcon);
		m_kTexIcon.MakePixelPerfect();
		// Runs after MakePixelPerfect, so the collider matches the texture's native size.
		m_kCollider.size = new Vector3(m_kTexIcon.transform.localScale.x, m_kTexIcon.transform.localScale.y, 1);
		gameObject.SetActive(true);
	}
	
	public void SetEnable(bool bFlag)
	{
		// Only the tint changes; OnClick still calls the callback while the icon is gray.
		if (bFlag)
		{
			m_kTexIcon.color = Color.white;
		}else
		{
			m_kTexIcon.color = Color.gray;
		}
	}
	
	public void SetFxShow(bool bShow)
	{
		m_kFx.SetActive(bShow);
	}
	
	void OnClick()
	{
		m_kEventClickButton();
	}
}
