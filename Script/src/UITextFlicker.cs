/*
 * Makes a label flicker between two strings, swapping the text once per fade cycle of a
 * TweenAlpha. SetData starts the cycle when both strings are set; otherwise it stops the tween and
 * shows the first string at full alpha.
 */
using UnityEngine;

public class UITextFlicker : MonoBehaviour 
{
	public	UILabel m_kLabText			= null;
	public	TweenAlpha m_kAlpha			= null;
	
	private string m_strNormal			= null;
	private	string m_strAdvance			= null;
	private bool m_bStart				= false;
	private bool m_bFinishOnceTween		= false;
	
	void Awake()
	{
		if( m_kAlpha == null )
			m_kAlpha = gameObject.GetComponent<TweenAlpha>();
	}
	
	public void SetData(string strNormal, string strAdvance)
	{
		m_strNormal		= strNormal;
		m_strAdvance	= strAdvance;
		m_bStart		= false;
		// Flickers only when both strings are non-null and non-empty.
		if((m_strNormal != string.Empty && m_strAdvance != string.Empty)
			&& (m_strNormal != null && m_strAdvance != null))
		{
			if(!m_bStart)
			{
				m_kLabText.text = m_strNormal;
				m_bStart		= true;
				if(m_kAlpha != null)
				{
					m_kLabText.alpha	= 1.0f;
					m_kAlpha.enabled	= true;
				}
			}
		}
		else
		{
			if(m_kAlpha != null)
			{
				m_kAlpha.enabled	= false;
			}
			m_kLabText.alpha	= 1.0f;
			m_kLabText.text		= m_strNormal;
			m_bStart			= false;
		}
	}
	
	void Update()
	{
		if(m_bStart)
		{
			// The text changes only once alpha has dropped below 0.05 after last rising above 0.9,
			// so each full fade out swaps the text once.
			if(m_kAlpha.alpha < 0.05 && m_bFinishOnceTween)
			{
				ChangeLabel();
				m_bFinishOnceTween = false;
			}
			if(m_kAlpha.alpha > 0.9)
			{
				m_bFinishOnceTween = true;
			}
		}
	}
	
	private void ChangeLabel()
	{
		string str = m_kLabText.text;
		// Any text other than the normal string switches back to the normal string.
		if(str == m_strNormal)
		{
			m_kLabText.text = m_strAdvance;
		}
		else
		{
			m_kLabText.text = m_strNormal;
		}
	}
}
