/*
 * Binds a UIPortrait either to an owned card found by guid or to a card table entry by id, and
 * forwards effect and gray settings to it. The guid is remembered only after a lookup succeeds.
 */
using UnityEngine;

public class UIPortraitByGuid : MonoBehaviour 
{
	public UIPortrait m_kUIPortrait;
	
	int m_iGuid = SYSCardSystem.INVALID_GUID;

	public int GetGuid()
	{
		return m_iGuid;
	}

	public void SetGuid(int nGuid)
	{
		Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard( nGuid );
		// The portrait is hidden first and shown again only when the card is found. A missing card
		// leaves it hidden and resets the guid to INVALID_GUID.
		m_kUIPortrait.gameObject.SetActive(false);

		if (null != kCard)
		{
			m_iGuid = nGuid;
			m_kUIPortrait.SetOutline(kCard.Quality(), kCard.SubQuality());
			m_kUIPortrait.SetTexture(kCard.GetCsvId());
			m_kUIPortrait.SetRebelFateIcon(kCard);
			
			m_kUIPortrait.SetLightLevel( SYSCardSystem.LightLevel(kCard) );
			m_kUIPortrait.gameObject.SetActive(true);
		}
		else
		{
			m_iGuid = SYSCardSystem.INVALID_GUID;
		}
	}

	public void SetOutlineEffect(bool bActive)
	{
		m_kUIPortrait.SetOutlineEffect(bActive);
	}

	public void SetFxManager(bool bFlag)
	{
		m_kUIPortrait.SetFxManager(bFlag);
	}

	void OnDestroy()
	{
		m_kUIPortrait = null;
	}

	public void SetCard( int nCSVID )
	{
		// An unknown id returns with the portrait unchanged. This path never updates m_iGuid.
		var card = CSVCard.Instance().GetItem(nCSVID);
		if ( card == null )
			return;
		m_kUIPortrait.SetOutline( card.nQuality, card.nSubQuality );
		m_kUIPortrait.SetTexture( nCSVID );
		// The portrait object is forced through a disable and enable cycle even if it was already
		// active.
		m_kUIPortrait.gameObject.SetActive(false);
		m_kUIPortrait.gameObject.SetActive(true);
	}

	// 置灰
	public void SetGray(bool bFlag)
	{
		m_kUIPortrait.SetGray(bFlag);
	}
}
