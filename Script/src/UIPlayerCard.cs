/*
 * Stores a card guid together with an optional bonus-removal list and display type. It passes them
 * to the UICard component on the same object and then activates the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlayerCard : MonoBehaviour {
    private int m_nGuid;
    List<ECardBonusType> m_kBonusRemoveList = new List<ECardBonusType>();
    EBigCardDisplayType m_eDisplayType = EBigCardDisplayType.DT_Big;

    public void SetCardGuid(int nGuid, List<ECardBonusType> kRemoveList = null, EBigCardDisplayType eType = EBigCardDisplayType.DT_Big)
    {
        m_nGuid = nGuid;
        // Kept by reference and may be null, which is the default. It replaces the empty list
        // created at construction.
        m_kBonusRemoveList = kRemoveList;
        m_eDisplayType = eType;
        gameObject.GetComponent<UICard>().SetData(m_nGuid, null, null, m_kBonusRemoveList, m_eDisplayType);
        gameObject.SetActive(true);
    }

    public int GetGuid()
    {
        return m_nGuid;
    }
}
