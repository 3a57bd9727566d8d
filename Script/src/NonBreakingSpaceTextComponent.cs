/*
 * Checks the UILabel on this object every frame. Whenever its text changes, ordinary spaces are
 * replaced with non-breaking spaces (U+00A0).
 */
using System;
using UnityEngine;

//NGUI显示数字和西方单词时候，省略号会把单词分开来显示， 该类将文本中的空格字符替换为不会断行的空格字符
[RequireComponent(typeof(UILabel))]
public class NonBreakingSpaceTextComponent : MonoBehaviour
{
	public static readonly string no_breaking_space = "\u00A0";
	
	protected UILabel m_kLabContent;
	
	private string strContent = string.Empty;
	
	private void Start()
	{
		m_kLabContent = GetComponent<UILabel>();
	}
	
	private void Update()
	{
		if (m_kLabContent != null && m_kLabContent.text != strContent)
		{
			// The text is stored before it is rewritten, so the rewritten text no longer matches
			// strContent. The next frame therefore calls OnTextChange once more, finds no spaces
			// and changes nothing.
			strContent = m_kLabContent.text;
			OnTextChange();
		}
	}
	
	private void OnTextChange()
	{
		if (m_kLabContent != null && m_kLabContent.text.Contains(" "))
		{
			m_kLabContent.text = m_kLabContent.text.Replace(" ", no_breaking_space);
		}
	}
}
