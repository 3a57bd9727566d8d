/*
 * Drives a texture's _AlphaCutoff shader value, either set to a fixed fill percent or ramped up
 * over time.
 */
using UnityEngine;

public class UITexCutoff : MonoBehaviour
{	
	public UITexture m_kTex = null;

	private float m_kTime	= 0.0f;
	private float m_fSpeed	= 0.0f;
	
	private float m_lastAlpha = -1.0f;

	void Awake()
	{
		// Copies the material so that changing the cutoff on this texture leaves the shared
		// material alone.
		m_kTex.material		= Instantiate(m_kTex.material);	
	}
	
	void Update()
	{
		if(m_fSpeed != 0.0f)
		{
			m_kTime += Time.deltaTime;
			// The cutoff rises by m_fSpeed per second and is clamped at 1, e.g. speed 2 reaches 1
			// after 0.5 s.
			_UpdateAlpha(m_kTime * m_fSpeed);			
		}
	}
	
	void _UpdateAlpha(float alpha)
	{
		alpha			= Mathf.Clamp01(alpha);
		// Skips the shader call while the clamped value has not changed.
		if(m_lastAlpha != alpha)
		{
			// 更新系数
			m_kTex.material.SetFloat("_AlphaCutoff", alpha);
			m_lastAlpha	= alpha;
		}	
	}
	
	public void SetPercent(float fPercent)
	{
		// Percent 1 gives cutoff 0, and percent 0 gives cutoff 1, which also hides the object.
		float alpha		= 1.0f - fPercent;
		_UpdateAlpha(alpha);
		
		m_kTime			= 0;
		m_fSpeed		= 0;		
		
		gameObject.SetActive(alpha < 1.0f);		
	}
	
	public void PlayAnimation(float fSpeed)
	{
		m_kTime			= 0;
		m_fSpeed		= fSpeed;
		
		gameObject.SetActive(true);
	}
}
