/*
 * Fills a UIPortrait from a card table id, a Card, a quality-only default, an empty slot or a fake
 * image path. It also passes light level, outline effect, gray and dead flags straight through.
 * Only SetId, SetCard and SetFakeCard activate this object.
 */
using UnityEngine;

public class UIPortraitById : MonoBehaviour 
{
	public UIPortrait m_kUIPortrait;

	public void SetId(int nId)
	{
		// A temporary Card is built from the table id with the arguments 1 and 0, so its light
		// level and rebel-fate state come from that construction.
		Card kCard = new Card( nId, 1, 0 );
		if (null != kCard)
		{
			// The outline quality comes from the warrior table for the card's csv id rather than
			// from kCard.Quality(), while the sub-quality comes from the card.
			m_kUIPortrait.SetOutline(CSVUtility.GetWarriorQuality(kCard.GetCsvId()), kCard.SubQuality());
			m_kUIPortrait.SetTexture(kCard.GetCsvId());
			m_kUIPortrait.SetRebelFateIcon(kCard);
			
			m_kUIPortrait.SetLightLevel( SYSCardSystem.LightLevel(kCard) );
		}
        gameObject.SetActive(true);
	}

	public void SetCard(Card kCard)
	{
		if (null != kCard)
		{
			m_kUIPortrait.SetOutline(CSVUtility.GetWarriorQuality(kCard.GetCsvId()), kCard.SubQuality());
			m_kUIPortrait.SetTexture(kCard.GetCsvId());
			m_kUIPortrait.SetRebelFateIcon(kCard);

			m_kUIPortrait.SetLightLevel( SYSCardSystem.LightLevel(kCard) );
		}
		// The object is activated even when kCard is null, leaving whatever portrait was shown
		// before.
		gameObject.SetActive(true);
	}

	public void SetDefaultCard(int nQuality)
	{
		m_kUIPortrait.SetOutline(nQuality);
		m_kUIPortrait.SetDefaultTexture();

		m_kUIPortrait.SetLightLevel( 0 );
	}

	public void SetEmptyCard()
	{
		m_kUIPortrait.SetOutline(-1);
		// An empty path makes SetFakeCard hide the portrait image. Unlike SetFakeCard here, this
		// does not activate the object.
		m_kUIPortrait.SetFakeCard(string.Empty);

		m_kUIPortrait.SetLightLevel( 0 );
	}

	public void SetLightLevel(int nLightLevel)
	{
		m_kUIPortrait.SetLightLevel(nLightLevel);
	}

	public void SetOutlineEffect(bool bActive)
	{
		m_kUIPortrait.SetOutlineEffect(bActive);
	}

	void OnDestroy()
	{
		m_kUIPortrait = null;
	}

	public void SetFakeCard(int nQuilty, string strPath)
	{
		m_kUIPortrait.SetOutline(nQuilty);
		m_kUIPortrait.SetFakeCard(strPath);

		m_kUIPortrait.SetLightLevel( 0 );
        gameObject.SetActive(true);
	}

	// 置灰
	public void SetGray(bool bFlag)
	{
		m_kUIPortrait.SetGray(bFlag);
	}

	public void SetDead(bool bFlag)
	{
		m_kUIPortrait.SetKilled(bFlag);
	}
}
