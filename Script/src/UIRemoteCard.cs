/*
 * Forwards card data, the info-hide flag and the effect flag to the UICard on the same GameObject,
 * looked up on every call; the card is passed with SYSCardSystem.INVALID_GUID instead of a real
 * GUID.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRemoteCard : MonoBehaviour
{

    public void SetReomoteCard(Card kCard, MagicWeapon bFakeWeapon = null, List<ECardBonusType> kRemoveList = null, EBigCardDisplayType eType = EBigCardDisplayType.DT_Big)
    {
        this.gameObject.GetComponent<UICard>().SetData(SYSCardSystem.INVALID_GUID, kCard, bFakeWeapon, kRemoveList, eType);
    }

    public void SetInfoHideFlag(bool flag)
    {
        this.gameObject.GetComponent<UICard>().SetInfoHide(flag);
    }

    public void SetFxActiveFlag(bool flag)
    {
        this.gameObject.GetComponent<UICard>().SetFxActive(flag);
    }
}
