/*
 * Copies a UIPanel's clip range into four public fields on Awake and writes them back every frame,
 * so editing the fields drives the panel's clip centre and size.
 */
using UnityEngine;
 
public class PanelClippingControl : MonoBehaviour
{
    private UIPanel m_kPanel;
 
	public float m_nCenterX;
	
	public float m_nCenterY;
	
	public float m_nSizeX;
	
	public float m_nSizeY;
	
    void Awake()
    {
		m_kPanel = gameObject.GetComponent<UIPanel>();
		if (m_kPanel == null)
		{
			return;
		}
		
		m_nCenterX = m_kPanel.clipRange.x;
		
		m_nCenterY = m_kPanel.clipRange.y;

		m_nSizeX = m_kPanel.clipRange.z;
		
		m_nSizeY = m_kPanel.clipRange.w;
    }
	
    void Update()
    {
		if (m_kPanel == null)
		{
			return;
		}
		
       // Vector4 order for clipRange: centre x, centre y, size x, size y.
       m_kPanel.clipRange = new Vector4(m_nCenterX,m_nCenterY,m_nSizeX,m_nSizeY);
    }
}
