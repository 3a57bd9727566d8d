/*
 * Shows a help view with one tab per school quality. Start wires the buttons and labels each tab
 * from the keys UI_School_Quailty1, 2 and so on, then selects the first tab. OnShowDesc maps the
 * button at index i to quality i+1. It loads the matching UI_School_QuailtyDesc text and colours
 * that tab's label yellow and the rest white.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISchoolView : UIScriptBase
{
	public UILabel m_kLabGroup;

	public GameObject m_kBtnPersonal;

	public UILabel m_kLabPersonal;

	public GameObject m_kBtnClose;

	public UILabel m_kLabContent;

	public List<GameObject> m_kListBtn = new List<GameObject>();

	public List<UILabel> m_kListLabel = new List<UILabel>();

	private ESchoolQuailty m_eQuailty;

	private void Start()
	{
		for (int i = 0; i < this.m_kListBtn.Count; i++)
		{
			UIEventListener.Get(this.m_kListBtn[i]).onClick = new UIEventListener.VoidDelegate(this.OnShowDesc);
		}
		for (int j = 0; j < this.m_kListLabel.Count; j++)
		{
			this.m_kListLabel[j].text = ConstString.Lan("UI_School_Quailty" + (j + 1));
		}
		UIEventListener.Get(this.m_kBtnClose).onClick = new UIEventListener.VoidDelegate(this.OnClose);
		// Start needs at least one entry in m_kListBtn.
		this.OnShowDesc(this.m_kListBtn[0]);
	}

	private void OnShowDesc(GameObject kGo)
	{
		for (int i = 0; i < this.m_kListBtn.Count; i++)
		{
			if (kGo == this.m_kListBtn[i])
			{
				// If kGo matches no button, m_eQuailty keeps its previous value.
				this.m_eQuailty = (ESchoolQuailty)(i + 1);
			}
		}
		this.m_kLabContent.text = ConstString.Lan("UI_School_QuailtyDesc" + (int)this.m_eQuailty);
		for (int j = 0; j < this.m_kListLabel.Count; j++)
		{
			if (this.m_eQuailty == (ESchoolQuailty)(j + 1))
			{
				this.m_kListLabel[j].color = Color.yellow;
			}
			else
			{
				this.m_kListLabel[j].color = Color.white;
			}
		}
	}

	private void OnClose(GameObject kGo)
	{
		base.gameObject.SetActive(false);
	}
}
