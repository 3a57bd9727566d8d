/*
 * Shows the level-up panel for one card, where up to five selected cards are fed to raise its
 * level, and previews the resulting level, experience and stat gains. SetData stores the card
 * guid, clears the selection and calls RefreshUI. Slot buttons open a filtered card picker whose
 * OK and cancel callbacks both rebuild the selection without duplicates and refresh. Pressing
 * confirm with an empty selection auto-selects cards; with a selection it asks for confirmation
 * and then sends the upgrade request. Two messages subscribed in Start drive the rest:
 * MN_JueXing_Upgrade drops the selection and refreshes, and MN_JueXing_EatCard queues pairs of
 * values shown as timed small messages.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UICardJueXingUpgrade : MonoBehaviour
{
    /// <summary>
    /// Caps the number of portrait slots, matching the limit of 5 passed to the card picker.
    /// </summary>
    private const int MAX_CARD_TYPE = 5;

    public UILabel                      m_kLabLevel;
    public UILabel                      m_kLabLimit;
    public UILabel                      m_kLabWu;
    public UILabel                      m_kLabZhi; 
    public UILabel                      m_kLabBing;
    public UILabel                      m_kLabNextWu;
    public UILabel                      m_kLabNextZhi;
    public UILabel                      m_kLabNextBing;
    public UILabel                      m_kLabCurLv;
    public UILabel                      m_kLabNextLv;
    public UILabel                      m_kLabCurExp;
    public UILabel                      m_kLabNextExp;
    public UISprite                     m_kSprExp;
    public UISprite                     m_kSprNextExp;

    public GameObject					m_kBtnConfirm;
	public GameObject                   m_kObjMaxLv;
    public GameObject                   m_kObjUpgrade;
	public UILabel						m_kLabMaxLv;
	public UILabel						m_kLabConfirm;
	public UIWidgetAlphaCtrl            m_kAlphaCtrl;
    public List<GameObject>             m_kListBtn = new List<GameObject>();
    public List<GameObject>             m_kListAddTex = new List<GameObject>();
    public List<UILabel>                m_kHeadNameList = new List<UILabel>();
    public GameObject                   m_kObjNextLevel;


    /// <summary>
    /// One portrait per slot button, up to MAX_CARD_TYPE, created on the first RefreshUI and reused
    /// afterwards.
    /// </summary>
    private List<UIPortraitByGuid>      m_kHeadList = new List<UIPortraitByGuid>();
    private int m_nGuid = SYSCardSystem.INVALID_GUID;
    /// <summary>
    /// Guids of the selected cards. The list is replaced by SetData and by the upgrade message, and
    /// cleared and refilled by the picker callbacks.
    /// </summary>
    private List<int>                   m_kSelectCardList = new List<int>();
    private Card                        m_kCard;
    private int                         m_nJueXingLevel;
    private CSVCardJuexingTalent.Item   m_kItem;
    /// <summary>
    /// A flat list of [value, flag] pairs received with MN_JueXing_EatCard and read by
    /// ShowSmallMsg.
    /// </summary>
    private List<int>                   m_kMsgList = new List<int>();

    private void Start()
    {
        for(int i=0; i<m_kListBtn.Count; i++)
        {
            UIEventListener.Get(m_kListBtn[i]).onClick = OnSelectCard;
        }

        UIEventListener.Get(m_kBtnConfirm).onClick = OnUpgrade;

        // Both listeners added here are removed in OnDestroy.
        MessageHelper.AddListener(MessageName.MN_JueXing_Upgrade, OnRecRefreshUI);
        MessageHelper.AddListener<List<int>>(MessageName.MN_JueXing_EatCard, ShowEatCard);
    }
    private void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_JueXing_Upgrade, OnRecRefreshUI);
        MessageHelper.RemoveListener<List<int>>(MessageName.MN_JueXing_EatCard, ShowEatCard);
    }
    public void SetData(int nCardID)
    {
		m_nGuid = nCardID;
        // A fresh list is used so that a selection made for a previous card is not carried over.
        m_kSelectCardList = new List<int>();
        m_kAlphaCtrl.enabled = true;
        Invoke("DisableAlphaCtrl", 1.0f);
        this.gameObject.SetActive(true);
        RefreshUI();
    }
    void OnRecRefreshUI()
    {
        m_kSelectCardList = new List<int>();
        RefreshUI();
    }
    void ShowEatCard(List<int> klist)
    {
        m_kMsgList = klist;
        // The coroutine is started by name, and each message it shows waits 0.3 seconds first.
        StartCoroutine("ShowSmallMsg");
    }
    IEnumerator ShowSmallMsg()
    {
        // Pairs are read two at a time, and a trailing odd element is ignored. For [30, 0, 50, 1],
        // the first message uses UT_GeneralSoul15 with 30 after 0.3 s, and the second uses
        // UT_GeneralSoul16 with 50 after another 0.3 s. The flag is also passed to SetData.
        for (int i = 0; i < m_kMsgList.Count; )
        {
            if (i >= m_kMsgList.Count || i+1 >= m_kMsgList.Count)
            {
                break;
            }
            string strContent = string.Empty;
            if( m_kMsgList[i+1] == 0)
            {
                strContent = string.Format(ConstString.UT_GeneralSoul15, m_kMsgList[i]);
            }
            else
            {
                strContent = string.Format(ConstString.UT_GeneralSoul16, m_kMsgList[i]);
            }
            // Every message appears at the same fixed position.
            Vector2 vec = new Vector2(205f, -50f);

            yield return new WaitForSeconds(0.3f);
            UISmallMessage msg = SYSInfoSystem.Instance().GetSmallMsg();
            msg.SetData(strContent, vec, m_kMsgList[i+1]);

            i = i + 2;
        }

    }
	void DisableAlphaCtrl()
	{
		m_kAlphaCtrl.enabled = false;
	}
	void Update()
	{
	}
    void RefreshUI()
    {
        // The card, its level and the item from GetCardTalentItem with 0 are fetched again on each
        // refresh. That item supplies the current stat labels and the base for the next-level
        // differences.
        m_kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);
        m_nJueXingLevel = m_kCard.GetJueXingLevel();
        m_kItem = Singleton<SYSJueXing>.Instance().GetCardTalentItem(m_kCard, 0);
        if (null == m_kCard || null == m_kItem)
        {
            return;
        }

        m_kLabLevel.text = ConstString.UT_GeneralSoul21;
       
        // Places the limit label 5 units right of the level label's scaled right edge. With x
        // -100, width 80 and scale 1, the limit label lands at -15.
        float fLen = m_kLabLevel.transform.localPosition.x + m_kLabLevel.relativeSize.x * m_kLabLevel.transform.localScale.x + 5;
        m_kLabLimit.text = string.Format(ConstString.UT_GeneralSoul04, Singleton<SYSJueXing>.Instance().GetJueXingMaxLv(m_kCard));
        m_kLabLimit.transform.localPosition = new Vector3(fLen, m_kLabLimit.transform.localPosition.y, -5f);

        m_kLabWu.text = m_kItem.addWu.ToString();
        m_kLabZhi.text = m_kItem.addZhi.ToString();
        m_kLabBing.text = m_kItem.addBing.ToString();

		m_kLabCurLv.text = "Lv " + m_nJueXingLevel.ToString();
        if(m_kSelectCardList.Count == 0)
        {
			m_kLabConfirm.text = ConstString.UT_GeneralSoul17;
        }
        else
        {
			m_kLabConfirm.text = ConstString.OK;
        }

        int nMaxLevel = Singleton<SYSJueXing>.Instance().GetJueXingMaxLv(m_kCard);
        // Below the per-card cap the upgrade section is shown. At the cap the max section is shown
        // instead, and its text names the needLight of level-table row cap+1 while the card is
        // under the global limit, or UT_GeneralSoul11 once it has reached it.
        if (m_nJueXingLevel < nMaxLevel)
        {
            m_kObjMaxLv.SetActive(false);
            m_kObjUpgrade.SetActive(true);
        }
        else
        {
            m_kObjMaxLv.SetActive(true);
            m_kObjUpgrade.SetActive(false);

            //设置突破文字  
            int nCurMaxLv = Singleton<SYSJueXing>.Instance().GetMaxJueXingLimit();
            if (m_nJueXingLevel < nCurMaxLv)
            {
                int nNextMaxLevel = nMaxLevel + 1;
                var nextMaxItem = CSVCardJuexingLevel.Instance().GetItem(nNextMaxLevel);
                if(nextMaxItem == null)
                {
                    // A missing row for the next cap returns here, which skips the portrait and
                    // experience sections below.
                    return;
                }
				m_kLabMaxLv.text = string.Format(ConstString.UT_GeneralSoul10, nextMaxItem.needLight);
            }
            else
            {
				m_kLabMaxLv.text = ConstString.UT_GeneralSoul11;
            }
        }
        // Portraits are created only when the list is empty, so the slots are built once for the
        // lifetime of the panel.
        if (m_kHeadList.Count < 1)
        {
            for (int i = 0; i < MAX_CARD_TYPE; i++)
            {
                if (i < m_kListBtn.Count)
                {
                    UIPortraitByGuid kHead = UICardFactory.GetUIPortraitByGuid();
                    kHead.gameObject.transform.parent = m_kListBtn[i].gameObject.transform;
                    kHead.transform.localScale = new UnityEngine.Vector3(0.7f, 0.7f, 1f);
                    kHead.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                    m_kHeadList.Add(kHead);
                }
            }
        }

        // At the cap, or when the cap is 0, the bar is full, the next-level labels are cleared and
        // the experience labels show "--". The slots are not redrawn in this branch.
        if (m_nJueXingLevel >= nMaxLevel || nMaxLevel == 0)
        {
            m_kSprExp.fillAmount = 1;
            m_kLabNextWu.text = string.Empty;
            m_kLabNextZhi.text = string.Empty;
            m_kLabNextBing.text = string.Empty;
            m_kLabNextLv.text = string.Empty;
        	m_kLabCurExp.text = "--";
            m_kLabNextExp.text = "--";
            m_kObjNextLevel.SetActive(false);
        }
        else
        {
            for (int i = 0; i < m_kHeadList.Count; i++)
            {
                // A slot shows its portrait and the selected card's level when it holds a valid
                // guid. Otherwise it shows the add texture, hides the portrait and clears the
                // name.
                if (i < m_kSelectCardList.Count && m_kSelectCardList[i] != SYSCardSystem.INVALID_GUID)
                {
                    m_kListAddTex[i].SetActive(false);
                    Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_kSelectCardList[i]);
                    m_kHeadList[i].SetGuid(m_kSelectCardList[i]);
                    m_kHeadNameList[i].text = "Lv."+kCard.GetLevel();
                }
                else
                {
                    m_kListAddTex[i].SetActive(true);
                    m_kHeadList[i].gameObject.SetActive(false);
                    m_kHeadNameList[i].text = string.Empty;
                }
            }
       
            var csvJueXingLevelCurData = CSVCardJuexingLevel.Instance().GetItem(m_nJueXingLevel);
            if(csvJueXingLevelCurData == null)
            {
                return;
            }
            // The experience of the selected cards is added to the card's current experience to
            // predict the level it would reach.
            int nAddExp = Singleton<SYSJueXing>.Instance().GetExpOfCard(m_kSelectCardList);
            int nNextLevel = Singleton<SYSJueXing>.Instance().GetJueXingLevelByExp(m_kCard.GetJueXingExp() + nAddExp);

            string strAddExp = string.Empty;
            if(nAddExp > 0)
            {
                // A green "(+ n)" suffix is shown only when the selection adds experience, and the
                // next-experience bar's fade tween restarts each time.
                strAddExp = "[73ff72] (+ " + nAddExp + ")";

                m_kSprNextExp.GetComponent<TweenAlpha>().Reset();
                m_kSprNextExp.GetComponent<TweenAlpha>().Play(true);
            }

            // nNeedExp is treated as the cumulative total for a level. With level 3 at 100, level
            // 4 at 250, experience 160 and +40, the current label shows 100, the next label shows
            // "150 (+ 40)", the bar shows 60/150 = 0.4 and the preview bar shows 100/150 ≈ 0.67.
            if(nNextLevel == m_nJueXingLevel)
            {
                m_kObjNextLevel.SetActive(false);
                m_kLabCurExp.text = (m_kCard.GetJueXingExp() + nAddExp - csvJueXingLevelCurData.nNeedExp).ToString();

                var csvJueXingLevelNextData = CSVCardJuexingLevel.Instance().GetItem(m_nJueXingLevel + 1);
                if(csvJueXingLevelNextData == null)
                {
                    return;
                }
                m_kLabNextExp.text = (CSVCardJuexingLevel.Instance().GetItem(m_nJueXingLevel + 1).nNeedExp - csvJueXingLevelCurData.nNeedExp).ToString() + strAddExp;
                int nCurLevelExp = m_kCard.GetJueXingExp() - csvJueXingLevelCurData.nNeedExp;
                int nNextLevelExp = csvJueXingLevelNextData.nNeedExp - csvJueXingLevelCurData.nNeedExp;
                m_kSprExp.fillAmount = nCurLevelExp / (float)nNextLevelExp;
                m_kSprNextExp.fillAmount = (nCurLevelExp + nAddExp) / (float)nNextLevelExp;
            }
            else
            {
                m_kObjNextLevel.SetActive(true);

                var csvJueXingLevelNextData = CSVCardJuexingLevel.Instance().GetItem(nNextLevel);
                if(csvJueXingLevelNextData == null)
                {
                    return;
                }

                // When the preview reaches the cap, both labels show the span of the last level
                // and the suffix shows what is still missing to reach it. With 900 and 1200 as the
                // last two thresholds and experience 1000, the labels show 300 and "(+ 200)", with
                // an empty bar and a full preview bar.
                if(nNextLevel == nMaxLevel)
                {
                    var csvJueXingLevelNextFirstData = CSVCardJuexingLevel.Instance().GetItem(nNextLevel - 1);
                    if(csvJueXingLevelNextFirstData == null)
                    {
                        return;
                    }
                    int nNextLevelNeedExp = (csvJueXingLevelNextData.nNeedExp - csvJueXingLevelNextFirstData.nNeedExp);
                    m_kLabCurExp.text = nNextLevelNeedExp.ToString();
                    m_kLabNextExp.text = nNextLevelNeedExp + "[73ff72] (+ " + (csvJueXingLevelNextData.nNeedExp - m_kCard.GetJueXingExp()) + ")";
                    m_kSprExp.fillAmount = 0;
                    m_kSprNextExp.fillAmount = 1;
                }
                else
                {
                    // Otherwise the labels show the experience into the predicted level and that
                    // level's span. With thresholds 400 and 600 and a total of 450, the label
                    // shows 50, the span is 200 and the preview bar fills to 0.25.
                    int nNextLevelExp = m_kCard.GetJueXingExp() + nAddExp - csvJueXingLevelNextData.nNeedExp;
                    m_kLabCurExp.text = nNextLevelExp.ToString();
                    var csvJueXingLevelNextNextData = CSVCardJuexingLevel.Instance().GetItem(nNextLevel + 1);
                    if(csvJueXingLevelNextNextData == null)
                    {
                        return;
                    }
                    int nNextLevelNeedExp = csvJueXingLevelNextNextData.nNeedExp - csvJueXingLevelNextData.nNeedExp;
                    m_kLabNextExp.text = nNextLevelNeedExp.ToString() + strAddExp;
                    m_kSprExp.fillAmount = 0;
                    m_kSprNextExp.fillAmount = nNextLevelExp / (float)nNextLevelNeedExp;
                }

                // Stat gains are the predicted level's talent values minus the current ones, each
                // prefixed with "+".
                CSVCardJuexingTalent.Item itemNextLevel = Singleton<SYSJueXing>.Instance().GetCardTalentItem(m_kCard, nNextLevel);
                m_kLabNextWu.text = "+" + (itemNextLevel.addWu - m_kItem.addWu).ToString();
                m_kLabNextZhi.text = "+" +(itemNextLevel.addZhi - m_kItem.addZhi).ToString();
                m_kLabNextBing.text = "+" +(itemNextLevel.addBing - m_kItem.addBing).ToString();
                m_kLabNextLv.text = "Lv " + nNextLevel.ToString();
            }
        }
    }
    //选人
    private void OnSelectCard(GameObject kGo)
    {
        // A null result means the picker was not shown, so no callbacks are attached.
        GameObject kCardUI = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
        if (kCardUI == null)
        {
            return;
        }
        UICardSelect kSelect = kCardUI.GetComponent<UICardSelect>();
        kSelect.m_eventOnCardSelect += OnCardSelectUIOK;
        kSelect.m_eventOnCardSelectCancel += OnCardSelectUICancel;
        CardFilterController kController = new CardFilterController();
        // The picker list is filtered by this card's guid, qualities 1 to 4, the free using state
        // and common 0, with locked cards removed. It is sorted by level and then by Zhanli,
        // smallest first.
        CardUsingFilter     kUsingFilter = new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP, false);
        CardGuidFilter      kGuidFilter = new CardGuidFilter();
        CardCommonFilter kCommonFilter = new CardCommonFilter(CardCommonFilter.COMMON_FILTER_TYPE.CFT_KEEP);
        CardQualityFilter kQualityFilter = new CardQualityFilter(CardQualityFilter.FILTER_TYPE.FT_KEEP);
        kCommonFilter.AddCommon(0);
        kGuidFilter.AddGuid(m_nGuid);
        for (int i = 1; i < 5; i++)
        {
            kQualityFilter.AddQuality(i);
        }
        kUsingFilter.AddUsingState(ECardUsingState.CUS_Free);
        kController.AddFilter(kGuidFilter);
        kController.AddFilter(kQualityFilter);
        kController.AddFilter(kUsingFilter);
        kController.AddFilter(kCommonFilter);
        kController.AddFilter(new CardLockedFilter(CardLockedFilter.LOCK_FILTER_TYPE.CFT_REMOVE));

        CardSorter kSorter = new CardSorter();
        CardLevelComparer kLevelComparer = new CardLevelComparer(CardLevelComparer.LEVEL_SORT_TYPE.LST_SML_IN_FRONT);
        CardAbilityComparer kZhanLiComparer = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_SML_IN_FRONT);
        kSorter.AddComparer(kLevelComparer);
        kSorter.AddComparer(kZhanLiComparer);
        CardListGenerator kGenerator = new CardListGenerator();
        kGenerator.SetFitlerController(kController);
        kGenerator.SetSorter(kSorter);

        // The picker allows multi-select of up to 5 cards, and the current selection is passed in
        // so it starts pre-selected.
        kSelect.SetParams(kGenerator, ESelectMode.SM_Multi, ESelectSortType.SST_None, 5, ConstString.AdvancedOfferingEnough, m_kSelectCardList, false, false);

    }
   
    //自动选人
    void AutoSelectCard()
    {
        m_kSelectCardList = Singleton<SYSJueXing>.Instance().GetAutoSelectCard(m_nGuid);
        RefreshUI();
    }
    /// <summary>
    /// Returns csv ids rather than guids for the selected cards of the given quality, skipping
    /// guids that no longer resolve to a card.
    /// </summary>
    List<int> GetSelectedCardByQuailty(int nQuailty)
    {
        List<int> kList = new List<int>();
        for (int i = 0; i < m_kSelectCardList.Count; i++)
        {
            Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_kSelectCardList[i]);
            if (kCard == null)
            {
                continue;
            }
            if (kCard.Quality() == nQuailty)
            {
                kList.Add(kCard.GetCsvId());

            }
        }
        return kList;
    }
    /// <summary>
    /// Both the OK and cancel callbacks replace the selection with the returned list, dropping
    /// duplicate guids, and refresh the panel.
    /// </summary>
    void OnCardSelectUIOK(List<int> kList)
    {
        m_kSelectCardList.Clear();
        for (int i = 0; i < kList.Count; i++)
        {
            if (!m_kSelectCardList.Contains(kList[i]))
            {
                m_kSelectCardList.Add(kList[i]);
            }
        }
        RefreshUI();

    }

    void OnCardSelectUICancel(List<int> kList)
    {

        m_kSelectCardList.Clear();
        for (int i = 0; i < kList.Count; i++)
        {
            if (!m_kSelectCardList.Contains(kList[i]))
            {
                m_kSelectCardList.Add(kList[i]);
            }
        }
        RefreshUI();
    }

    void OnUpgrade(GameObject kGo)
    {
        // With nothing selected, the button label reads UT_GeneralSoul17 and a press only
        // auto-selects cards and refreshes. A second press then asks for confirmation.
        if (m_kSelectCardList == null || m_kSelectCardList.Count < 1)
        {
            AutoSelectCard();
        }
        else
        {
            GameObject kBox = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UT_GeneralSoul12);
            kBox.gameObject.transform.localPosition += new Vector3(0f, 0f, -1f);
            kBox.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDoUpgrade;
            kBox.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
    }
 
    void OnDoUpgrade()
    {
        // Sends the current selection. The panel is refreshed and the selection dropped only when
        // MN_JueXing_Upgrade arrives.
        Singleton<SYSJueXing>.Instance().OnReqUpgradeCard(m_nGuid, m_kSelectCardList);
	}
	void OnCloseAskUI()
	{
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}
}
