/*
 * Runs the card star-advance screen. SetParam takes a list of target card CSV ids, and InitUI
 * fills the detail view, requirement labels and material icon for the current target. The left and
 * right buttons step through that list. The player picks a parent card through a filtered
 * single-select dialog, and refreshUI then shows its current stats beside its stats after the
 * advance. OnConfirm checks the requirements, and a confirm dialog sends the request through
 * SYSCardSystem.AdvStar. Success is not reported back through a callback: Update polls a dirty
 * flag and runs a timed effect, sound and result-panel chain when the flag changes.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIBuduiShengxing : MonoBehaviour
{
    public GameObject m_kAnchor;
    public GameObject m_kAdvPanel;
    public GameObject m_kAddCard;
    public GameObject m_kAddCardBg;
    public GameObject m_kDetail;
    public UIAdvStarNotice m_kNoticPanel;
    private UICardDetail m_kDetailPanel = null;

    public UILabel m_kLabOblation;
    public UILabel m_kLabAdvCondition;
    public UILabel m_kLabLevelCondition;
    public UILabel m_kNeedSoul;
    public UILabel m_kNeedJade;

    public GameObject m_kBtnDetail;
    public GameObject m_kBtnDetailBg;
    public GameObject m_kBtnAdvStar;
    public GameObject m_kBtnAdvStarBg;
    public GameObject m_kBtnComfirm;

    public GameObject m_kSuccessPanel;
    public UILabel m_kLabSuccessText;
    public UILabel m_kLabCardName;
    public GameObject m_kFxDefault;
    public GameObject m_kFxSuccess;
    public GameObject m_kStop;
    public GameObject m_kSuccessConfirm;
	public GameObject m_kHelp;

    public UILabel m_kCurName;
    public UILabel m_kCurWu;
    public UILabel m_kCurZhi;
    public UILabel m_kCurBing;
    public UILabel m_kCurZhan;
    public UILabel m_kCurLevel;

    public UILabel m_kTargetName;
    public UILabel m_kTargetWu;
    public UILabel m_kTargetZhi;
    public UILabel m_kTargetBing;
    public UILabel m_kTargetZhan;
    public UILabel m_kTargetLevel;

    public GameObject m_kBtnLeft;
    public GameObject m_kBtnRight;

    public GameObject m_kTexJueXing;
    public GameObject m_kTexDuoTian;
    public GameObject m_kTexDisanxi;

    private UIPortraitByGuid m_kCardPortrait;
    private UITitle m_kTitle;

    /// <summary>
    /// Table row of the card being advanced to. It is set in InitUI and later read by OnConfirm and
    /// ShowResultNotice, so both need InitUI to have found the row.
    /// </summary>
    private CSVCard.Item m_kBigCardItem;
    private CSVCard.Item kParentCard;
    /// <summary>
    /// Live card of the chosen parent, looked up again from m_nParentGuid in each refreshUI call.
    /// OnConfirm reads its name for the confirm text.
    /// </summary>
    private Card kCurCard;
    private UIRemoteCard m_kBigCard;
    private UIResIcon m_kMaterialPortrait;

    private int m_nBigCardCSVID;
    private int m_nParentCSVID;
    /// <summary>
    /// Guid of the parent card picked in the select dialog. OnChangeCard resets it to INVALID_GUID,
    /// and OnConfirm refuses to continue while it has that value.
    /// </summary>
    private int m_nParentGuid;
    private int m_nMaterialId;

    /// <summary>
    /// Minimum level and advance stage the parent must have, copied from the target's table row.
    /// OnAddCard turns them into select filters.
    /// </summary>
    private int m_nLimitLevel;
    private int m_nLimitAdvLevel;
    /// <summary>
    /// Card soul and jade cost found by refreshUI for the chosen parent. OnChangeCard zeroes them,
    /// so a new target starts with no cost until a parent is picked.
    /// </summary>
    private int m_nLimitCardSoul;
    private int m_nLimitJade;
    private int m_nCurIndex = 0;
    /// <summary>
    /// A value above zero marks an advance paid in a counted resource instead of a material card.
    /// This changes the icon click, the confirm checks and the material guid sent with the request.
    /// </summary>
    private int m_nAdvResAmt = 0;
    // 用于显示武魂图标和名字
    private ResData kResCost = null;

    /// <summary>
    /// CSV ids the player can cycle through. m_nCurIndex indexes into this list, and SetParam
    /// replaces it with the caller's list.
    /// </summary>
    private List<int> m_kCardList = new List<int>();

    private GameObject m_kBtnKakaoFlaunt = null;
    private UIKakaoFlaunt m_kKakaoFlaunt = null;

    public UIBuduiShengxing()
    {
        // The flag is read at construction so that Update only reacts to changes made after this
        // screen exists, not to an earlier success.
        m_nSuccessFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_AdvStarSuccess);
    }

    void Awake()
    {
        if (CSVUtility.IsKakao())
        {
            // Copies the success confirm button as a sibling to make the flaunt button. The copy's
            // child labels get the flaunt text, and their LabelLocalizeMgr components are
            // destroyed.
            m_kBtnKakaoFlaunt = NGUITools.AddChild(m_kSuccessConfirm.transform.parent.gameObject, m_kSuccessConfirm);
            for (int i = 0; i < m_kBtnKakaoFlaunt.transform.childCount; i++)
            {
                Transform t = m_kBtnKakaoFlaunt.transform.GetChild(i);
                if (t.GetComponent<UILabel>() != null)
                {
                    t.GetComponent<UILabel>().text = ConstString.UI_KAKAOFLAUNT_BUTTON;
                    Object.Destroy(t.GetComponent<LabelLocalizeMgr>());
                }
            }
            // Spreads the two buttons 200 units apart around the old spot. For an original x of 0,
            // the flaunt button goes to 100 and the confirm button to -100.
            Vector3 localVec = m_kSuccessConfirm.transform.localPosition;
            localVec.x += 100;
            m_kBtnKakaoFlaunt.transform.localPosition = localVec;
            localVec.x -= 200;
            m_kSuccessConfirm.transform.localPosition = localVec;
            UIEventListener.Get(m_kBtnKakaoFlaunt).onClick += OnKakaoFlaunt;
        }
    }

    private void OnKakaoFlaunt(GameObject go)
    {
        // On a carrier data connection the player must confirm first, because the image is
        // downloaded. On any other reachability the share starts at once.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_KAKAO_FLAUNT_QUERY, OnSelectOK, OnCancel);
        }
        else
        {
            OnSelectOK();
        }
    }

    void OnSelectOK()
    {
        // The flaunt panel is loaded, and the image fetched, only the first time. Later calls just
        // show the existing panel again without a new download.
        if (m_kKakaoFlaunt == null)
        {
            GameObject go = ResourceMgr.LoadUIResources("UI/UI_KAKAOFlaunt_Prefab");
            m_kKakaoFlaunt = go.GetComponent<UIKakaoFlaunt>();
        }
        else
        {
            m_kKakaoFlaunt.gameObject.SetActive(true);
            return;
        }
        StartCoroutine(_flauntCard(m_nBigCardCSVID));
    }

    void OnCancel()
    {
    }

    /// <summary>
    /// Downloads the card's image named by CSV id and hands its bytes to the flaunt panel. The
    /// coroutine ends without showing anything if the download is still unfinished after about one
    /// second or reports an error.
    /// </summary>
    IEnumerator<WWW> _flauntCard(int csvid)
    {
        float time = Time.time;
        WWW www = new WWW(ConstString.UI_KAKAOFLAUNT_URL + csvid.ToString() + ".png");
        yield return www;
        while (!www.isDone)
        {
            if (Time.time - time > 1)
            {
                yield break;
            }
            yield return null;
        }
        if (www.error != null && www.error.Length > 0)
        {
            yield break;
        }
        CSVCard.Item rItem = CSVCard.Instance().GetItem(csvid);
        // The channel type chooses which of the two fixed id strings goes to Fill. The other
        // arguments are the same on both branches.
        if (Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_Kakao_Kakao)
        {
            m_kKakaoFlaunt.Fill("hero", rItem.strName, "2941", www.bytes);
        }
        else
        {
            m_kKakaoFlaunt.Fill("hero", rItem.strName, "2446", www.bytes);
        }
        m_kKakaoFlaunt.gameObject.SetActive(true);
        Debug.Log("flaunt success." + csvid);
    }

    void Start()
    {
        UIEventListener.Get(m_kAddCard).onClick += OnAddCard;
        UIEventListener.Get(m_kBtnDetail).onClick += ChangePanel;
        UIEventListener.Get(m_kBtnAdvStar).onClick += ChangePanel;
        UIEventListener.Get(m_kBtnComfirm).onClick += OnConfirm;
        UIEventListener.Get(m_kSuccessConfirm).onClick += OnExit;
		UIEventListener.Get (m_kHelp).onClick += OnHelp;
        UIEventListener.Get(m_kBtnLeft).onClick += OnChangeCard;
        UIEventListener.Get(m_kBtnRight).onClick += OnChangeCard;
    }

    int m_nSuccessFlag = 0;
    void Update()
    {
        // SYSCardSystem.AdvStar is not answered through a callback here. A change in this dirty
        // flag is taken as the server confirming success, and the stored flag is updated so the
        // success sequence plays once per change.
        int nFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_AdvStarSuccess);
        if (m_nSuccessFlag != nFlag)
        {
            AdvStarSuccess();
            m_nSuccessFlag = nFlag;
        }
    }

    void OnDestroy()
    {
        // These two objects are created at runtime by this component, so they are destroyed with
        // it.
        if (m_kKakaoFlaunt != null)
        {
            Destroy(m_kKakaoFlaunt.gameObject);
            m_kKakaoFlaunt = null;
        }
        if(m_kBtnKakaoFlaunt!=null)
        {
            Destroy(m_kBtnKakaoFlaunt.gameObject);
            m_kBtnKakaoFlaunt = null;
        }
    }

    /// <summary>
    /// Switches between the detail and advance tabs. m_kDetailPanel is created only in InitUI, so
    /// this needs InitUI to have reached that point first.
    /// </summary>
    void ChangePanel(GameObject kGo)
    {
        if (kGo == m_kBtnDetail)
        {
            m_kBtnDetailBg.SetActive(true);
            m_kBtnAdvStarBg.SetActive(false);
            m_kDetailPanel.gameObject.SetActive(true);
            m_kAdvPanel.gameObject.SetActive(false);
        }
        else if (kGo == m_kBtnAdvStar)
        {
            m_kBtnDetailBg.SetActive(false);
            m_kBtnAdvStarBg.SetActive(true);
            m_kDetailPanel.gameObject.SetActive(false);
            m_kAdvPanel.gameObject.SetActive(true);
        }
    }

    void InitUI()
    {
        // The stat comparison stays hidden until a parent card is chosen. refreshUI shows it
        // again.
        m_kDetail.SetActive(false);
        if (m_kTitle == null)
        {
            // The title bar is added once. Later InitUI calls for other targets reuse it.
            m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
            m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_CardSoul,ERewardType.RT_Jade);
        }

        // Each early return below leaves the rest of the screen showing the previous target's
        // data.
        m_kBigCardItem = CSVCard.Instance().GetItem(m_nBigCardCSVID);
        if (m_kBigCardItem == null)
        {
            return;
        }
        // A level-1, stage-0 instance of the target card, used only for display in the detail
        // panel and the big card.
        Card pCard = new Card(m_nBigCardCSVID, 1, 0);
        sanguoprotocol.SingleCard kSingleCard = Singleton<SYSCardSystem>.Instance().GetNewSingleCard(m_nBigCardCSVID, 1, 0);
        if (pCard == null)
        {
            return;
        }
        // Fewer than two targets hide both arrows. Otherwise the first target hides the left
        // arrow, the last hides the right one, and any target in between shows both.
        if(m_kCardList.Count<2)
        {
            m_kBtnLeft.SetActive(false);
            m_kBtnRight.SetActive(false);
        }
        else
        {
            if(m_kCardList == null || m_kCardList.Count<1)
            {
                return;
            }
            if(m_nBigCardCSVID == m_kCardList[0])
            {
                m_kBtnLeft.SetActive(false);
                m_kBtnRight.SetActive(true);
            }
            else if(m_nBigCardCSVID == m_kCardList[m_kCardList.Count -1])
            {
                m_kBtnLeft.SetActive(true);
                m_kBtnRight.SetActive(false);
            }
            else
            {
                m_kBtnLeft.SetActive(true);
                m_kBtnRight.SetActive(true);
            }
        }

        // Only orange and higher quality shows a sub-quality badge. At most one of the three
        // badges is on, the one matching the target's nSubQuality.
        if (pCard.Quality() < (int)ECardQuality.CQ_Orange)
        {
            m_kTexJueXing.SetActive(false);
            m_kTexDuoTian.SetActive(false);
            m_kTexDisanxi.SetActive(false);
        }
        else
        {
            CSVCard.Item dItem = CSVCard.Instance().GetItem(pCard.GetCsvId());
            if (dItem == null)
            {
                return;
            }

            m_kTexJueXing.SetActive(dItem.nSubQuality == (int)ECardSubQuality.CSQ_JueXing);
            m_kTexDuoTian.SetActive(dItem.nSubQuality == (int)ECardSubQuality.CSQ_DuoTian);
            m_kTexDisanxi.SetActive(dItem.nSubQuality == (int)ECardSubQuality.CSQ_Disanxi);
        }

        // The detail panel and the big card are created and placed once, then only refilled with
        // the new card on later calls.
        if (m_kDetailPanel == null)
        {
            m_kDetailPanel = Singleton<UIManager>.Instance().ShowCardDetail();
            m_kDetailPanel.transform.parent = m_kAnchor.transform;
            m_kDetailPanel.transform.localPosition = new Vector3(223f, 28.0f, -1.0f);
            Vector4 vData = new Vector4(-7.5f, -100.0f, 465f, 472f);
            this.m_kDetailPanel.SetDraggabelPanel(vData);
        }
        this.m_kDetailPanel.SetCardData(pCard, 0, kSingleCard, true);
        

        if (m_kBigCard == null)
        {
            m_kBigCard = UICardFactory.GetUIRemoteCard();
            m_kBigCard.transform.parent = m_kAnchor.transform;
            m_kBigCard.transform.localPosition = new Vector3(-260.0f, -5.0f, -1.0f);

            m_kBigCard.transform.localScale = new Vector3(0.86f, 0.86f, 1f);

            m_kBigCard.gameObject.SetActive(true);
        }

        m_kBigCard.SetReomoteCard(pCard, null, null, EBigCardDisplayType.DT_Big);

        // nParentID names the card that must be sacrificed to become this target. Its name goes on
        // the offering label, and OnAddCard filters on its CSV id.
        m_nParentCSVID = m_kBigCardItem.nParentID;
        kParentCard = CSVCard.Instance().GetItem(m_nParentCSVID);
        if (kParentCard == null)
        {
            return;
        }
        m_kLabOblation.text = ConstString.UI_AdvStar_NeedCard + kParentCard.strName;

        CSVCardAdvanced.Item hItem = CSVCardAdvanced.Instance().GetItem(m_kBigCardItem.nParentLimStage);
        if (hItem == null)
        {
            return;
        }
        m_nLimitLevel = m_kBigCardItem.nParentLimLevel;
        m_nLimitAdvLevel = m_kBigCardItem.nParentLimStage;
        m_kLabAdvCondition.text = string.Format(ConstString.UI_AdvStar_LevelLimit, hItem.strPrefix);
        m_kLabLevelCondition.text = string.Format(ConstString.UI_AdvStar_AdvanceLimit, m_kBigCardItem.nParentLimLevel);
        bool kIsNotEnough = false;
        
        // A target needs a material when it has a material card id or a resource amount. Otherwise
        // the material icon is hidden and no material check applies.
        if (m_kBigCardItem.nMaterialID != SYSCardSystem.INVALID_GUID || m_kBigCardItem.nAdvResAmt > 0)
        {
            m_nMaterialId = m_kBigCardItem.nMaterialID;
            m_nAdvResAmt = m_kBigCardItem.nAdvResAmt;

            // At this point kIsNotEnough only marks the Disanxi resource path. Further down it is
            // overwritten with the real shortage result for the chosen path.
            if (m_kBigCardItem.nSubQuality == (int)ECardSubQuality.CSQ_Disanxi)
            {
                kIsNotEnough = true;
                kResCost = SYSInfoSystem.Instance().FormatReward(204, m_kBigCardItem.id.ToString(), m_nAdvResAmt);
            }
            else
            {
                Card kMaterialCard = new Card(m_nMaterialId, 1, 0);
                kResCost = SYSInfoSystem.Instance().FillResData(kMaterialCard);
                m_kNoticPanel.SetNotic(m_nMaterialId);
            }

            if (m_kMaterialPortrait == null)
            {
                m_kMaterialPortrait = SYSInfoSystem.Instance().GetResIcon();
                m_kMaterialPortrait.transform.parent = m_kAdvPanel.transform;
                m_kMaterialPortrait.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                m_kMaterialPortrait.gameObject.transform.localPosition = new Vector3(377f, -107f, -1f);
            }
            m_kMaterialPortrait.gameObject.SetActive(true);
            m_kMaterialPortrait.SetResData(kResCost);
            m_kMaterialPortrait.SetClickFunc(OnClickMeterial, 0);
            if (kIsNotEnough)
            {
                // Resource path: the icon turns gray when the owned count of the cost's type and
                // first parameter is below the required count. Card path: it turns gray when no
                // owned card has the material CSV id.
                kIsNotEnough = SYSInfoSystem.Instance().GetResourceNum(kResCost.eType, kResCost.kParam[0]) < kResCost.nCount;
            }
            else
            {
                kIsNotEnough = Singleton<SYSCardSystem>.Instance().GetCardByCSVID(m_nMaterialId) == SYSCardSystem.INVALID_GUID;
            }
            m_kMaterialPortrait.SetGray(kIsNotEnough);
        }
        else
        {
            m_nMaterialId = m_kBigCardItem.nMaterialID;
            m_nAdvResAmt = 0;
            kResCost = null;
            if (m_kMaterialPortrait != null)
            {
                m_kMaterialPortrait.gameObject.SetActive(false);
            }
        }
        if (m_kCardPortrait == null)
        {
            m_kCardPortrait = UICardFactory.GetUIPortraitByGuid();
            m_kCardPortrait.transform.parent = m_kAdvPanel.transform;
        }
        // Every InitUI call, including after a target change, opens on the detail tab.
        ChangePanel(m_kBtnDetail);
    }

    void OnClickMeterial(int nIndex)
    {
        // Resource-cost targets have no material notice, so clicking their icon does nothing.
        if (m_nAdvResAmt > 0)
        {
            return;
        }
        m_kNoticPanel.gameObject.SetActive(true);
    }

    public void SetParam(List<int> list)
    {
         // Without any target there is nothing to show, so the screen closes itself.
         if (list == null || list.Count<1)
         {
             Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_AdvStar);
             return;
         }
         m_nCurIndex = 0;
         m_kCardList = list;
        m_nBigCardCSVID = m_kCardList[m_nCurIndex];
        if(m_kCardList.Count<2)
        {
            m_kBtnLeft.SetActive(false);
            m_kBtnRight.SetActive(false);
        }
        InitUI();
    }

    void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_AdvStar);
    }

    void OnAddCard(GameObject kGo)
    {
        GameObject kui = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
        if (kui == null)
        {
            return;
        }

        UICardSelect card = kui.GetComponent<UICardSelect>();
        card.m_eventOnCardSelect += this.OnCardSelectUIOK;
        card.m_eventOnCardSelectCancel += this.OnCardSelectUICancel;

        CardFilterController kideal = new CardFilterController();
        CardLevelFilter kFilter = new CardLevelFilter(CardLevelFilter.Level_FILTER_TYPE.AFT_REMOVE);
        CardAdvLevelFilter kadvlevelFilter = new CardAdvLevelFilter(CardAdvLevelFilter.ADV_FILTER_TYPE.AFT_KEEP);
        CardCSVIDFilter kIdFilter = new CardCSVIDFilter(CardCSVIDFilter.CSV_ID_FILTER_TYPE.TIFT_KEEP);

        // The level filter uses the REMOVE type over levels 0 to m_nLimitLevel-1. With a limit of
        // 60, levels 0 through 59 are added.
        for (int i = 0; i < m_nLimitLevel; i++)
        {
            kFilter.AddLevel(i);
        }

        // The stage filter keeps stages from the limit up to 3 inclusive. With a limit stage of 2,
        // stages 2 and 3 are added.
        for (int i = m_nLimitAdvLevel; i <= 3; i++)
        {
            kadvlevelFilter.AddAdvLevel(i);
        }
        kIdFilter.AddCSVID(m_nParentCSVID);

        kideal.AddFilter(kFilter);
        kideal.AddFilter(kadvlevelFilter);
        kideal.AddFilter(kIdFilter);

        CardSorter sorter = new CardSorter();

        CardAdvLevelComparer advLevelComparer = new CardAdvLevelComparer(CardAdvLevelComparer.LEVEL_SORT_TYPE.LST_BIG_IN_FRONT);
        CardLevelComparer levelComparer = new CardLevelComparer(CardLevelComparer.LEVEL_SORT_TYPE.LST_BIG_IN_FRONT);
        CardAbilityComparer zhanliComparer = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT,0);

        // Comparers are added in this order: combat power, then advance stage, then level, all
        // largest first.
        sorter.AddComparer(zhanliComparer);
        sorter.AddComparer(advLevelComparer);
        sorter.AddComparer(levelComparer);
        CardListGenerator generator = new CardListGenerator();
        generator.SetFitlerController(kideal);
        generator.SetSorter(sorter);
        card.SetParams(generator, ESelectMode.SM_Single, ESelectSortType.SST_None);
    }

    void OnCardSelectUIOK(List<int> kList)
    {
        if (kList.Count == 0)
        {
            return;
        }

        // Single-select mode is used, so only the first guid in the list is taken. An empty list
        // leaves the earlier selection in place.
        m_nParentGuid = kList[0];
        refreshUI();
    }

    void OnCardSelectUICancel(List<int> kList)
    {
    }
    void refreshUI()
    {
        kCurCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nParentGuid);

        int nNextLevel = 0;
        int nNextAdvLevel = 0;
        
        // Finds the first advance-level row whose quality, level and stage all match the chosen
        // card. That row gives the soul and jade cost and the level and stage after the advance.
        // If no row matches, the target level and stage stay 0.
        foreach(KeyValuePair<int, CSVCardAdvanceLevel.Item> kItem in CSVCardAdvanceLevel.Instance().m_kItems)
        {
            CSVCardAdvanceLevel.Item kTempItem = kItem.Value;

            if(kTempItem.nQuality == kCurCard.Quality() && kTempItem.nCardLevel == kCurCard.GetLevel() && kTempItem.nStage == kCurCard.GetAdvancedLevel())
            {
                m_nLimitCardSoul = kTempItem.nCardSoul;
                m_nLimitJade = kTempItem.nJade;

                nNextLevel = kTempItem.nFinalLevel;
                nNextAdvLevel = kTempItem.nFinalAdvLevel;
                m_kNeedSoul.text = kTempItem.nCardSoul.ToString();
                m_kNeedJade.text = kTempItem.nJade.ToString();
                break;
            }
        }

        if (m_kCardPortrait != null)
        {
            m_kCardPortrait.transform.parent = m_kAdvPanel.transform;
            m_kCardPortrait.gameObject.transform.localPosition = new Vector3(255f, -108f, -1f);
            m_kCardPortrait.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            m_kCardPortrait.SetGuid(m_nParentGuid);
            m_kCardPortrait.gameObject.SetActive(true);
            m_kAddCardBg.SetActive(false);
        }

        int nWuli = 0;
        int nZhili = 0;
        int nBingli = 0;
        int nZhanli = 0;
        // The same bonus map is passed by ref to all four lookups of the live card. The
        // target-card lookups below pass null instead.
        Dictionary<ECardBonusType, int> kBonusMap = new Dictionary<ECardBonusType, int>();
        int cardLevel = kCurCard.GetLevel();
        Singleton<SYSCardSystem>.Instance().GetCardAbility(m_nParentGuid, null, ECardAbility.CA_Wuli, out nWuli, SYSCardSystem.FullAbilityBonusType, ref kBonusMap);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(m_nParentGuid, null, ECardAbility.CA_Zhili, out nZhili, SYSCardSystem.FullAbilityBonusType, ref kBonusMap);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(m_nParentGuid, null, ECardAbility.CA_Bingli, out nBingli, SYSCardSystem.FullAbilityBonusType, ref kBonusMap);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(m_nParentGuid, null, ECardAbility.CA_Zhanli, out nZhanli, SYSCardSystem.FullAbilityBonusType, ref kBonusMap);

        string kCurName = kCurCard.Name();
        m_kCurName.text = kCurName;
        m_kCurLevel.text = cardLevel.ToString();
        m_kCurWu.text = nWuli.ToString();
        m_kCurZhi.text = nZhili.ToString();
        m_kCurBing.text = nBingli.ToString();
        m_kCurZhan.text = nZhanli.ToString();

        // The clone is turned into the upgraded card: target CSV id, next level and next stage.
        // Its stats are then computed without a guid.
        Card pTargetCard = kCurCard.Clone();
        if (pTargetCard == null)
        {
            return;
        }
        pTargetCard.SetCsvId(m_nBigCardCSVID);
        pTargetCard.SetLevel(nNextLevel);
        pTargetCard.SetAdvancedLevel(nNextAdvLevel);

        int nTargetWuli = 0;
        int nTargetZhili = 0;
        int nTargetBingli = 0;
        int nTargetZhanli = 0;

        Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, pTargetCard, ECardAbility.CA_Wuli, out nTargetWuli,null);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, pTargetCard, ECardAbility.CA_Zhili, out nTargetZhili, null);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, pTargetCard, ECardAbility.CA_Bingli, out nTargetBingli, null);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, pTargetCard, ECardAbility.CA_Zhanli, out nTargetZhanli, null);

        m_kTargetName.text = pTargetCard.Name();
        m_kTargetWu.text = nTargetWuli.ToString();
        m_kTargetZhi.text = nTargetZhili.ToString();
        m_kTargetBing.text = nTargetBingli.ToString();
        m_kTargetZhan.text = nTargetZhanli.ToString();
        m_kTargetLevel.text =nNextLevel.ToString();

        m_kDetail.SetActive(true);
    }

    void OnConfirm(GameObject kGo)
    {
        // Checks run in this order and stop at the first failure: parent chosen, Disanxi system
        // opened, card soul, jade, then resource or material card. Only after all pass is the
        // confirm dialog shown.
        if (m_nParentGuid == SYSCardSystem.INVALID_GUID)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Smriti_SelectOutCardError);
            return;
        }

        if (m_kBigCardItem.nQuality == (int)ECardQuality.CQ_Orange && m_kBigCardItem.nSubQuality == (int)ECardSubQuality.CSQ_Disanxi)
        {
            if (!SYSInfoSystem.Instance().IsOpened((int)ECostlyOpenType.COT_Disanxi))
            {
                string str = SYSInfoSystem.Instance().GetSystemOpenDesc((int)ECostlyOpenType.COT_Disanxi);
                SYSInfoSystem.Instance().AddUIMessageNotice(str);
                return;
            }
        }

        if (SYSInfoSystem.Instance().GetCardSoul() < m_nLimitCardSoul)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.CardSoulNotEnough);
            return;
        }

        if (SYSInfoSystem.Instance().GetJade() < m_nLimitJade)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_AdvStar_NoJade);
            return;
        }

        string kCardName = m_kBigCardItem.strName;

        if (m_kBigCardItem.nQuality == (int)ECardQuality.CQ_Orange && m_kBigCardItem.nSubQuality == (int)ECardSubQuality.CSQ_Disanxi)
        {
            // An empty string from CheckResource means the resource count is enough. Any other
            // text leads to the card-specific shortage notice.
            string str = SYSInfoSystem.Instance().CheckResource(m_kBigCardItem.nAdvResAmt, ERewardType.RG_REBEL_FATE_PIECE, m_kBigCardItem.id);
            if (str != string.Empty)//武元魂不够
            {
                string text = string.Format(ConstString.UI_Card_Disanxi_Shengxing, kCardName);
                SYSInfoSystem.Instance().AddUIMessageNotice(text);
                return;
            }
        }
        else if (m_kBigCardItem.nMaterialID != SYSCardSystem.INVALID_GUID) // 没有材料的武将不检测
        {
            if (Singleton<SYSCardSystem>.Instance().GetCardByCSVID(m_nMaterialId) == SYSCardSystem.INVALID_GUID)
            {
                string text = string.Format(ConstString.UI_Card_NoMaterial, kCardName);
                SYSInfoSystem.Instance().AddUIMessageNotice(text);
                return;
            }
        }

        string str1 = Singleton<SYSCardSystem>.Instance().GetCardQualityName(kParentCard.nQuality);
        string str2 = Singleton<SYSCardSystem>.Instance().GetCardQualityName(m_kBigCardItem.nQuality);
        string strText = string.Format(ConstString.UI_AdvStar_AskConfirm, kCurCard.Name(), str2 + "·" + m_kBigCardItem.strName);
        GameObject confirmAskUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(strText);
        confirmAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnSendAdvStarRequest;
        confirmAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
    
    void OnSendAdvStarRequest()
    {
        // Resource-cost advances send INVALID_GUID as the material. Otherwise the guid of an owned
        // card with the material CSV id is sent, as returned by GetCardByCSVID.
        int nMaterialGuid = m_nAdvResAmt > 0 ? SYSCardSystem.INVALID_GUID : Singleton<SYSCardSystem>.Instance().GetCardByCSVID(m_nMaterialId);
        Singleton<SYSCardSystem>.Instance().AdvStar(m_nParentGuid, nMaterialGuid, m_nBigCardCSVID);
    }

    /// <summary>
    /// Starts the success sequence: the effect and sound now, the card voice 1.5 seconds later, and
    /// the result panel 3 seconds after the voice. Invoke finds these methods by their name
    /// strings, so renaming them breaks the chain.
    /// </summary>
    void AdvStarSuccess()
    {
        m_kStop.SetActive(true);
        m_kFxDefault.SetActive(false);
        m_kFxSuccess.SetActive(true);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, "UIAudio/UIAdvanceStar");

        Invoke("PlayCardSound", 1.5f);
    }
    void PlayCardSound()
    {
        CSVCard.Item rCardItem = CSVCard.Instance().GetItem(m_nBigCardCSVID);
        // If the target row is missing, the voice and the result panel are both skipped, because
        // the next Invoke is never scheduled.
        if (rCardItem == null)
        {
            return;
        }
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_CARD, rCardItem.strSkillVoice);
        Invoke("ShowResultNotice", 3);
    }
    void ShowResultNotice()
    {
        // Reads m_kBigCardItem when it fires, so a target change during the delay would change
        // what is shown.
        string str = Singleton<SYSCardSystem>.Instance().GetCardQualityName(m_kBigCardItem.nQuality);
        m_kLabSuccessText.text = string.Format(ConstString.UI_AdvStar_GetCard, str);
        m_kLabCardName.text = m_kBigCardItem.strName + "!";
        m_kSuccessPanel.SetActive(true);
    }

    void OnExit(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_AdvStar);
    }
        
	void OnHelp(GameObject kGo)
	{
        // The help screen is moved one unit back on z after it opens.
        GameObject helpUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 17);
        if (null == helpUI)
        {
            return;
        }
        helpUI.transform.localPosition += new Vector3(0f,0f,-1f);
	}

    void OnChangeCard(GameObject kGo=null)
    {
        if(kGo == m_kBtnLeft)
        {
            // Index changes wrap around. In a list of three, left from 0 goes to 2 and right from
            // 2 goes to 0. A null sender leaves the index unchanged and just reloads the current
            // target.
            m_nCurIndex--;
            if(m_nCurIndex<0)
            {
                m_nCurIndex = m_kCardList.Count-1;
            }
        }
        else if(kGo == m_kBtnRight)
        {
            m_nCurIndex++;
            if(m_nCurIndex>m_kCardList.Count-1)
            {
                m_nCurIndex = 0;
            }
        }
        m_nBigCardCSVID = m_kCardList[m_nCurIndex];
        // Switching target drops the chosen parent and its costs, and shows the add-card slot
        // again, before InitUI reloads the screen.
        m_nParentGuid = SYSCardSystem.INVALID_GUID;
        m_nLimitCardSoul = 0;
        m_nLimitJade = 0;
        if (m_kCardPortrait != null)
        {
            m_kCardPortrait.gameObject.SetActive(false);
        }
        m_kAddCardBg.SetActive(true);
        InitUI();
    }
}
