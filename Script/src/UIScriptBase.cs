/*
 * Base for UI scripts that holds two int and two string parameters set before the script runs.
 * UIScriptWebBase reads the string pair as URL and post arguments.
 */
using UnityEngine;

public class UIScriptBase : MonoBehaviour
{
	public int m_nParam1;

	public int m_nParam2;

	public string m_strParam1;

	public string m_strParam2;

	public void SetParamData(int param1 = 0, int param2 = 0)
	{
		this.m_nParam1 = param1;
		this.m_nParam2 = param2;
	}

	public void SetStrParamData(string param1, string param2 = null)
	{
		this.m_strParam1 = param1;
		this.m_strParam2 = param2;
	}
}
