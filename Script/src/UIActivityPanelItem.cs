/*
 * ActivityItemData carries one reward and its position in the list. UIActivityPanelItem2 draws it
 * with a resource icon, created on first refresh and reused afterwards. On drag-select it reports
 * the pick to the main panel only when that panel allows selection; otherwise it keeps the icon
 * unselected.
 */
using UnityEngine;

public class ActivityItemData
{
	public ResData m_kResData;
	public int m_nIndex;
}

public class UIActivityPanelItem2 : UIDragBaseItem
{
	public UIActivityPanel2 m_kMainPanel;

	private UIResIcon m_kIcon;
	private ActivityItemData m_kData;

	override protected void RefreshData()
	{
		m_kData = Data as ActivityItemData;

		if (null == m_kIcon)
		{
			m_kIcon = SYSInfoSystem.Instance().GetResIcon();
			m_kIcon.transform.parent = gameObject.transform;
			m_kIcon.transform.localPosition = new Vector3(0, 0, -3);
			m_kIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
			m_kIcon.SetTip(1, ETipPosititon.ETC_Nomarl);
		}

		m_kIcon.SetResData(m_kData.m_kResData);
	}

	override protected void OnDragSelect(bool selected)
	{
		// When selection is off the index is never reported, but a pick still triggers the icon's
		// click.
		if (m_kMainPanel.GetSelectFlag())
		{
			m_kMainPanel.SelectReward(m_kData.m_nIndex, selected);
			if (null != m_kIcon)
			{
				m_kIcon.SetSelect(selected, true);
				m_kIcon.SetEnable(m_kMainPanel.GetEnableFlag(selected));
			}

			if (!selected)
			{
				return;
			}

			if (null != m_kIcon)
			{
				m_kIcon.OnClick();
			}
		}
		else
		{
			if (null != m_kIcon)
			{
				m_kIcon.SetSelect(false, true);
				m_kIcon.SetEnable(m_kMainPanel.GetEnableFlag(selected));
			}

			if (!selected)
			{
				return;
			}

			if (null != m_kIcon)
			{
				m_kIcon.OnClick();
			}
		}
	}
}
