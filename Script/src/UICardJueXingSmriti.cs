/*
 * Lets the player pick two quality-5 cards, shows their JueXing levels and the scroll and diamond
 * cost, and after a confirm dialog passes both guids to SYSCardSystem.SmritiCard. The right slot
 * must be filled first, because the left picker filters on the right card's level and guid, and
 * choosing a new right card clears the left. RefreshUI redraws everything from the two guids and
 * caches the costs that OnConfirm later checks. Update watches the DTI_SmritiCard dirty flag to
 * notice a completed operation, plays the success effect, clears the left slot and refreshes after
 * a delay. OnDisable empties both slots, so every reopening starts blank.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class UICardJueXingSmriti : MonoBehaviour
{

	/// <summary>
	/// Guids of the chosen cards, where INVALID_GUID means the slot is empty; RefreshUI, OnConfirm
	/// and both pickers branch on this.
	/// </summary>
	private int m_nGuidL = SYSCardSystem.INVALID_GUID;
	private int m_nGuidR = SYSCardSystem.INVALID_GUID;
	public GameObject m_kBtnLCard;
	public GameObject m_kObjLCardDefault;
	public GameObject m_kBtnRCard;
	public GameObject m_kObjRCardDefault;
	public UILabel m_kLableDiamondOriginalNeed;
	
	public UILabel m_kLabLCardDesc;
	public UILabel m_kLabRCardDesc;
	
	public UILabel m_kLabLCardNotice;
	public UILabel m_kLabRCardNotice;
	
	public UILabel m_kLabNeedSimriti;
	public UILabel m_kLabNeedDiamond;
	
	public GameObject m_kLabActivity;
    
	public GameObject m_kBtnConfirm;
	public UITexture m_kTexConfirm;
	public UITexture m_kTexRedLine;
	public GameObject m_kFxSuccess;
	
	private UIPortraitByGuid m_kHeadLCard;
	private UIPortraitByGuid m_kHeadRCard;
	
	/// <summary>
	/// Card objects looked up by RefreshUI from the guids; they are only as current as the last
	/// refresh, and OnSelectLCard reads m_kCardR from it.
	/// </summary>
	private Card m_kCardL;
	private Card m_kCardR;
	
	/// <summary>
	/// Last seen value of the smriti-card dirty flag; Update compares the live flag against it, so
	/// any change after the panel is created counts as a finished operation.
	/// </summary>
	private int m_nDirtyResult = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);
	
	/// <summary>
	/// Costs computed by RefreshUI when both slots are filled and zero otherwise; OnConfirm checks
	/// resources against these cached values, so every selection change must be followed by a
	/// refresh.
	/// </summary>
	private int m_nNeedSmriti = 0;
	private int m_nNeedDiamond = 0;
	private int m_nOriginalDiamondNeed = 0;

	// Use this for initialization
	void Start ()
	{
		// The activity marker is set here and again in OnEnable, so a reopened panel reflects the
		// current activity state.
		m_kLabActivity.gameObject.SetActive(Singleton<SYSActivitySystem>.Instance().IsActivitySmritiOpen());
		
		UIEventListener.Get(m_kBtnLCard).onClick = OnSelectLCard;
		UIEventListener.Get(m_kBtnRCard).onClick = OnSelectRCard;
		UIEventListener.Get(m_kBtnConfirm).onClick = OnConfirm;
	}
	
	void OnDisable()
	{
		// Clearing both slots on hide means the RefreshUI in the next OnEnable shows the empty
		// defaults.
		m_nGuidL = SYSCardSystem.INVALID_GUID;
		m_nGuidR = SYSCardSystem.INVALID_GUID;
	}
	
	void OnEnable()
	{
		int nDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);
		m_kLabActivity.gameObject.SetActive(Singleton<SYSActivitySystem>.Instance().IsActivitySmritiOpen());
		RefreshUI();
	}
	
	// Update is called once per frame
	void Update ()
	{
		int nDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_SmritiCard);
		// A changed flag means the card data behind the panel was rewritten; only the left slot is
		// cleared, and the right card stays selected.
		if(nDirty != m_nDirtyResult)
		{
			m_nGuidL = SYSCardSystem.INVALID_GUID;
			
			// Switching the effect off and then on restarts it even when it was still active.
			m_kFxSuccess.SetActive(false);
			m_kFxSuccess.SetActive(true);
			AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Smriti, "UIAudio/Smriti01", false, 1f, null);
			// Invoke finds RefreshUI by name after 1.5 seconds, so the effect plays first;
			// renaming RefreshUI would stop this call without a compile error. RefreshUI hides the
			// effect again.
			Invoke("RefreshUI", 1.5f);
			m_nDirtyResult = nDirty;
		}
	}
	
	void OnSelectLCard(GameObject kGo)
	{
		// The left picker needs the right card, because its level filter reads m_kCardR and its
		// guid filter is given m_nGuidR.
		if(SYSCardSystem.INVALID_GUID == m_nGuidR)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Smriti_SelectInCardError);
			return ;
		}
		
		CardFilterController kFilterController = new CardFilterController();
		
		// Left candidates are kept by quality 5, by the right card's JueXing level, by the guid
		// filter holding the right card's guid, and by the free using state. They are then sorted
		// by CA_Zhanli with the small values first.
		CardQualityFilter kCardQualityFilter = new CardQualityFilter(CardQualityFilter.FILTER_TYPE.FT_KEEP);
		
		CardJueXingLevelFilter kJueXingLevelFilter = new CardJueXingLevelFilter(CardJueXingLevelFilter.JUEXING_LEVEL_FILTER_TYPE.SFT_KEEP);
		
		CardUsingFilter kCardUsingFilter = new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP, false);
		
		CardGuidFilter kCardGuidFilter = new CardGuidFilter();
		
		kCardQualityFilter.AddQuality(5);
		
		kJueXingLevelFilter.SetJueXingLevel(m_kCardR.GetJueXingLevel());
		
		kCardGuidFilter.AddGuid(m_nGuidR);
		
		kCardUsingFilter.AddUsingState(ECardUsingState.CUS_Free);
		
		kFilterController.AddFilter(kCardQualityFilter);
		kFilterController.AddFilter(kJueXingLevelFilter);
		kFilterController.AddFilter(kCardGuidFilter);
		kFilterController.AddFilter(kCardUsingFilter);
        
		CardSorter kCardSorter = new CardSorter();
		CardAbilityComparer kCardAbilityComparer = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_SML_IN_FRONT, 0);
		kCardSorter.AddComparer(kCardAbilityComparer);
		
		CardListGenerator kCardListGenerator = new CardListGenerator();
		kCardListGenerator.SetFitlerController(kFilterController);
		kCardListGenerator.SetSorter(kCardSorter);
        
		// ShowSelectCardUI can return null, and in that case no handler is subscribed and nothing
		// changes.
		GameObject kGoSelect = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
		if(kGoSelect == null) { return; }
		UICardSelect kUICardSelect = kGoSelect.GetComponent<UICardSelect>();
		UICardSelect.UICardData tmpdata = new UICardSelect.UICardData();
		tmpdata.commonderid = 1;	
		tmpdata.eType = ECardAbility.CA_JueXing;
		kUICardSelect.SetCommonderId(tmpdata);
		kUICardSelect.m_eventOnCardSelect += OnSelectLCardOK;
		kUICardSelect.m_eventOnCardSelectCancel += OnSelectLCardCancel;
		kUICardSelect.SetParams(kCardListGenerator, ESelectMode.SM_Single, ESelectSortType.SST_None, false, null, false);
	}
	void OnSelectLCardOK(System.Collections.Generic.List<int> kList)
	{
		// An empty result leaves the slot unchanged; only the first guid is used, since the picker
		// runs in single mode.
		if(kList.Count < 1)
		{
			return ;
		}
		m_nGuidL = kList[0];
		RefreshUI();
	}
	void OnSelectLCardCancel(System.Collections.Generic.List<int> kList)
	{
	}
	void OnSelectRCard(GameObject kGo)
	{
		// Unlike the left picker, this one applies no using-state or level filter and does not
		// depend on the other slot.
		CardFilterController kFilterController = new CardFilterController();
		
		CardQualityFilter kCardQualityFilter = new CardQualityFilter(CardQualityFilter.FILTER_TYPE.FT_KEEP);
		
		CardJuexingFilter kCardJuexingFilter = new CardJuexingFilter(CardJuexingFilter.JUEXING_FILTER_TYPE.SFT_KEEP);
		
		CardGuidFilter kCardGuidFilter = new CardGuidFilter();
		
		kCardQualityFilter.AddQuality(5);
		
		if(SYSCardSystem.INVALID_GUID != m_nGuidR)
		{
			//过滤掉右侧的卡牌
			kCardGuidFilter.AddGuid(m_nGuidR);
		}
		
		kFilterController.AddFilter(kCardQualityFilter);
		kFilterController.AddFilter(kCardJuexingFilter);
		kFilterController.AddFilter(kCardGuidFilter);
        
		CardSorter kCardSorter = new CardSorter();
		CardAbilityComparer kCardAbilityComparer = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_SML_IN_FRONT, 0);
		kCardSorter.AddComparer(kCardAbilityComparer);
		
		CardListGenerator kCardListGenerator = new CardListGenerator();
		kCardListGenerator.SetFitlerController(kFilterController);
		kCardListGenerator.SetSorter(kCardSorter);
        
		GameObject kGoSelect = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
		if(kGoSelect == null) { return; }
		UICardSelect kUICardSelect = kGoSelect.GetComponent<UICardSelect>();
		UICardSelect.UICardData tmpdata = new UICardSelect.UICardData();
		tmpdata.commonderid = 1;	
		tmpdata.eType = ECardAbility.CA_JueXing;
		kUICardSelect.SetCommonderId(tmpdata);
		kUICardSelect.m_eventOnCardSelect += OnSelectRCardOK;
		kUICardSelect.m_eventOnCardSelectCancel += OnSelectRCardCancel;
		kUICardSelect.SetParams(kCardListGenerator, ESelectMode.SM_Single, ESelectSortType.SST_None, false, null, false);
	}
	void OnSelectRCardOK(System.Collections.Generic.List<int> kList)
	{
		if(kList.Count < 1)
		{
			return ;
		}
		
		m_nGuidR = kList[0];
		// The left choice was filtered by the old right card's level, so it is cleared and must be
		// picked again.
		m_nGuidL = SYSCardSystem.INVALID_GUID;
		RefreshUI();
	}
	void OnSelectRCardCancel(System.Collections.Generic.List<int> kList)
	{
	}
	
	void RefreshUI()
	{
		// Hides the success effect on every redraw, including the delayed one that Update
		// schedules.
		m_kFxSuccess.gameObject.SetActive(false);
		// The portraits are created on the first refresh and parented under the slot buttons at
		// unit scale and zero offset, then reused on every later refresh.
		if(m_kHeadLCard == null)
		{
			m_kHeadLCard = UICardFactory.GetUIPortraitByGuid();
			m_kHeadLCard.transform.parent = m_kBtnLCard.transform;
			m_kHeadLCard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			m_kHeadLCard.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
		if(m_kHeadRCard == null)
		{
			m_kHeadRCard = UICardFactory.GetUIPortraitByGuid();
			m_kHeadRCard.transform.parent = m_kBtnRCard.transform;
			m_kHeadRCard.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			m_kHeadRCard.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		}
		if(m_nGuidL == SYSCardSystem.INVALID_GUID)
		{
			m_kObjLCardDefault.gameObject.SetActive(true);
			m_kHeadLCard.gameObject.SetActive(false);
			m_kLabLCardDesc.text = ConstString.UI_SmritiNotice01;
			m_kLabLCardNotice.text = ConstString.UI_SmritiNotice03;
		}
		else
		{
			m_kObjLCardDefault.gameObject.SetActive(false);
			m_kHeadLCard.SetGuid(m_nGuidL);
			// FindOneCard's result is used without a null check, so the guid must still name an
			// existing card.
			m_kCardL = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuidL);
			m_kLabLCardDesc.text = string.Format(ConstString.UI_SmritiNotice05, m_kCardL.Name(), m_kCardL.GetJueXingLevel());
			m_kLabLCardNotice.text = ConstString.UI_SmritiNotice03;
		}
		
		if(m_nGuidR == SYSCardSystem.INVALID_GUID)
		{
			m_kObjRCardDefault.gameObject.SetActive(true);
			m_kHeadRCard.gameObject.SetActive(false);
			m_kLabRCardDesc.text = ConstString.UI_SmritiNotice02;
			m_kLabRCardNotice.text = ConstString.UI_SmritiNotice04;
		}
		else
		{
			m_kObjRCardDefault.gameObject.SetActive(false);
			m_kHeadRCard.SetGuid(m_nGuidR);
			m_kCardR = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuidR);
			m_kLabRCardDesc.text = string.Format(ConstString.UI_SmritiNotice05, m_kCardR.Name(), m_kCardR.GetJueXingLevel());
			m_kLabRCardNotice.text = ConstString.UI_SmritiNotice04;
		}
		
		if(m_nGuidL != SYSCardSystem.INVALID_GUID && m_nGuidR != SYSCardSystem.INVALID_GUID)
		{
			// nHighLevel and nLowLevel are the larger and smaller of the two levels. With left 3
			// and right 5 the notices read (3, 3) and (5, 5). With left 5 and right 3 they read
			// (5, 3) and (3, 5).
			int nHighLevel = (m_kCardL.GetJueXingLevel() <= m_kCardR.GetJueXingLevel()) ? m_kCardR.GetJueXingLevel() : m_kCardL.GetJueXingLevel();
			int nLowLevel = (m_kCardL.GetJueXingLevel() >= m_kCardR.GetJueXingLevel()) ? m_kCardR.GetJueXingLevel() : m_kCardL.GetJueXingLevel();
			    
			m_kLabLCardNotice.text = string.Format(ConstString.UI_SmritiNotice06, m_kCardL.GetJueXingLevel(), nLowLevel);
			m_kLabRCardNotice.text = string.Format(ConstString.UI_SmritiNotice06, m_kCardR.GetJueXingLevel(), nHighLevel);
		}
		if(m_nGuidL != SYSCardSystem.INVALID_GUID && m_nGuidR != SYSCardSystem.INVALID_GUID)
		{
	
			// The base diamond cost is taken from the right card with a count of 1.
			// GetSmritiReelDiamond then splits it into the scroll count and the diamonds still
			// needed, and both are cached for OnConfirm.
			SYSCardSystem.GetSmritiNeedDiamond(m_kCardR, 1, out m_nOriginalDiamondNeed, ECardSmritiType.CST_JUEXING_CHANGE);
			Singleton<SYSCardSystem>.Instance().GetSmritiReelDiamond(m_nOriginalDiamondNeed, out m_nNeedSmriti, out m_nNeedDiamond);											
			
			m_kLabNeedSimriti.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nNeedSmriti, ERewardType.RT_SmritiReel, 0);
			m_kLabNeedDiamond.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nNeedDiamond, ERewardType.RT_Money, 0);
		}
		else
		{
			// Resetting to zero keeps the labels and OnConfirm from using the figures of an
			// earlier pair.
			m_nNeedSmriti = 0;
			m_nNeedDiamond = 0;
			m_kLabNeedSimriti.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nNeedSmriti, ERewardType.RT_SmritiReel, 0);
			m_kLabNeedDiamond.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nNeedDiamond, ERewardType.RT_Money, 0);
		}
		
		// With either slot empty the button gets its finished-state texture, and the
		// original-price label and strike line are hidden.
		if(SYSCardSystem.INVALID_GUID == m_nGuidL || SYSCardSystem.INVALID_GUID == m_nGuidR)
		{
			string strTex = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Finish);
			RenderUtility.LoadUITexture(m_kTexConfirm, strTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			SYSInfoSystem.Instance().RefreshObj(m_kTexConfirm.gameObject);
			m_kLableDiamondOriginalNeed.gameObject.SetActive(false);
			m_kTexRedLine.gameObject.SetActive(false);
		}
		else
		{
			string strTex = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Nomral);
			RenderUtility.LoadUITexture(m_kTexConfirm, strTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
			SYSInfoSystem.Instance().RefreshObj(m_kTexConfirm.gameObject);
			
			// The original-price label and red line are only switched on while the activity is
			// open, but their text and width are updated whenever the base cost is positive.
			if(0 < m_nOriginalDiamondNeed)
			{
				if(Singleton<SYSActivitySystem>.Instance().IsActivitySmritiOpen())
				{
					m_kLableDiamondOriginalNeed.gameObject.SetActive(true);
					m_kTexRedLine.gameObject.SetActive(true);
				}
				
				m_kLableDiamondOriginalNeed.text = string.Format(ConstString.UI_Smriti_Original_Need, m_nOriginalDiamondNeed);
				// The regex strips every bracketed [...] segment so that only visible characters
				// are counted. The line width is (length − 5) × 17 + 50, so 12 visible characters
				// give 7 × 17 + 50 = 169.
				Regex sortQ = new Regex(@"\[[^\[]*\]");
				int len = (((sortQ.Replace(m_kLableDiamondOriginalNeed.text, string.Empty).Length) - 5) * 17) + 50;
				
				m_kTexRedLine.transform.localScale = new Vector3(len, 3, 1.0f);
			}
		}
		
	}
	
	void OnConfirm(GameObject kGo)
	{
		// The right slot is checked first, matching the order the pickers require, and then the
		// left.
		if(m_nGuidR == SYSCardSystem.INVALID_GUID)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Smriti_SelectInCardError);
			return ;
		}
		if(m_nGuidL == SYSCardSystem.INVALID_GUID)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Smriti_SelectOutCardError);
			return ;
		}
		
		// CheckResource returns an empty string when enough is held and a message otherwise; the
		// first shortfall is shown and stops the confirm.
		string strParam = SYSInfoSystem.Instance().CheckResource(m_nNeedSmriti, ERewardType.RT_SmritiReel, 0);	
		if(string.Empty != strParam)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(strParam);
			return ;
		}
		
		string strParam2 = SYSInfoSystem.Instance().CheckResource(m_nNeedDiamond, ERewardType.RT_Money, 0);	
		if(string.Empty != strParam2)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(strParam2);
			return ;
		}
		
		// The operation runs only from the dialog's confirm handler, while cancel just closes the
		// dialog.
		GameObject kGoConfirmUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_SmritiNotice07);
		kGoConfirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnSmritiConfirm;
		kGoConfirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnSmritiCancel;
	}
	void OnSmritiConfirm()
	{
		// The UI is not changed here; Update notices completion through the dirty flag.
		Singleton<SYSCardSystem>.Instance().SmritiCard(m_nGuidR, m_nGuidL, 1, 3);
	}
	void OnSmritiCancel()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}
}
