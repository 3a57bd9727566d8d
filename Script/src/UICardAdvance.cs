/*
 * Reads a card by guid to show its next advance level name and soul cost. On the button it checks
 * the soul again, opens the card selection screen with filters, and advances the card only when
 * exactly SACRIFICE_COUNT cards come back. SetCardData stores the guid that the button and the
 * callback use later, so it must run first. If no card has that guid, the labels are left as they
 * were.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Card advance panel: shows the next advance level and its soul cost. The button lets the player
/// pick the three free, unlocked cards of the same kind that are given up for it.
/// </summary>
public class UICardAdvance : MonoBehaviour
{
    private const int SACRIFICE_COUNT = 3;

    public UILabel m_kLabAdvLevel;
    public UILabel m_kLabNeedSoul;
    public GameObject m_kBtnAdvance;

    private int m_nGuid = SYSCardSystem.INVALID_GUID;

    void Start()
    {
        UIEventListener.Get(m_kBtnAdvance).onClick += OnBtnAdvance;
    }

    public void SetCardData(int nGuid)
    {
        m_nGuid = nGuid;
        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
        if (kCard == null)
        {
            return;
        }
        // The label names the level after the current one; a card at advance level 2 shows the
        // name for 3.
        m_kLabAdvLevel.text = Singleton<SYSCardSystem>.Instance().GetCardAdvLevelName(kCard.GetAdvancedLevel() + 1);
        int nSoul = Singleton<SYSCardSystem>.Instance().AdvancedNeedSoul(nGuid);
        m_kLabNeedSoul.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(nSoul, ERewardType.RT_CardSoul);
    }

    void OnBtnAdvance(GameObject go)
    {
        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);
        string strError = SYSInfoSystem.Instance().CheckResource(Singleton<SYSCardSystem>.Instance().AdvancedNeedSoul(m_nGuid), ERewardType.RT_CardSoul);
        // Either a missing card or too little soul stops here, before the selection screen opens.
        if (kCard == null || !string.IsNullOrEmpty(strError))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
            return;
        }
        GameObject kUI = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
        if (kUI == null)
        {
            return;
        }
        UICardSelect kSelect = kUI.GetComponent<UICardSelect>();
        // OnSacrificeSelected receives the chosen guids when the selection screen reports them.
        kSelect.m_eventOnCardSelect += OnSacrificeSelected;

        // The filters keep cards with this card's csv id and keep free cards, remove locked ones,
        // and give the card's own guid to a guid filter.
        CardFilterController kController = new CardFilterController();
        CardCSVIDFilter kIdFilter = new CardCSVIDFilter(CardCSVIDFilter.CSV_ID_FILTER_TYPE.TIFT_KEEP);
        kIdFilter.AddCSVID(kCard.GetCsvId());
        CardGuidFilter kGuidFilter = new CardGuidFilter();
        kGuidFilter.AddGuid(m_nGuid);
        CardUsingFilter kUsingFilter = new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP, false);
        kUsingFilter.AddUsingState(ECardUsingState.CUS_Free);
        kController.AddFilter(kIdFilter);
        kController.AddFilter(kGuidFilter);
        kController.AddFilter(kUsingFilter);
        kController.AddFilter(new CardLockedFilter(CardLockedFilter.LOCK_FILTER_TYPE.CFT_REMOVE));
        CardListGenerator kGenerator = new CardListGenerator();
        kGenerator.SetFitlerController(kController);
        // Multi-select with SACRIFICE_COUNT as the count passed and no sorting.
        kSelect.SetParams(kGenerator, ESelectMode.SM_Multi, ESelectSortType.SST_None, SACRIFICE_COUNT, string.Empty, new List<int>(), false);
    }

    void OnSacrificeSelected(List<int> kList)
    {
        // Any other number of picks, fewer or more, is ignored and nothing is advanced. The list
        // is copied before it is handed on.
        if (kList.Count == SACRIFICE_COUNT)
        {
            Singleton<SYSCardSystem>.Instance().AdvancedCard(m_nGuid, new List<int>(kList));
        }
    }
}
