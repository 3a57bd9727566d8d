/*
 * Describes one tab: its name, icons, state flags, index and optional panel.
 */
using UnityEngine;

public class TabData 
{
	public string					strName;
	public string					strBaseIcon;
	public string					strSelectIcon;
	public bool						m_bOpen;
	public bool						m_bShowSpecialIcon;
	public int						m_nIndex;
	public GameObject				m_kPanel = null;
}
