/*
 * Shows one training-book slot for a card. SetData reads the grid-type row, the slot's level limit
 * from the ini config and the card's current level. Below the limit, the slot shows a grey "Lv N"
 * lock label; otherwise it shows the grid type name. A positive book ID at this slot's index in
 * the card data replaces the name with the book icon and its level. Clicking an unlocked slot
 * opens the book-select screen, and its callback sends a use or unuse request for this card and
 * slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICardWarriorsEquipmentItem : MonoBehaviour 
{
	public UILabel m_kLabName;
	public UILabel m_kLabLevel;
	public UITexture m_kTexBroder;
	public GameObject m_kTexLock;
	public UITexture m_kTexBookIcon;

    UIResIcon m_kResIcon;
	/// <summary>
	/// Holds -1 until SetData stores the slot index, which picks the config key and the entry in
	/// iBookID.
	/// </summary>
	int m_nIndex = -1;
	sanguoprotocol.TrainingCardData m_kCardData = new sanguoprotocol.TrainingCardData();
	CSVTrainingBookGridType.Item m_kItem;
	int m_nGuid = 0;
	/// <summary>
	/// Set by SetData and read again by OnClick, so the click test uses the limit from the last
	/// SetData.
	/// </summary>
	int m_nLimitLevel = 0;

	public void SetData(int nIndex,int nGuid,int nGridType,sanguoprotocol.TrainingCardData kCardData)
	{
		CSVTrainingBookGridType.Item kItem = CSVTrainingBookGridType.Instance().GetItem(nGridType);
		if (kItem == null)
		{
			return;
		}
		
		// Both early returns happen before any field is written, so the slot keeps what it showed
		// before.
		if (nGuid == SYSCardSystem.INVALID_GUID)
		{
			return;
		}
		
		m_kItem = kItem;
		m_nIndex = nIndex;
		m_kCardData = kCardData;
		m_nGuid = nGuid;

		string strConfigIndex = GetConfigIndex(m_nIndex);
		string strVal;
		// The key comes from GetConfigIndex. If the config has no entry, the limit falls back to
		// 150. int.Parse throws if the stored value is not an integer.
		if (Singleton<UT_IniConfigSystem>.Instance().Get("TrainingBook",strConfigIndex,out strVal))
		{
			m_nLimitLevel = int.Parse(strVal);
		}
		else
		{
			m_nLimitLevel = 150;
		}

		RenderUtility.LoadUITexture(m_kTexBroder,m_kItem.strBroderPath);

        // Starts at -1 so a card that can't be found counts as below any limit of 0 or more.
        // Example: limit 150, card level 120, so the lock label "Lv 150" is shown.
        int level = -1;
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard( m_nGuid );
		if( card != null )
            level = card.GetLevel();
            
        if( level < m_nLimitLevel )
        {
			if (m_kTexLock != null)
			{
				m_kTexLock.SetActive(true);
			}
			m_kLabName.gameObject.SetActive(true);
			m_kLabName.text = "Lv " + m_nLimitLevel;
			m_kLabName.color = new Color(165/255f,165/255f,165/255f);
			m_kLabName.transform.localScale = new Vector3(18f,18f,1f);
			m_kLabName.transform.localPosition = new Vector3(0,-21,-9);
		}
		else
		{
			if (m_kTexLock != null)
			{
				m_kTexLock.SetActive(false);
			}
			m_kLabName.gameObject.SetActive(true);
			m_kLabName.text = m_kItem.strTypeName;
			m_kLabName.color = new Color(1,1,1);
			m_kLabName.transform.localScale = new Vector3(20f,20f,1f);
			m_kLabName.transform.localPosition = new Vector3(0,-3,-9);
		}
		// Set after both branches, so locked and unlocked labels share the same line width.
		m_kLabName.lineWidth = 55;

		int nBookID = 0;
		// Guards against missing data and an index past the list. Example: index 3 with three book
		// IDs leaves nBookID at 0, and the slot shows as empty.
		if (m_kCardData != null && m_kCardData.iBookID != null && m_nIndex >= 0 && m_nIndex < m_kCardData.iBookID.Count)
		{
			nBookID = m_kCardData.iBookID[m_nIndex];
		}

		if (nBookID > 0)
		{
			// The name label is hidden so the book icon and its level take its place.
			m_kLabName.gameObject.SetActive(false);
			CSVTrainingBookInfo.Item kBookItem = CSVTrainingBookInfo.Instance().GetItem(nBookID);
			if (kBookItem == null)
			{
				// Returns with the icon left as it was; only the level label shows "error".
				m_kLabLevel.text = "error";
				return;
			}
			RenderUtility.LoadUITexture(m_kTexBookIcon,kBookItem.strIcon);
			m_kTexBookIcon.gameObject.SetActive(true);

			m_kLabLevel.text = "Lv." + kBookItem.nLevel;
			m_kLabLevel.gameObject.SetActive(true);
		}
		else
		{
			m_kTexBookIcon.gameObject.SetActive(false);
			m_kLabLevel.gameObject.SetActive(false);
		}
	}
	
	void OnClick()
	{
        // Here the level starts at 0 rather than -1, so with a limit of 0 a missing card still
        // passes.
        int level = 0;
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard( m_nGuid );
		if( card != null )
            level = card.GetLevel();
            
        if( level < m_nLimitLevel )
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_TrainingText15,m_nLimitLevel));
			return;
		}
		
		GameObject obj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BookSelect,false);
		if (obj == null)
		{
			return;
		}
		
		UIBookSelect kSelect = obj.GetComponent<UIBookSelect>();
		kSelect.m_eventOnBookSelect += OnBookSelectUIOK;
		// The book-select screen is filtered by this slot's grid-type id.
		kSelect.SetParams(m_kItem.id,EBookSelectSortType.EBSS_Color,true);
	}

	void OnBookSelectUIOK(List<int> list)
	{
		// An empty selection is ignored and no request is sent.
		if (list.Count < 1)
		{
			return;
		}
		
		int nBookID = list[0];
		
		// A positive ID sends a use request with that book's CSV row. Zero or a negative ID sends
		// an unuse request for this slot.
		if (nBookID > 0)
		{
			CSVTrainingBookInfo.Item kItem = CSVTrainingBookInfo.Instance().GetItem(list[0]);
			Singleton<SysTrainingWarrior>.Instance().OnReqUseTrainingBook(m_nGuid,m_nIndex,kItem);
		}
		else
		{
			Singleton<SysTrainingWarrior>.Instance().OnReqUnUseTrainingBook(m_nGuid,m_nIndex);
		}
	}

	private string GetConfigIndex(int nIndex)
	{
		string strConfigIndex = "";
		// Indexes 0–4 map to LimitLevel1 through LimitLevel5; any other index gets no named key.
		switch (nIndex)
		{
		case 0:
			strConfigIndex = "LimitLevel1";
			break;
		case 1:
			strConfigIndex = "LimitLevel2";
			break;
		case 2:
			strConfigIndex = "LimitLevel3";
			break;
		case 3:
			strConfigIndex = "LimitLevel4";
			break;
		case 4:
			strConfigIndex = "LimitLevel5";
			break;
		}
		return strConfigIndex;
	}
}
