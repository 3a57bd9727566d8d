/*
 * JueXing panel for one card guid: it shows an unlock view until the card's JueXing is active,
 * then either an upgrade or a talent view, switched by two buttons. RefreshUI looks the card up
 * again on each call and also runs whenever an MN_JueXing_Upgrade message arrives; the listener
 * added in Start is removed in OnDestroy.
 */
using UnityEngine;

public class UICardJueXing : MonoBehaviour {
	
	public UICardJueXingUpgrade m_kPanelUpgrade;
	public UICardJueXingUnLock m_kPanelUnlock;
	public UICardJueXingTalent m_kPanelTalent;
	
	public Animation m_kAlphaUpgrade;
	public Animation m_kAlphaTalent;
	public GameObject m_kBtnTalent;
	public GameObject m_kBtnUpgrade;
	private Card m_kCard;
	int m_nGuid = SYSCardSystem.INVALID_GUID;

	void Start () {
		// Uses = rather than +=, which replaces any other click handlers on these buttons.
		UIEventListener.Get(m_kBtnTalent).onClick = OnChangePanel;
		UIEventListener.Get(m_kBtnUpgrade).onClick = OnChangePanel;
		MessageHelper.AddListener(MessageName.MN_JueXing_Upgrade, RefreshUI);
	}
	
	void OnDestroy()
	{
		MessageHelper.RemoveListener(MessageName.MN_JueXing_Upgrade, RefreshUI);
	}
	
	public void SetData(int nId)
	{
		m_nGuid = nId;
		gameObject.SetActive(true);
		RefreshUI();
	}
	
	void RefreshUI()
	{
		m_kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);
		
		bool bOpenJueXing = m_kCard.GetJueXingActive();
		if(!bOpenJueXing)
		{
			m_kPanelUnlock.SetData(m_nGuid);
			m_kPanelUpgrade.gameObject.SetActive(false);
			m_kPanelTalent.gameObject.SetActive(false);
		}
		else
		{
			m_kPanelUnlock.gameObject.SetActive(false);
			// Keeps whichever sub-panel is showing: talent if its object is active, otherwise
			// upgrade.
			if(m_kPanelTalent.gameObject.activeSelf)
				m_kPanelTalent.SetData(m_nGuid);
			else
				m_kPanelUpgrade.SetData(m_nGuid);
		}
	}
	
	void OnChangePanel(GameObject kGo)
	{
		// Clicks are ignored while either switching animation is playing.
		if(m_kAlphaUpgrade.isPlaying || m_kAlphaTalent.isPlaying) return;
		if(kGo == m_kBtnTalent)
		{
			m_kPanelTalent.gameObject.SetActive(true);
			m_kPanelUpgrade.gameObject.SetActive(false);
			m_kPanelTalent.SetData(m_nGuid);
		}
		else if(kGo == m_kBtnUpgrade)
		{
			m_kPanelTalent.gameObject.SetActive(false);
			m_kPanelUpgrade.gameObject.SetActive(true);
			m_kPanelUpgrade.SetData(m_nGuid);
		}
	}
}
