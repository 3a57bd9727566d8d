/*
 * Draws an integer with one sprite per digit by cloning a template sprite and changing the last
 * character of its sprite name. Digits extend right from the origin or, by default, left from the
 * units digit. The clones are pooled and only ever grow in number. MakeCenter can then shift the
 * visible digits so they sit around the origin.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITextureNumber : MonoBehaviour
{
	public UISprite m_kNumSprite = null;	
	public bool m_bNavRight = false;
		
	private List<UISprite> m_kListNum	= new List<UISprite>();
	private int m_nNumber				= -1;
	private float m_fItemGap			= 0.08f;
	private Vector3 m_vMakeCenter		= Vector3.zero;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
		
	/// <summary>
	/// Builds the digit list in draw order: in left mode the string is reversed so the units digit
	/// sits at the origin, e.g. 123 draws 3, 2, 1 leftward.
	/// </summary>
	void MakeTextureNumbers()
	{
		string str = m_nNumber.ToString();
		m_kNumSprite.gameObject.SetActive(true);
		
		// Each step is the template width plus m_fItemGap of it, e.g. width 20 with gap 0.08 gives
		// 21.6.
		float fItemGapX = m_kNumSprite.transform.localScale.x * (1.0f + m_fItemGap);
		Vector3 local = m_kNumSprite.transform.localScale;
		
		Vector3 direction;
		List<string> listNumChar = new List<string>();
		if(m_bNavRight)
		{
			direction = Vector3.right;
			for( int i = 0; i < str.Length; ++i )
			{
				listNumChar.Add(str.Substring(i, 1));
			}
		}
		else
		{
			direction = Vector3.left;
			for( int i = str.Length-1; i >= 0; --i )
			{
				listNumChar.Add(str.Substring(i, 1));
			}
		}
		m_vMakeCenter = fItemGapX * direction;
		
		// The template's name minus its last character is the prefix, and each digit is appended
		// to it.
		string strSprtieName = m_kNumSprite.spriteName.Substring(0, m_kNumSprite.spriteName.Length - 1);
		
		m_kNumSprite.gameObject.SetActive(false);
		// Clones are only ever added; extra sprites from a longer earlier number stay in the pool
		// and are hidden below.
		if(m_kListNum.Count < listNumChar.Count)
		{
			int nAddCount = listNumChar.Count - m_kListNum.Count;
			for( int i = 0; i < nAddCount; ++i )
			{
				GameObject kNew = NGUITools.AddChild(gameObject, m_kNumSprite.gameObject);
				UISprite kNewSprtie = kNew.GetComponent<UISprite>();
				m_kListNum.Add(kNewSprtie);
			}
		}

		for( int i = 0; i < m_kListNum.Count; ++i )
		{
			if(i < listNumChar.Count)
			{
				m_kListNum[i].transform.localPosition = Vector3.zero + i * fItemGapX * direction;
				m_kListNum[i].spriteName = strSprtieName + listNumChar[i];
				m_kListNum[i].transform.localScale = local;
				m_kListNum[i].MakePixelPerfect();
				m_kListNum[i].gameObject.SetActive(true);
			}
			else
			{
				m_kListNum[i].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Recolors every sprite under this object, inactive ones included, then restores the object's
	/// own active state.
	/// </summary>
	public void SetColor(Color c)
	{
        bool bActive = this.gameObject.activeSelf;
        this.gameObject.SetActive(true);
        UISprite[] kSprite = this.gameObject.GetComponentsInChildren<UISprite>(true);
        foreach (UISprite spr in kSprite)
        {
            spr.color = c;
        }
        this.gameObject.SetActive(bActive);
	}
	
	public void SetNumber(int nNumber, float fItemGapPercent)
	{
		// The same number returns at once, so a new gap alone does not redraw.
		if(nNumber == m_nNumber)
			return;
				
		m_fItemGap = fItemGapPercent;
		m_nNumber = nNumber;
		MakeTextureNumbers();
        gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Moves the visible digits back by half the total span, e.g. three digits at 0, g, 2g end up
	/// at -g, 0, g.
	/// </summary>
	public void MakeCenter()
	{
		int nCount = 0;
		for( int i = 0; i < m_kListNum.Count; ++i )
		{
			if(m_kListNum[i].gameObject.activeSelf == true)
				nCount++;
		}
		
		// The visible sprites are always the first nCount in the pool, because MakeTextureNumbers
		// fills from index 0.
		for( int i = 0; i < nCount; ++i )
		{
			m_kListNum[i].transform.localPosition -= (nCount - 1) * (m_vMakeCenter / 2);
		}
	}	
}
