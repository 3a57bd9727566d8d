/*
 * Holds at most one big player card for a stored card guid. Load builds the card under this object
 * only when none exists and the guid is valid, and makes it draggable inside its panel. Release
 * destroys it so the next Load builds it again. SetGuid alone does not rebuild a card that is
 * already loaded.
 */
using UnityEngine;

public class UIBigCardOuter : MonoBehaviour
{
    int m_nGuid = SYSCardSystem.INVALID_GUID;
    GameObject m_kCard = null;

    public void SetGuid(int nGuid)
    {
        m_nGuid = nGuid;
    }
    public int GetGuid()
    {
        return m_nGuid;
    }
    public void Load()
    {
        if (m_kCard != null)
        {
            return;
        }
        if (m_nGuid == SYSCardSystem.INVALID_GUID)
        {
            return;
        }

        UIPlayerCard ui_player_card = UICardFactory.GetUIPlayerCard();
        ui_player_card.SetCardGuid(m_nGuid, null, EBigCardDisplayType.DT_Big);

        m_kCard = ui_player_card.gameObject;
        UIManager.AddChild(gameObject, m_kCard);
        m_kCard.AddComponent<UIDragPanelContents>();
        m_kCard.SetActive(true);
    }

    public void Release()
    {
        if (m_kCard == null)
        {
            return;
        }

        // Clearing the reference after Destroy lets Load run again.
        Object.Destroy(m_kCard);
        m_kCard = null;
    }

    public GameObject GetCardGo()
    {
        return m_kCard;
    }
};
