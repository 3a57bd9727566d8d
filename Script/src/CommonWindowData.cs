/*
 * Plain data describing one common window, with icon and background names defaulting to empty.
 */
using UnityEngine;

public class CommonWindowData
{
	public int nId;
	public string strName;
	public string strContent;
	public bool bShowPrompt;
	public string strIcon = string.Empty;
	public string strTexBg = string.Empty;
}
