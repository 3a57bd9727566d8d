/*
 * Scrollable card carousel. CenterToIndex springs the panel to a chosen card while turning off
 * drag and auto-centring, and the spring's finish callback restores both. Every 0.3 s Update marks
 * the card nearest the panel centre on a UICardShowSpot indicator.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardShow : MonoBehaviour {
	
	public List<GameObject> m_arrCard = new List<GameObject>();

	public SpringPanel m_kSpringPanel;
	public UIGrid m_kGrid;
	
	public UICardShowSpot m_kCardShowSpot;
	
	public BoxCollider m_kDragContent;
	private float m_fTimeTick = 0.0f;

	public void CenterToIndex( int nIndex )
	{
		if( m_arrCard.Count <= 0 )
		{
			return;
		}
		
		// Out-of-range indices are clamped to the first or last card rather than rejected.
		if( nIndex <= 0 )
		{
			nIndex = 0;
		}
		if( nIndex >= m_arrCard.Count )
		{
			nIndex = m_arrCard.Count - 1;
		}
		
		float fValue		= m_arrCard[nIndex].transform.localPosition.x;		
		// Auto-centring and dragging are off during the spring so they cannot pull the panel
		// elsewhere mid-move.
		setCenterOnChildActive( false );
		m_kDragContent.enabled = false;
		
		m_kSpringPanel.target.x		= -fValue;
		m_kSpringPanel.enabled		= true;
		m_kSpringPanel.onFinished	= onCenterFinish;
	}
	
	private void setCenterOnChildActive( bool bActive )
	{
		m_kGrid.GetComponent<UICenterOnChild>().enabled = bActive;
	}
	
	private void onCenterFinish()
	{
		m_kDragContent.enabled = true;
		setCenterOnChildActive( true );
		// Clears the callback so a later, unrelated spring does not re-run it.
		m_kSpringPanel.onFinished = null;
	}
	
	void Update()
	{
		if( m_kCardShowSpot == null )
		{
			return;
		}
		
		m_fTimeTick += Time.deltaTime;
		if( m_fTimeTick >= 0.3f )
		{
			m_kCardShowSpot.SetChecked( GetCurrentIndex() );
			m_fTimeTick	= 0.0f;
		}
		
	}
	
	/// <summary>
	/// Returns the card whose x is closest to the panel's negated offset. For example, with the
	/// panel at x=-400 and cards at 0, 300 and 600, distances are 400, 100 and 200, so the result
	/// is 1.
	/// </summary>
	public int GetCurrentIndex()
	{
		Vector3 vPos	= m_kSpringPanel.transform.localPosition;
		float fPos		= -vPos.x;
		
		int nCurIndex	= 0;
		float fDis		= 100000;
		for( int nIndex = 0 ; nIndex < m_arrCard.Count ; ++nIndex )
		{
			float fTemp	= Mathf.Abs( m_arrCard[nIndex].transform.localPosition.x - fPos );
			if( fTemp < fDis )
			{
				fDis		= fTemp;
				nCurIndex	= nIndex;
			}
		}
		
		return nCurIndex;
	}
}
