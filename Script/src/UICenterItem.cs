/*
 * Centres an icon-and-label pair horizontally once at Start. It puts the label to the right of the
 * icon by the icon's x scale and measures the label's drawn width, with a minimum of 10. It then
 * moves this object left by half the total width. Example: icon 40 and label 60 give x = -50.
 */
using UnityEngine;

public class UICenterItem : MonoBehaviour {

	public UITexture m_kIcon;
	public UILabel m_kLab;
	
	float offset = 0;

	void Start ()
	{
		m_kLab.transform.localPosition = new Vector3(m_kIcon.transform.localScale.x+offset,-4,0);

		// The label's bounds are scaled by its localScale.x to get its on-screen width.
		float fWidth = m_kLab.transform.localScale.x * NGUIMath.CalculateRelativeWidgetBounds(m_kLab.transform).size.x;
		if (fWidth <= 10)
		{
			fWidth = 10f;
		}
		float fDestWidth = m_kIcon.transform.localScale.x + fWidth + offset;
		
		this.gameObject.transform.localPosition = new Vector3(-(fDestWidth/2f),this.gameObject.transform.localPosition.y,this.gameObject.transform.localPosition.z);
	}

	void OnEnable()
	{
	}
	
	void Update()
	{
	}
}
