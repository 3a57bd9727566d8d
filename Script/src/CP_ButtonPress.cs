/*
 * Enlarges the object while pressed and returns it to the scale captured in Start on release.
 */
using UnityEngine;

public class CP_ButtonPress : MonoBehaviour
{
	public bool m_bUseZoomInEffect = true;
	public bool m_bUseColorEffect = true;

	Vector3 m_kOriScale = Vector3.one;

	/// <summary>
	/// Pressed scale factor; an original scale of 2 becomes 2.2.
	/// </summary>
	float m_fZoomIn = 1.1f;
	
	
	// Use this for initialization
	void Start () 
	{
		m_kOriScale = gameObject.transform.localScale;
	}
	
	void OnPress(bool isPressed)
	{
		float fPressedScale = 1.0f;

		if( m_bUseZoomInEffect )
			fPressedScale = m_fZoomIn;
		if(isPressed)
		{
			gameObject.transform.localScale = fPressedScale * m_kOriScale;
		}
		else
		{
			gameObject.transform.localScale = m_kOriScale;
		}
	}
}
