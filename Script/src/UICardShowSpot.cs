/*
 * Page-dot indicator: SetChecked clamps the index into range and gives that sprite the checked
 * name and every other sprite the unchecked name.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardShowSpot : MonoBehaviour {
	
	public string m_strChecked = string.Empty;
	public string m_strUncheck = string.Empty;
	public List<UISprite> m_arrSprite	= new List<UISprite>();
	
	public void	SetChecked( int nIndex )
	{
		if( m_arrSprite.Count <= 0 )
		{
			return;
		}
		
		if( nIndex <= 0 )
		{
			nIndex = 0;
		}
		if( nIndex >= m_arrSprite.Count )
		{
			nIndex = m_arrSprite.Count - 1;
		}
		
		for( int nIndex2 = 0 ; nIndex2 < m_arrSprite.Count ; ++nIndex2 )
		{
			string strName = ( nIndex == nIndex2 ) ? m_strChecked : m_strUncheck;
			m_arrSprite[nIndex2].spriteName = strName;
		}
	}
}
