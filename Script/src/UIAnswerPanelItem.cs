/********************************************************************
	created:	2013/08/26
	created:	26:8:2013   9:40
	file path:	Main/Code/UI/Answer
	file base:	UIAnswerPanelItem
	file ext:	CS
*********************************************************************/
using UnityEngine;

/// <summary>
/// Drag-list entry that shows one reward. RefreshData casts the bound Data to ResData and creates a
/// resource icon only once, parented here at z -3 and 0.6 scale with a tip set. Each later refresh
/// just passes the new data to that same icon, and drag selection does nothing.
/// </summary>
public class UIAnswerPanelItem : UIDragBaseItem
{
    public UIAnswerPanel m_kMainPanel;

    private UIResIcon m_kIcon;
    private ResData m_kData;
    protected override void RefreshData()
    {
        m_kData = Data as ResData;

        if (m_kIcon == null)
        {
            m_kIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kIcon.transform.parent = gameObject.transform;
            m_kIcon.transform.localPosition = new Vector3(0.0f, 0.0f, -3.0f);
            m_kIcon.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
            m_kIcon.SetTip(1, ETipPosititon.ETC_Nomarl);
        }

        m_kIcon.SetResData(m_kData);
    }

    protected override void OnDragSelect(bool selected)
    {

    }
}
