/*
 * Runs a two-slot card screen: the right slot picks a card first, the left slot then offers only
 * cards that fit it, and with both set it builds preview cards and shows their stats against the
 * current ones. The preview and current stats swap on each play of the panel animation. Cost comes
 * from the left card. OnConfirm checks resources and requires a shown gain before asking for
 * confirmation. The confirm callback calls SYSCardSystem.SmritiCard, and Update treats any change
 * in the DTI_SmritiCard dirty flag as completion, playing effects and redrawing after a delay.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class UICardSmriti : MonoBehaviour
{
    public GameObject m_kBtnAddLCard;
    public GameObject m_kBtnAddLCardBg;
    public GameObject m_kBtnAddRCard;
    public GameObject m_kBtnAddRCardBg;
    public GameObject m_kBtnConfirm;
    public GameObject m_kFxSuccess;
    public GameObject m_kObjLeftLabel;
    public GameObject m_kObjRightLabel;
    public UILabel m_kLabLCardName;
    public UILabel m_kLabRCardName;
    public UILabel m_kLabNeedSmrit;
    public UILabel m_kLabNeedDiamond;
    public GameObject m_kLabActivity;
    public UILabel m_kLableDiamondOriginalNeed;
    public UILabel m_kLabLName;
    public UILabel m_kLabLlevel;
    public UILabel[] m_kLabLStoneArr;
    public UILabel m_kLabLZhanli;
    public UILabel m_kLabRName;
    public UILabel m_kLabRlevel;
    public UILabel[] m_kLabRStoneArr;
    public UILabel m_kLabRZhanli;
    public UILabel m_kLabUsingState;
    public UIWidgetAlphaCtrl m_kWidgetL;
    public UIWidgetAlphaCtrl m_kWidgetR;
    public UILabel m_kLabStatic01;
    public UILabel m_kLabStatic02;
    public UITexture m_kTexConfrim;
    public UITexture m_kTexRedLine;
    private UIPortraitByGuid m_kLCardPortrait;
    private UIPortraitByGuid m_kRCardPortrait;

     /// <summary>
     /// Values are cast to int and passed as the type argument to the SYSCardSystem preview, cost
     /// and SmritiCard calls.
     /// </summary>
     private enum ESmritType
     {
         EST_Normal = 1,
         EST_Advance = 2,
     }
    /// <summary>
    /// Current left and right cards, plus the preview ("Next") cards filled by SYSCardSystem once
    /// both slots are set. The "Tmp" fields hold either the preview card or null, and ShowDesc
    /// flips them on each call to choose which stats the labels show.
    /// </summary>
    private Card m_kLCurCard = new Card();
    private Card m_kLNextCard;
    private Card m_kLNextTmpCard;
    private Card m_kRCurCard = new Card();
    private Card m_kRNextCard;
    private Card m_kRNextTmpCard;
    /// <summary>
    /// Nothing in this class reassigns the type, so every preview, cost and confirm call uses
    /// EST_Advance.
    /// </summary>
    private ESmritType m_eType = ESmritType.EST_Advance;
    private int m_nLCardGuid = SYSCardSystem.INVALID_GUID;
    private int m_nRCardGuid = SYSCardSystem.INVALID_GUID;
    /// <summary>
    /// Read when the component is built, so Update only reacts to later changes of the flag, not to
    /// its value at startup.
    /// </summary>
    private int m_nDirtyResult = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);
    /// <summary>
    /// Written as a side effect of _needResDesc and read by RefreshUI to show the undiscounted
    /// price, so RefreshCost must run before that read.
    /// </summary>
    private int m_nOriginalDiamondNeed;
    private string m_strLCardNextDesc = string.Empty;
    private string m_strRCardCurDesc = string.Empty;
    private string m_strRCardNextDesc = string.Empty;
    /// <summary>
    /// Reset when both slots are filled and set to true by GetCardDescByCard when any preview value
    /// beats the current one; OnConfirm refuses to proceed while it is false.
    /// </summary>
    private bool m_bHasUpgrade;

    /// <summary>
    /// Click handlers are attached before InitUI so the buttons work as soon as the first draw is
    /// done.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(this.m_kBtnAddLCard).onClick += new UIEventListener.VoidDelegate(this.SelectLCard);
        UIEventListener.Get(this.m_kBtnAddRCard).onClick += new UIEventListener.VoidDelegate(this.SelectRCard);
        UIEventListener.Get(this.m_kBtnConfirm).onClick += new UIEventListener.VoidDelegate(this.OnConfirm);
        this.InitUI();
    }

    /// <summary>
    /// Puts both slots into the empty state, then relies on RefreshUI to apply the selected guids.
    /// </summary>
    private void InitUI()
    {
		this.m_kLabLCardName.gameObject.SetActive(true);
		this.m_kLabRCardName.gameObject.SetActive(true);
        this.m_kLabActivity.gameObject.SetActive(Singleton<SYSActivitySystem>.Instance().IsActivitySmritiOpen());
        this.m_kLabLCardName.text = ConstString.UI_CARD_SMRITI_Select;
        this.m_kLabRCardName.text = ConstString.UI_CARD_SMRITI_Req_Select;
        this.m_kLabNeedSmrit.text = "0";
        this.m_kLabNeedDiamond.text = "0";

        // Each portrait is created only once, parented under its add button and kept hidden until
        // RefreshUI gives it a guid.
        if (null == m_kLCardPortrait)
        {
            m_kLCardPortrait = UICardFactory.GetUIPortraitByGuid();
            UIManager.AddChild(this.m_kBtnAddLCard, this.m_kLCardPortrait.gameObject);
            this.m_kLCardPortrait.gameObject.transform.localPosition = new Vector3(0, 0, -1);
            this.m_kLCardPortrait.gameObject.GetComponent<UIPortrait>().SetKilled(false);
            this.m_kLCardPortrait.gameObject.SetActive(false);

        }
        if (null == m_kRCardPortrait)
        {
            m_kRCardPortrait = UICardFactory.GetUIPortraitByGuid();
            UIManager.AddChild(this.m_kBtnAddRCard, this.m_kRCardPortrait.gameObject);
            this.m_kRCardPortrait.gameObject.transform.localPosition = new Vector3(0, 0, -1);
            this.m_kRCardPortrait.gameObject.GetComponent<UIPortrait>().SetKilled(false);
            this.m_kRCardPortrait.gameObject.SetActive(false);
        }

        this.RefreshUI();
    }

    /// <summary>
    /// The left list is built from the right card, so without a right card an error message is
    /// shown and no list opens.
    /// </summary>
    private void SelectLCard(GameObject kGo)
    {
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(this.m_nRCardGuid);
        if (card == null)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.Smriti_SelectInCardError);
        }
        else
        {
            CardFilterController controller = new CardFilterController();
            CardQualityFilter filter = new CardQualityFilter(CardQualityFilter.FILTER_TYPE.FT_KEEP);
            CardAdvLevelFilter filter2 = new CardAdvLevelFilter(CardAdvLevelFilter.ADV_FILTER_TYPE.AFT_KEEP);
            // Excludes the current left card, the right card and every locked card from the list.
            CardGuidFilter filter3 = new CardGuidFilter();
            CardUsingFilter filter4 = new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP, false);
            CardCommonFilter filter5 = new CardCommonFilter(CardCommonFilter.COMMON_FILTER_TYPE.CFT_KEEP);
            filter3.AddGuid(this.m_nLCardGuid);
            if (this.m_nRCardGuid != SYSCardSystem.INVALID_GUID)
            {
                filter3.AddGuid(this.m_nRCardGuid);
            }
            List<int> lockedCardsInSystem = Singleton<SYSCardSystem>.Instance().GetLockedCardsInSystem();
            for (int i = 0; i < lockedCardsInSystem.Count; i++)
            {
                filter3.AddGuid(lockedCardsInSystem[i]);
            }
            filter4.AddUsingState(ECardUsingState.CUS_Free);
            // The list keeps only cards of the right card's quality.
            int index = card.Quality();
            filter.AddQuality(index);
            // Quality 5 or more keeps only advance level 0. Otherwise it keeps levels from the
            // right card's level up to 3, but never below 2: right at level 1 keeps {2, 3}, at
            // level 3 keeps {3}.
            if (index >= 5)
            {
                filter2.AddAdvLevel(0);
                filter5.AddCommon(0);
            }
            else
            {
                int num3 = card.GetAdvancedLevel();
                for (int j = 0; j <= 3; j++)
                {
                    if ((j >= num3) && (j >= 2))
                    {
                        filter2.AddAdvLevel(j);
                    }
                }
                filter5.AddCommon(0);
            }
            controller.AddFilter(filter2);
            controller.AddFilter(filter);
            controller.AddFilter(filter3);
            controller.AddFilter(filter4);
            controller.AddFilter(filter5);
            // Sorted by quality, highest first, then by Zhanli, highest first.
            CardSorter sorter = new CardSorter();
            CardQualityComparer comparer = new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT);
            CardAbilityComparer comparer2 = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT, 0);
            sorter.AddComparer(comparer);
            sorter.AddComparer(comparer2);
            CardListGenerator generator = new CardListGenerator();
            generator.SetFitlerController(controller);
            generator.SetSorter(sorter);
            GameObject uIObject = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
            if (uIObject != null)
            {
                UICardSelect component = uIObject.GetComponent<UICardSelect>();
                component.m_eventOnCardSelect += new OnListItemSelect(this.onSelectLCardOK);
                component.m_eventOnCardSelectCancel += new OnListItemSelectCancel(this.onSelectLCardCancel);
                // Single-select mode, so the OK callback reads just the first guid.
                component.SetParams(generator, ESelectMode.SM_Single, ESelectSortType.SST_None, false, string.Format(ConstString.UI_Card_Filter_Use, new object[0]), false);
            }
        }
    }

    /// <summary>
    /// Assumes the selector returns at least one guid and takes the first one.
    /// </summary>
    private void onSelectLCardOK(List<int> nCardList)
    {
        this.m_nLCardGuid = nCardList[0];
        this.RefreshUI();
    }

    private void onSelectLCardCancel(List<int> kList)
    {
    }

    /// <summary>
    /// No quality or advance values are added to either filter here, so the list depends only on
    /// how those filter modes treat empty sets. It uses the same quality-then-Zhanli sort as the
    /// left list.
    /// </summary>
    private void SelectRCard(GameObject kGo)
    {
        CardFilterController controller = new CardFilterController();
        CardAdvLevelFilter filter = new CardAdvLevelFilter(CardAdvLevelFilter.ADV_FILTER_TYPE.AFT_REMOVE);
        CardQualityFilter filter2 = new CardQualityFilter(CardQualityFilter.FILTER_TYPE.FT_ELIMINATE);
        CardGuidFilter filter3 = new CardGuidFilter();
        controller.AddFilter(filter);
        controller.AddFilter(filter2);
        if (this.m_nLCardGuid != SYSCardSystem.INVALID_GUID)
        {
            filter3.AddGuid(this.m_nLCardGuid);
        }
        CardSorter sorter = new CardSorter();
        CardQualityComparer comparer = new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT);
        CardAbilityComparer comparer2 = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT, 0);
        sorter.AddComparer(comparer);
        sorter.AddComparer(comparer2);
        CardListGenerator generator = new CardListGenerator();
        generator.SetFitlerController(controller);
        generator.SetSorter(sorter);
        GameObject uIObject = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
        if (uIObject != null)
        {
            UICardSelect component = uIObject.GetComponent<UICardSelect>();
            component.m_eventOnCardSelect += new OnListItemSelect(this.onSelectRCardOK);
            component.m_eventOnCardSelectCancel += new OnListItemSelectCancel(this.onSelectRCardCancel);
            component.SetParams(generator, ESelectMode.SM_Single, ESelectSortType.SST_None, false, null, false);
        }
    }

    /// <summary>
    /// The left card is cleared because the left list's filters depend on the right card's quality
    /// and advance level, so an earlier left pick may no longer fit.
    /// </summary>
    private void onSelectRCardOK(List<int> nCardList)
    {
        this.m_nRCardGuid = nCardList[0];
        this.m_nLCardGuid = SYSCardSystem.INVALID_GUID;
        this.RefreshUI();
    }

    private void onSelectRCardCancel(List<int> kList)
    {
    }

    /// <summary>
    /// Redraws everything from the two guids. Each filled slot gets its current stats. When both
    /// are filled, the preview cards are fetched and the swapping animation starts. Empty-slot
    /// hints, portraits, cost and the confirm button state follow after that.
    /// </summary>
    private void RefreshUI()
    {
        this.m_kFxSuccess.SetActive(false);
        // Default slot captions, replaced by card names below for each slot that holds a valid
        // guid.
        string text = ConstString.UI_CARD_SMRITI_Select;
        string str2 = ConstString.UI_CARD_SMRITI_Req_Select;
        this.m_kObjLeftLabel.SetActive(false);
        this.m_kObjRightLabel.SetActive(false);
        if (this.m_nLCardGuid != SYSCardSystem.INVALID_GUID)
        {
            Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(this.m_nLCardGuid);
            text = card.Name();
            this.GetCardDescByGuid(this.m_nLCardGuid, this.m_kLabLName, this.m_kLabLlevel, this.m_kLabLStoneArr, this.m_kLabLZhanli);
            this.m_kWidgetL.m_fAlpha = 1f;
            this.m_kLabUsingState.text = string.Empty;
            this.m_kObjLeftLabel.SetActive(true);
            // Stops the stat-swap animation so a single filled slot shows steady current stats.
            base.gameObject.animation.Stop();
        }
        if (this.m_nRCardGuid != SYSCardSystem.INVALID_GUID)
        {
            Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(this.m_nRCardGuid);
            str2 = card2.Name();
            this.GetCardDescByGuid(this.m_nRCardGuid, this.m_kLabRName, this.m_kLabRlevel, this.m_kLabRStoneArr, this.m_kLabRZhanli);
            this.m_kWidgetR.m_fAlpha = 1f;
            this.m_kLabUsingState.text = string.Empty;
            this.m_kObjRightLabel.SetActive(true);
            base.gameObject.animation.Stop();
        }
        // Both slots are set. The upgrade flag is reset here so only previews drawn from now on
        // can enable OnConfirm.
        if ((this.m_nLCardGuid != SYSCardSystem.INVALID_GUID) && (this.m_nRCardGuid != SYSCardSystem.INVALID_GUID))
        {
            this.m_bHasUpgrade = false;
            this.m_kObjLeftLabel.SetActive(true);
            this.m_kObjRightLabel.SetActive(true);
            this.m_kLabUsingState.gameObject.SetActive(true);
            this.m_kLCurCard = Singleton<SYSCardSystem>.Instance().FindOneCard(this.m_nLCardGuid);
            // Both preview cards come back through out parameters. The left one goes to the left
            // labels and the right one to the right labels.
            SYSCardSystem.GetAssCard(this.m_nRCardGuid, this.m_nLCardGuid, (int)this.m_eType, out this.m_kLNextCard);
            this.m_kRCurCard = Singleton<SYSCardSystem>.Instance().FindOneCard(this.m_nRCardGuid);
            SYSCardSystem.GetSmritiCard(this.m_nRCardGuid, this.m_nLCardGuid, (int)this.m_eType, out this.m_kRNextCard);
            // Clears the labels and draws the first frame through ShowDesc. The Tmp toggles are
            // not reset, so this first frame can be either preview or current stats, depending on
            // where the last cycle stopped.
            this.ClearText();
            this.ShowDesc();
            // Starting the animation lets Update call ShowDesc again near the end of each play.
            base.gameObject.animation.Play();
        }
        this.m_kLabLCardName.text = text;
        this.m_kLabRCardName.text = str2;
        // The add-button backgrounds and hint labels show only while their slot is empty.
        this.m_kBtnAddLCardBg.SetActive(this.m_nLCardGuid == SYSCardSystem.INVALID_GUID);
        this.m_kBtnAddRCardBg.SetActive(this.m_nRCardGuid == SYSCardSystem.INVALID_GUID);
        this.m_kLabStatic01.gameObject.SetActive(this.m_nLCardGuid == SYSCardSystem.INVALID_GUID);
        this.m_kLabStatic02.gameObject.SetActive(this.m_nRCardGuid == SYSCardSystem.INVALID_GUID);

        if (m_nLCardGuid != SYSCardSystem.INVALID_GUID)
        {
            m_kLCardPortrait.SetGuid(m_nLCardGuid);
        }
        this.m_kLCardPortrait.gameObject.SetActive(m_nLCardGuid != SYSCardSystem.INVALID_GUID);

        if (m_nRCardGuid != SYSCardSystem.INVALID_GUID)
        {
            m_kRCardPortrait.SetGuid(m_nRCardGuid);
        }
        this.m_kRCardPortrait.gameObject.SetActive(m_nRCardGuid != SYSCardSystem.INVALID_GUID);

        // Must run before the original-price branch below, because it refreshes
        // m_nOriginalDiamondNeed.
        this.RefreshCost();
        // With a slot empty, the confirm button uses the finished-state texture and the
        // original-price label and strike line are hidden. With both set, it gets the normal
        // texture.
        if ((this.m_nLCardGuid == SYSCardSystem.INVALID_GUID) || (this.m_nRCardGuid == SYSCardSystem.INVALID_GUID))
        {
            string buttonTex = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Finish);
            RenderUtility.LoadUITexture(this.m_kTexConfrim, buttonTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            SYSInfoSystem.Instance().RefreshObj(this.m_kTexConfrim.gameObject);
            this.m_kLableDiamondOriginalNeed.gameObject.SetActive(false);
            this.m_kTexRedLine.gameObject.SetActive(false);
        }
        else
        {
            string str4 = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Nomral);
            RenderUtility.LoadUITexture(this.m_kTexConfrim, str4, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            SYSInfoSystem.Instance().RefreshObj(this.m_kTexConfrim.gameObject);
            if (this.m_nOriginalDiamondNeed > 0)
            {
                // The original price and its strike line are turned on only while the activity is
                // open.
                if (Singleton<SYSActivitySystem>.Instance().IsActivitySmritiOpen())
                {
                    this.m_kLableDiamondOriginalNeed.gameObject.SetActive(true);
                    this.m_kTexRedLine.gameObject.SetActive(true);
                }
                this.m_kLableDiamondOriginalNeed.text = string.Format(ConstString.UI_Smriti_Original_Need, this.m_nOriginalDiamondNeed);
                // Removes every bracketed markup tag, such as "[FF0000]", so only visible
                // characters are counted. For 9 visible characters the line is 50 + (9 - 5) * 17 =
                // 118 units wide.
                Regex regex = new Regex(@"\[[^\[]*\]");
                this.m_kTexRedLine.transform.localScale = new Vector3(50 + ((regex.Replace(this.m_kLableDiamondOriginalNeed.text, string.Empty).Length - 5) * 0x11), 3f, 1f);
            }
        }
    }

    /// <summary>
    /// Each side has four stone labels, matching the four stone slots read in the description
    /// methods.
    /// </summary>
    private void ClearText()
    {
        this.m_kLabUsingState.text = string.Empty;
        this.m_kLabLName.text = string.Empty;
        this.m_kLabLlevel.text = string.Empty;
        for (int i = 0; i < 4; i++)
        {
            this.m_kLabLStoneArr[i].text = string.Empty;
        }
        this.m_kLabLZhanli.text = string.Empty;
        this.m_kLabRName.text = string.Empty;
        this.m_kLabRlevel.text = string.Empty;
        for (int j = 0; j < 4; j++)
        {
            this.m_kLabRStoneArr[j].text = string.Empty;
        }
        this.m_kLabRZhanli.text = string.Empty;
    }

    /// <summary>
    /// Polls the dirty flag each frame. A change is taken to mean a finished operation: the left
    /// slot is emptied, the effect is restarted and a sound plays. The redraw waits 1.5 seconds so
    /// the effect can play.
    /// </summary>
    private void Update()
    {
        int dataDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);
        if (dataDirtyFlag != this.m_nDirtyResult)
        {
            this.m_nLCardGuid = SYSCardSystem.INVALID_GUID;
            // Turning the effect off and then on restarts it even if it is still active from an
            // earlier run.
            this.m_kFxSuccess.SetActive(false);
            this.m_kFxSuccess.SetActive(true);
            AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Smriti, "UIAudio/Smriti01", false, 1f, null);
            // Invoked by method name, so renaming RefreshUI without updating this string would
            // stop the delayed redraw.
            base.Invoke("RefreshUI", 1.5f);
            // Stored only after scheduling, so the same change is not handled twice.
            this.m_nDirtyResult = dataDirtyFlag;
        }
        // When any animation state passes 90% of its length, the animation restarts and the labels
        // swap to the other stat set, giving a loop that flips between current and preview.
        if (base.gameObject.animation.isPlaying)
        {
            foreach (AnimationState state in base.gameObject.GetComponent<Animation>())
            {
                if (state.normalizedTime >= 0.9f)
                {
                    base.gameObject.animation.Stop();
                    this.ShowDesc();
                    base.gameObject.animation.Play();
                }
            }
        }
    }

    /// <summary>
    /// Each call flips both Tmp fields. Null means GetCardDescByCard shows current stats; non-null
    /// shows the preview with colour markup against the current card. Only the left flip sets the
    /// using-state text, so it names whichever state the left side shows.
    /// </summary>
    private void ShowDesc()
    {
        if (this.m_kLNextTmpCard == null)
        {
            this.m_kLabUsingState.text = ConstString.UI_Smriti_Use;
            this.m_kLNextTmpCard = this.m_kLNextCard;
        }
        else
        {
            this.m_kLabUsingState.text = ConstString.UI_Smriti_NotUse;
            this.m_kLNextTmpCard = null;
        }
        this.GetCardDescByCard(this.m_nLCardGuid, this.m_kLNextTmpCard, this.m_kLCurCard, this.m_kLabLName, this.m_kLabLlevel, this.m_kLabLStoneArr, this.m_kLabLZhanli);
        if (this.m_kRNextTmpCard == null)
        {
            this.m_kRNextTmpCard = this.m_kRNextCard;
        }
        else
        {
            this.m_kRNextTmpCard = null;
        }
        this.GetCardDescByCard(this.m_nRCardGuid, this.m_kRNextTmpCard, this.m_kRCurCard, this.m_kLabRName, this.m_kLabRlevel, this.m_kLabRStoneArr, this.m_kLabRZhanli);
    }

    /// <summary>
    /// Refreshes the activity label and cost whenever the screen is shown again, since either may
    /// have changed while it was hidden.
    /// </summary>
    private void OnEnable()
    {
        int dataDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);
        this.m_kLabActivity.gameObject.SetActive(Singleton<SYSActivitySystem>.Instance().IsActivitySmritiOpen());
        this.RefreshCost();		
    }

    /// <summary>
    /// Both numbers stay 0 while the left slot is empty.
    /// </summary>
    private void RefreshCost()
    {
        int nDiamond = 0;
        int nSmriti = 0;
        this._needResDesc(out nDiamond, out nSmriti);
        this.m_kLabNeedSmrit.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(nSmriti, ERewardType.RT_SmritiReel, 0);
        this.m_kLabNeedDiamond.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(nDiamond, ERewardType.RT_Money, 0);
    }

    /// <summary>
    /// The total diamond need for the left card is split into a reel part and a diamond part. The
    /// total is kept in m_nOriginalDiamondNeed for the original-price label. CST_NORMAL is passed
    /// whatever m_eType is.
    /// </summary>
    private void _needResDesc(out int nDiamond, out int nSmriti)
    {
        nSmriti = 0;
        nDiamond = 0;
        if (this.m_nLCardGuid != SYSCardSystem.INVALID_GUID)
        {
            int smritiReel;
            int num2;
            Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(this.m_nLCardGuid);
            SYSCardSystem.GetSmritiNeedDiamond(card, (int)this.m_eType, out this.m_nOriginalDiamondNeed, ECardSmritiType.CST_NORMAL);
            Singleton<SYSCardSystem>.Instance().GetSmritiReelDiamond(this.m_nOriginalDiamondNeed, out smritiReel, out num2);
            nSmriti = smritiReel;
            nDiamond = num2;
        }
    }

    /// <summary>
    /// Fills the labels with a card's current stats. If no card has the guid, the labels keep their
    /// old text.
    /// </summary>
    private void GetCardDescByGuid(int Guid, UILabel name, UILabel level, UILabel[] stoneArr, UILabel zhanli)
    {
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(Guid);
        if (card != null)
        {
            name.text = card.Name();
            level.text = card.GetLevel().ToString();
            int[] numArray = new int[4];
            int[] numArray2 = new int[4];
            for (int i = 0; i < 4; i++)
            {
                numArray[i] = Singleton<SYSCardSystem>.Instance().GetStoneLevel(Guid, i);
                numArray2[i] = Singleton<SYSCardSystem>.Instance().GetStoneStar(Guid, i);
                stoneArr[i].text = string.Format(ConstString.StoneLevel, numArray[i], numArray2[i]);
            }
            int ability = 0;
            // Zhanli is computed from the guid alone here, unlike GetCardDescByCard, which passes
            // an explicit card.
            Singleton<SYSCardSystem>.Instance().GetCardAbility(Guid, null, ECardAbility.CA_Zhanli, out ability, null, 0);
            zhanli.text = ability.ToString();
        }
    }

    /// <summary>
    /// Draws the preview card's stats with colour markup against the current card: "[FF0000]" marks
    /// a drop, "[66FF00]" a rise, and no colour tag means equal. Each rise sets m_bHasUpgrade. With
    /// no preview card it falls back to the current stats by guid.
    /// </summary>
    private void GetCardDescByCard(int nGuid, Card kNextCard, Card kCurCard, UILabel name, UILabel level, UILabel[] stoneArr, UILabel zhanli)
    {
        int[] numArray = new int[4];
        int[] numArray2 = new int[4];
        if (kNextCard == null)
        {
            this.GetCardDescByGuid(nGuid, name, level, stoneArr, zhanli);
        }
        else
        {
            name.text = kNextCard.Name();
            if (kCurCard.GetLevel() > kNextCard.GetLevel())
            {
                level.text = "[FF0000]" + kNextCard.GetLevel() + "[-]";
            }
            else if (kCurCard.GetLevel() == kNextCard.GetLevel())
            {
                level.text = string.Empty + kNextCard.GetLevel() + "[-]";
            }
            else
            {
                level.text = "[66FF00]" + kNextCard.GetLevel() + "[-]";
                this.m_bHasUpgrade = true;
            }
            // A stone's star count is compared only when its level is equal. For example, current
            // level 3 star 2 against preview level 3 star 4 is marked as a rise, but preview level
            // 2 star 5 is marked as a drop.
            for (int i = 0; i < 4; i++)
            {
                numArray[i] = kNextCard.GetStoneLevel(i);
                numArray2[i] = kNextCard.GetStoneStar(i);
                if (kCurCard == null)
                {
                    stoneArr[i].text = string.Format(ConstString.StoneLevel, numArray[i], numArray2[i]);
                    this.m_bHasUpgrade = true;
                }
                else if (kCurCard.GetStoneLevel(i) > numArray[i])
                {
                    stoneArr[i].text = "[FF0000]" + string.Format(ConstString.StoneLevel, numArray[i], numArray2[i]) + "[-]";
                }
                else if (kCurCard.GetStoneLevel(i) != numArray[i])
                {
                    stoneArr[i].text = "[66FF00]" + string.Format(ConstString.StoneLevel, numArray[i], numArray2[i]) + "[-]";
                    this.m_bHasUpgrade = true;
                }
                else if (kCurCard.GetStoneStar(i) > numArray2[i])
                {
                    stoneArr[i].text = "[FF0000]" + string.Format(ConstString.StoneLevel, numArray[i], numArray2[i]) + "[-]";
                }
                else if (kCurCard.GetStoneStar(i) == numArray2[i])
                {
                    stoneArr[i].text = string.Empty + string.Format(ConstString.StoneLevel, numArray[i], numArray2[i]);
                }
                else
                {
                    stoneArr[i].text = "[66FF00]" + string.Format(ConstString.StoneLevel, numArray[i], numArray2[i]) + "[-]";
                    this.m_bHasUpgrade = true;
                }
            }
            // Zhanli is calculated twice for the same guid, once with the preview card and once
            // with the current card, so the two can be compared.
            int ability = 0;
            Singleton<SYSCardSystem>.Instance().GetCardAbility(nGuid, kNextCard, ECardAbility.CA_Zhanli, out ability, null, 0);
            int num4 = 0;
            Singleton<SYSCardSystem>.Instance().GetCardAbility(nGuid, kCurCard, ECardAbility.CA_Zhanli, out num4, null, 0);
            if (num4 > ability)
            {
                zhanli.text = "[FF0000]" + ability.ToString() + "[-]";
            }
            else if (num4 == ability)
            {
                zhanli.text = ability.ToString();
            }
            else
            {
                zhanli.text = "[66FF00]" + ability.ToString() + "[-]";
                this.m_bHasUpgrade = true;
            }
        }
    }

    /// <summary>
    /// Checks run in order: right slot, left slot, reels, money, smriti type, shown gain. Only when
    /// all pass does the confirm box open. The cost is recalculated here, not read from the labels.
    /// </summary>
    private void OnConfirm(GameObject kGo)
    {
        if (this.m_nRCardGuid == SYSCardSystem.INVALID_GUID)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.Smriti_SelectInCardError);
        }
        else if (this.m_nLCardGuid == SYSCardSystem.INVALID_GUID)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.Smriti_SelectOutCardError);
        }
        else
        {
            Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(this.m_nLCardGuid);
            int smritiReel = 0;
            int diamond = 0;
            int nDiamond = 0;
            SYSCardSystem.GetSmritiNeedDiamond(card, (int)this.m_eType, out nDiamond, ECardSmritiType.CST_NORMAL);
            Singleton<SYSCardSystem>.Instance().GetSmritiReelDiamond(nDiamond, out smritiReel, out diamond);
            if (SYSInfoSystem.Instance().GetSmritiReel() < smritiReel)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Smriti_SmritiReelNotEnough);
            }
            else if (SYSInfoSystem.Instance().GetMoney() < diamond)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Smriti_DiamondNotEnough);
            }
            else
            {
                string content = string.Empty;
                if (this.m_eType == ESmritType.EST_Normal)
                {
                    content = ConstString.Smriti_NormalSmritiConfirmAsk;
                }
                else
                {
                    if (this.m_eType != ESmritType.EST_Advance)
                    {
                        return;
                    }
                    content = ConstString.Smriti_SuperSmritiConfirmAsk;
                }
                // Blocks the request when none of the previews drawn since the last refresh showed
                // a gain.
                if (!this.m_bHasUpgrade)
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Smriti_NotChange);
                }
                else
                {
                    GameObject obj3 = Singleton<UIManager>.Instance().ShowConfirmAskUI(content);
                    obj3.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm(this.onSmritiConfirm);
                    obj3.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel(this.onSmritiCancel);
                }
            }
        }
    }

    /// <summary>
    /// Sends the request and empties the left slot without redrawing. The redraw shown in this
    /// class is Update's reaction to the dirty flag.
    /// </summary>
    private void onSmritiConfirm()
    {
        Singleton<SYSCardSystem>.Instance().SmritiCard(this.m_nRCardGuid, this.m_nLCardGuid, (int)this.m_eType, 1);
        this.m_nLCardGuid = SYSCardSystem.INVALID_GUID;
    }

    private void onSmritiCancel()
    {
    }

    /// <summary>
    /// Clears both slots and redraws, so the screen opens empty next time.
    /// </summary>
    private void OnDisable()
    {
        this.m_nRCardGuid = SYSCardSystem.INVALID_GUID;
        this.m_nLCardGuid = SYSCardSystem.INVALID_GUID;
        this.RefreshUI();
    }
}
