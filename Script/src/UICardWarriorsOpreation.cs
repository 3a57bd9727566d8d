/*
 * Switches between three child panels for one card: equipment (1), warrior select (2) and detail
 * (3). SetData activates this object, stores the guid and opens the select panel. Child panels
 * call back into OpenUI and SelectWarrior, and read the card through GetGuid.
 */
using UnityEngine;


public class UICardWarriorsOpreation : MonoBehaviour
{
	public UICardWarriorsDetail m_kPanelDetail;
	public UICardWarriorsEquipment m_kPanelEquipment;
	public UICardWarriorsSelect m_kPanelSelect;

	int m_nGuid = SYSCardSystem.INVALID_GUID;


    public void SetData( int nGuid )
	{
	    m_nGuid = nGuid;
		this.gameObject.SetActive(true);
		// With an invalid guid the container still becomes active, but no panel is switched.
		if (m_nGuid == SYSCardSystem.INVALID_GUID)
		{
			return;
		}

		OpenUI(2);
	}
	
	public void OpenUI(int nType)
	{
		// Each case shows one panel and hides the other two; any other value leaves visibility
		// unchanged.
		switch ( nType )
		{
		case 1:
			//Equipment
			m_kPanelEquipment.gameObject.SetActive(true);
			m_kPanelEquipment.SetData( m_nGuid );
			m_kPanelDetail.gameObject.SetActive(false);
			m_kPanelSelect.gameObject.SetActive(false);
			break;

		case 2:
			//SelectWarrior
			m_kPanelSelect.gameObject.SetActive(true);
			m_kPanelSelect.SetData( m_nGuid );
			m_kPanelEquipment.gameObject.SetActive(false);
			m_kPanelDetail.gameObject.SetActive(false);
			break;

		case 3:
			//DetailWarrior
			m_kPanelDetail.gameObject.SetActive(true);
			m_kPanelSelect.gameObject.SetActive(false);
			m_kPanelEquipment.gameObject.SetActive(false);
			break;
		}
	}

	public void SelectWarrior(CSVSoldireTech.Item kItem)
	{
		m_kPanelDetail.SetData(kItem);
	}

	public int GetGuid()
	{
		return m_nGuid;	
	}
}
