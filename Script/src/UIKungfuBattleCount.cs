/*
 * Shows up to MAX_COUNT (3) battle-result slots, each drawn as common, fail or win. SetData stores
 * the counts, rebuilds every slot and activates the object. Fail slots come first, followed by at
 * most one win slot. The newest fail slot either plays its show animation or is jumped straight to
 * that animation's end.
 */
using UnityEngine;

public class UIKungfuBattleCount : MonoBehaviour {
	#region Public Variables
	public UISprite[] m_kSprState = new UISprite[MAX_COUNT];
	public Animator[] m_kSprStateAni = new Animator[MAX_COUNT]; 
	public UITexture[] m_kTexBG = new UITexture[MAX_COUNT];
	public UIGrid m_kGrid;
	#endregion

	#region Private Variables
	private string[] m_kState = new string[] { "UI/YanWu/bg_YanWu09_Tex", "UI/YanWu/bg_YanWu09_Tex", "UI/YanWu/bg_YanWu08_Tex" };
	private int m_nWin = 0;
	private int m_nFail = 0;
	private bool m_bShowAni = false;
	public static int MAX_COUNT = 3;
	
	private enum ECountState
	{
		ECS_Com = 0,
		ECS_Fail = 1,
		ECS_Win = 2
	}
	#endregion
	
	#region Public Methods
	public void  SetData(int nWin, int nFail, bool bShowAni = false)
	{
		// Wins are clamped to 0 or 1, so at most one win slot can follow the fail slots.
		m_nWin = nWin <= 0 ? 0 : 1;
		m_nFail = nFail;
		m_bShowAni = bShowAni;
		RefreshUI();
		gameObject.SetActive(true);
	}
	#endregion
	
	#region Private Methods
	private void RefreshUI()
	{
		// Example: nWin 5 and nFail 1 give m_nWin 1. Slot 0 is fail. Slot 1 is win because 1+1 >
		// 1. Slot 2 stays common because 2 > 2 is false. The result is [1, 2, 0].
		int[] nArrState = new int[3];
		for (int i = 0; i < MAX_COUNT; ++i)
		{
			if (i < m_nFail)
			{
				nArrState[i] = (int)ECountState.ECS_Fail;
			}
			
			if (nArrState[i] == (int)ECountState.ECS_Com && m_nWin + m_nFail > i)
			{
				nArrState[i] = (int)ECountState.ECS_Win;
			}
		}
		
		for(int i = 0; i < MAX_COUNT; ++i)
		{
			// Only the newest fail slot, at index m_nFail-1, animates. Its alpha starts at 0 so
			// the animation can fade it in.
			bool bShowAni = (i == m_nFail - 1 && m_bShowAni) ? true : false;
			UIWidgetAlphaCtrl kUIWidgetAlphaCtrl =  m_kSprStateAni[i].gameObject.GetComponent<UIWidgetAlphaCtrl>();
			kUIWidgetAlphaCtrl.m_fAlpha = bShowAni ? 0 : 1;
			m_kSprStateAni[i].enabled = bShowAni;
			RenderUtility.LoadUITexture(m_kTexBG[i], m_kState[nArrState[i]]);

			m_kSprState[i].gameObject.SetActive(nArrState[i] != 0);
			// Fail (1) maps to sprite "0" and win (2) maps to "1"; common slots were hidden on the
			// line above.
			m_kSprState[i].spriteName = (nArrState[i] - 1).ToString();
		}
		
		if (!m_bShowAni && m_nFail > 0)
		{
			// With no animation requested, the show clip is played at normalized time 2.0 and the
			// animator is advanced, so the newest fail slot appears already finished.
			m_kSprStateAni[m_nFail-1].Play("UI_Kungfu_Battle_Count_SpriteState_Show", -1, 2.0f);
			m_kSprStateAni[m_nFail-1].Update(2.0f);
		}
	}
	#endregion
}
