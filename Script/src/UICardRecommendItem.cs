/*
 * Shows a card portrait and its name for a card id, and hides the item for an invalid id.
 */
using UnityEngine;

public class UICardRecommendItem : MonoBehaviour
{
	private UIPortraitById m_kItem;
	public UILabel m_kCardName;
	
	private int m_kCardID;
	private bool m_bCanShowTip = true;
	
	public void SetCardID(int nId,bool bFlag = true)
	{
		m_kCardID = nId;
		m_bCanShowTip = bFlag;
		// The portrait is created once and reused on later calls.
		if (m_kItem == null)
		{
			m_kItem = UICardFactory.GetUIPortraitById();
		}

		// For a valid id, a Card is built for display, and the portrait is parented here and
		// scaled to 0.8.
		if (nId != SYSCardSystem.INVALID_GUID)
		{
			Card kCard = new Card(nId, 1, 0);
			m_kItem.SetCard(kCard);
			m_kItem.transform.parent = gameObject.transform;
            m_kItem.transform.localPosition = new Vector3(0f,0f,-5f);
			m_kItem.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			
			m_kItem.gameObject.SetActive(true);
			
			m_kCardName.text = kCard.Name();
			
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// 点击Item 弹出Card Tip
    /// </summary>
	void OnClick()
    {
		// The tip opens only when the flag passed to SetCardID was false.
		if(!m_bCanShowTip)
		{
			SYSCardSystem.Instance().ShowCardTip(m_kCardID,false,true,false);
		}
    }
}
