/*
 * Shows or hides a selection marker, dims a texture to grey and sets a label text. Each setter
 * does nothing when its target is unassigned.
 */
using UnityEngine;

public class CP_ButtonSelect : MonoBehaviour
{
	public GameObject m_kSelectFlag;
	public UITexture m_kTexture;
	public UILabel m_kLabel;
	
	/// <summary>
	/// Half-intensity grey at full alpha; it darkens the texture compared with the white tint used
	/// when not dark.
	/// </summary>
	Color ColorDark = new Color(128.0f / 255.0f,
	                                     128.0f / 255.0f,
	                                                            128.0f / 255.0f,1.0f);
	
	public void SetSelect(bool bSelect)
	{
		if(m_kSelectFlag == null)
		{
			return;
		}
		if(bSelect)
		{
			m_kSelectFlag.SetActive(true);
		}
		else
		{
			m_kSelectFlag.SetActive(false);
		}
	}
	
	public void SetDark(bool bDark)
	{
		if(m_kTexture == null)
		{
			return;
		}
		
		if(bDark)
		{
			m_kTexture.color = ColorDark;
		}
		else
		{
			m_kTexture.color = Color.white;
		}
	}
	
	public void SetContent(string strContent)
	{
		if(m_kLabel == null)
		{
			return;
		}
		
		m_kLabel.text = strContent;
	}
}
