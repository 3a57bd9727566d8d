/*
 * A numeric keypad panel that builds a digit string and checks it against the keyword held by
 * PlayerData. Each digit button appends its list index to the string, up to PlayerData's maximum
 * length. Delete removes the last digit. Confirm either marks the keyword state true and closes
 * the panel, or shows an error notice and clears the input. Every handler ends by copying the
 * string into the content label.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 员工密令
/// </summary>
public class UIKeyword : MonoBehaviour {
	public List<GameObject> m_kListBtn;
	public List<UISprite> m_kListBtnLabel;
	public GameObject m_kBtnConfirm;
	public GameObject m_kBtnClose;
	public GameObject m_kBtnDelete;
	public UILabel m_kLabContent;
	
	private string m_strKeyNum = string.Empty;
	
	// Use this for initialization
	private void Awake () {
        m_kLabContent.text = m_strKeyNum;
		
		for(int i=0; i<m_kListBtnLabel.Count; ++i)
		{
			// Button sprites are named by position, "A0", "A1" and so on, so the list order
			// decides which image each key shows.
			m_kListBtnLabel[i].spriteName = "A"+ i;
		}
		
		for(int i=0; i<m_kListBtn.Count; ++i)
		{
			//给0-9按键加监听器
			UIEventListener.Get(m_kListBtn[i]).onClick = OnSelectNum;
		}
		//给删除按钮加监听器
		UIEventListener.Get(m_kBtnDelete).onClick = OnDeleteNum;
		//给确定按钮加监听器
		UIEventListener.Get(m_kBtnConfirm).onClick = OnConfirm;
		//给关闭按钮加监听器
		UIEventListener.Get(m_kBtnClose).onClick = OnCloseUI;
	}
	
	//选中数值
	private void OnSelectNum(GameObject kGo)
	{
		// -1 marks a click from an object that is not in the button list. The loop keeps the last
		// matching index.
		int nIndex = -1;
		//遍历0-9按键
		for(int i=0; i<m_kListBtn.Count; ++i)
		{
			if(kGo == m_kListBtn[i])
			{
				nIndex = i;
			}
		}
		
		if(nIndex < 0)
		{
			return;
		}
		
		if(m_strKeyNum.Length < PlayerData.Instance().GetMaxKeywordNum())
		{
			// The button's list index becomes the digit, e.g. index 7 turns "12" into "127". Input
			// past the length cap is ignored, but the label is still refreshed.
			m_strKeyNum += nIndex;
		}
		
		RefreshUI();
	}
	
	private void OnDeleteNum(GameObject kGo)
	{
		if(m_strKeyNum.Length > 0)
		{
			m_strKeyNum = m_strKeyNum.Remove(m_strKeyNum.Length-1);
		}
		
		RefreshUI();
	}
	
	private void OnConfirm(GameObject kGo)
	{
        //猜测道数值
        int nKey;
        // TryParse fails on an empty string or a value beyond int range, so both fall to the error
        // branch. Parsing drops leading zeros, so input "007" matches a keyword of 7.
        if (int.TryParse(m_strKeyNum, out nKey) && nKey == PlayerData.Instance().GetKeyword())
        {
            PlayerData.Instance().SetKeywordState(true);
            OnCloseUI(null);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice("key word error");
            m_strKeyNum = string.Empty;
            RefreshUI();
        }
	}
	
	private void OnCloseUI(GameObject kGo)
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Keyword);
	}
	
	//刷新界面
	private void RefreshUI()
	{
		m_kLabContent.text = m_strKeyNum;
	}
}
