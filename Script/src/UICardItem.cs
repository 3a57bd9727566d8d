/*
 * Shows one card's artwork, and optionally a border chosen by the card's quality, on two textures.
 */
using UnityEngine;

public class UICardItem : MonoBehaviour 
{
	public UITexture m_kTexHead;
	public UITexture m_kTexBroder;
	
	private Card m_kCard;
	bool m_bShowBroder = true;
	
	/// <summary>
	/// Both fields are set before RefreshUI reads them; a null card throws there.
	/// </summary>
	public void SetCard(Card kCard, bool bShowBroder)
	{
		m_kCard = kCard;
		m_bShowBroder = bShowBroder;
		
		RefreshUI();
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Finds the card's image file in the CSVCard table by the card's csv id and loads it, then
	/// sets a fixed 172 by 287 scale and moves it 42 units down.
	/// </summary>
	void RefreshUI()
	{
		string strFile = string.Empty;
		CSVCard.Item kCardItem = CSVCard.Instance().GetItem(m_kCard.GetCsvId());
		strFile = kCardItem.strCard;
		
		RenderUtility.LoadUITexture(m_kTexHead , strFile, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		m_kTexHead.transform.localScale = new Vector3(172f,287f,1f);
		m_kTexHead.transform.localPosition = new Vector3(0, -42, 0);
		// When the border is off, its object is deactivated rather than loaded.
		if(m_bShowBroder)
		{
			m_kTexBroder.gameObject.SetActive(true);
			RenderUtility.LoadUITexture(m_kTexBroder , 
				Singleton<SYSCardSystem>.Instance().GetCardBodyBroderByQuality(m_kCard.Quality()),
				RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}
		else
			m_kTexBroder.gameObject.SetActive(false);
	}
}
