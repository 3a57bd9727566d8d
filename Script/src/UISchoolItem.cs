/*
 * Drives one training slot of the school panel and shows it as locked, free or in use, based on
 * the SchoolFieldInfo handed to SetData. SetData stores the slot index and data, then calls
 * RefreshUI. RefreshUI creates the runtime buttons through InitButton and switches between the
 * lock, free and using groups. While a card trains, Update counts down against server time every
 * frame and swaps the finish-now and cancel buttons for a finish-confirm button once the end time
 * passes. Adding a card, unlocking, cancelling and finishing early each check resources and ask
 * for confirmation. Each then sends a SYSSchool op request whose first element is the slot index.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

public class UISchoolItem : UIScriptBase
{
	/// <summary>
	/// OnAddCard asks this panel for the guids already picked, so they can be fed to the selector's
	/// guid filter.
	/// </summary>
	public UISchool m_kPanelSchool;

	public GameObject m_kObjFree;

	public GameObject m_kBtnAddCard;

	public UILabel m_kLabNoticeFree;

	public UILabel m_kLabNeedResCount;

	public UITexture m_kTexResIcon;

	public GameObject m_kObjUsing;

	public UILabel m_kLabNoticeUsing;

	public UILabel m_kLabNoticeTime;

	/// <summary>
	/// The portrait and the button fields below are not assigned in the inspector. InitButton and
	/// OnShowFinishButton create them on first use.
	/// </summary>
	private UIPortraitByGuid m_kHead;

	private UICommonButton m_kBtnFinishNow;

	private UICommonButton m_kBtnCancel;

	private UICommonButton m_kBtnFinishConfirm;

	public GameObject m_kObjFinish;

	public UILabel m_kLabNoticeFinish;

	public GameObject m_kObjLock;

	private UICommonButton m_kBtnLock;

	/// <summary>
	/// Guid picked in the card selector by SelectSchoolCard and sent with the train request.
	/// SetData resets it to INVALID_GUID each time.
	/// </summary>
	private int m_nGuid = SYSCardSystem.INVALID_GUID;

	/// <summary>
	/// Server state of this slot. A null value is treated as a locked slot by RefreshUI.
	/// </summary>
	private SchoolFieldInfo m_kData;

	private SchoolFieldInfo m_kTmpData;

	/// <summary>
	/// SetData and OnAddCard both read row 1 of CSVSchoolConf, so every slot uses the same unlock
	/// and training costs.
	/// </summary>
	private CSVSchoolConf.Item m_kItemConf;

	/// <summary>
	/// Slot position. It is the first element of every op request this item sends.
	/// </summary>
	private int m_nIndex;

	/// <summary>
	/// Set once the finish message is broadcast, so Update stops calling OnShowFinishButton.
	/// RefreshUI clears it when it sets up a running training.
	/// </summary>
	private bool m_bHasFinishTrain;

	private void Start()
	{
		UIEventListener.Get(this.m_kBtnAddCard).onClick = new UIEventListener.VoidDelegate(this.OnAddCard);
	}

	/// <summary>
	/// Remaining seconds are the end time minus server time, both cast to int. For example, end
	/// 1000 and server 940 show 60 seconds formatted. End 1000 and server 1005 give -5, which is
	/// clamped to 0 and shows the finished state.
	/// </summary>
	private void Update()
	{
		if (this.m_kData != null && this.m_kData.iTrainEndTime > 0u)
		{
			int num = (int)this.m_kData.iTrainEndTime - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
			if (num <= 0)
			{
				num = 0;
				// Until the finish request is sent, this runs every frame. OnShowFinishButton
				// creates its button only once and only re-toggles visibility afterwards.
				if (!this.m_bHasFinishTrain)
				{
					this.OnShowFinishButton();
				}
				this.m_kLabNoticeUsing.text = ConstString.UI_School_State3;
				this.m_kLabNoticeTime.text = UT_TimeSystem.GetFormatTime(0uL);
			}
			else
			{
				this.m_kLabNoticeUsing.text = ConstString.UI_School_Notice19;
				// On a LAN connection the card id is appended to the notice text.
				if (SYSServerSystem.Instance().BeConnectLan)
				{
					this.m_kLabNoticeUsing.text += this.m_kData.iCardId;
				}
				this.m_kLabNoticeTime.text = UT_TimeSystem.GetFormatTime((ulong)((long)num));
			}
		}
		else
		{
			// With no data or no end time, both labels are blanked.
			this.m_kLabNoticeUsing.text = string.Empty;
			this.m_kLabNoticeTime.text = string.Empty;
		}
	}

	/// <summary>
	/// Before opening the selector, checks the training cost. If it is short, shows the
	/// CheckResource message plus a line with the required count and a resource name. Otherwise
	/// opens the single-select card picker. The picker keeps quality 5 cards, adds the panel's
	/// picked guids to a guid filter, and sorts by the CA_Zhanli ability, largest first. The choice
	/// comes back through SelectSchoolCard.
	/// </summary>
	private void OnAddCard(GameObject kGo)
	{
		if (this.m_kItemConf == null)
		{
			return;
		}
		string text = SYSInfoSystem.Instance().CheckResource(this.m_kItemConf.sTrainCostRes);
		if (!string.IsNullOrEmpty(text))
		{
			ResData resData = SYSInfoSystem.Instance().FillResData(this.m_kItemConf.sTrainCostRes);
			string text2 = "\n" + string.Format(ConstString.UI_School_Notice25, resData.nCount, SYSInfoSystem.Instance().GetResourceName(ERewardType.RG_NORMAL, 72, 0, 0));
			SYSInfoSystem.Instance().AddUIMessageNotice(text + text2);
			return;
		}
		GameObject gameObject = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
		if (gameObject == null)
		{
			return;
		}
		UICardSelect component = gameObject.GetComponent<UICardSelect>();
		// Subscribes on the component returned for this opening of the selector.
		component.m_eventOnCardSelect += new OnListItemSelect(this.SelectSchoolCard);
		CardFilterController cardFilterController = new CardFilterController();
		CardCommonFilter cardCommonFilter = new CardCommonFilter(CardCommonFilter.COMMON_FILTER_TYPE.CFT_KEEP);
		cardCommonFilter.AddCommon(0);
		CardQualityFilter cardQualityFilter = new CardQualityFilter(CardQualityFilter.FILTER_TYPE.FT_KEEP);
		CardGuidFilter cardGuidFilter = new CardGuidFilter();
		CSVSchoolConf.Item item = CSVSchoolConf.Instance().GetItem(1);
		if (item == null)
		{
			return;
		}
		// The loop bounds make quality 5 the only quality added to the filter.
		for (int i = 5; i <= 5; i++)
		{
			cardQualityFilter.AddQuality(i);
		}
		List<int> selectedGuid = this.m_kPanelSchool.GetSelectedGuid();
		if (selectedGuid == null)
		{
			return;
		}
		for (int j = 0; j < selectedGuid.Count; j++)
		{
			cardGuidFilter.AddGuid(selectedGuid[j]);
		}
		cardFilterController.AddFilter(cardQualityFilter);
		cardFilterController.AddFilter(cardCommonFilter);
		cardFilterController.AddFilter(cardGuidFilter);
		CardSorter cardSorter = new CardSorter();
		CardAbilityComparer comparer = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT, 0);
		cardSorter.AddComparer(comparer);
		CardListGenerator cardListGenerator = new CardListGenerator();
		cardListGenerator.SetFitlerController(cardFilterController);
		cardListGenerator.SetSorter(cardSorter);
		UICardSelect.UICardData uICardData = new UICardSelect.UICardData();
		uICardData.eType = ECardAbility.CA_School;
		uICardData.commonderid = 1;
		component.SetCommonderId(uICardData);
		component.SetParams(cardListGenerator, ESelectMode.SM_Single, ESelectSortType.SST_None, false, null, false);
	}

	/// <summary>
	/// Selector callback. An empty or null list is ignored, and otherwise only the first guid is
	/// used. OnStartTrain then rechecks resources and asks for confirmation.
	/// </summary>
	private void SelectSchoolCard(List<int> kList)
	{
		if (kList == null || kList.Count < 1)
		{
			return;
		}
		this.m_nGuid = kList[0];
		this.OnStartTrain();
	}

	/// <summary>
	/// Train request payload is [slot index, picked guid].
	/// </summary>
	private void OnSelectReqOk()
	{
		List<int> list = new List<int>();
		list.Add(this.m_nIndex);
		list.Add(this.m_nGuid);
		Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_Train, list);
	}

	private void OnSelectReqCancel()
	{
	}

	/// <summary>
	/// Reloads config row 1 on every call. If the row is missing, the method logs and returns
	/// before storing kData, so the previous m_kData and UI stay as they were.
	/// </summary>
	public void SetData(SchoolFieldInfo kData, int nIndex)
	{
		this.m_nIndex = nIndex;
		base.gameObject.SetActive(true);
		this.m_nGuid = SYSCardSystem.INVALID_GUID;
		this.m_kItemConf = CSVSchoolConf.Instance().GetItem(1);
		if (this.m_kItemConf == null)
		{
			SYSInfoSystem.Instance().ShowDebugInfo("school config csv error!");
			return;
		}
		this.m_kData = kData;
		this.RefreshUI();
	}

	/// <summary>
	/// True when there is no data or the slot holds no card. Locked slots also return true, since
	/// their data is null.
	/// </summary>
	public bool CheckSchoolState()
	{
		return this.m_kData == null || this.m_kData.iCardId == SYSCardSystem.INVALID_GUID;
	}

	public int GetIndex()
	{
		return this.m_nIndex;
	}

	/// <summary>
	/// Chooses one of three states. Null data shows the lock group. A valid card id with a positive
	/// end time shows the using group. Anything else shows the free group.
	/// </summary>
	private void RefreshUI()
	{
		if (this.m_kItemConf == null)
		{
			SYSInfoSystem.Instance().ShowDebugInfo("school config null");
			return;
		}
		this.InitButton();
		this.m_kObjFinish.SetActive(false);
		if (this.m_kData == null)
		{
			this.m_kObjLock.SetActive(true);
			this.m_kObjUsing.SetActive(false);
			this.m_kObjFree.SetActive(false);
			// The unlock button displays nUnlockDiamond as an RT_Money cost.
			this.m_kBtnLock.SetButtonState(this.m_kItemConf.nUnlockDiamond, ERewardType.RT_Money, 0);
			this.m_kHead.gameObject.SetActive(false);
			this.m_kBtnAddCard.gameObject.SetActive(true);
			return;
		}
		int iCardId = this.m_kData.iCardId;
		if (iCardId != SYSCardSystem.INVALID_GUID && (int)this.m_kData.iTrainEndTime > 0)
		{
			this.m_kObjLock.SetActive(false);
			this.m_kObjUsing.SetActive(true);
			this.m_kObjFree.SetActive(false);
			if (this.m_kBtnFinishConfirm != null)
			{
				this.m_kBtnFinishConfirm.gameObject.SetActive(false);
			}
			if (this.m_kBtnCancel != null)
			{
				this.m_kBtnCancel.gameObject.SetActive(true);
			}
			if (this.m_kBtnFinishNow != null)
			{
				this.m_kBtnFinishNow.gameObject.SetActive(true);
			}
			this.m_kHead.SetGuid(iCardId);
			this.m_kBtnAddCard.gameObject.SetActive(false);
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(iCardId);
			if (card == null)
			{
				SYSInfoSystem.Instance().ShowDebugInfo("card is not exist,guid = " + iCardId);
			}
			else
			{
				// If the training has already ended at refresh time, the finish button is shown.
				// The next check then returns early, skipping the finish-now cost label and the
				// flag reset.
				int num = (int)this.m_kData.iTrainEndTime - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
				if (num <= 0 && this.m_kData.iTrainEndTime > 0u)
				{
					this.OnShowFinishButton();
				}
				if ((int)this.m_kData.iTrainEndTime - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime() <= 0 || this.m_kData.iTrainEndTime <= 0u)
				{
					Debug.Log("school: time end,should not go here");
					return;
				}
				// The finish-now price is derived from the end time by SYSSchool. Clearing the
				// flag lets Update show the finish button again when this training ends.
				this.m_kBtnFinishNow.SetButtonState(Singleton<SYSSchool>.Instance().GetFinishAtOnceCost((int)this.m_kData.iTrainEndTime));
				this.m_bHasFinishTrain = false;
			}
		}
		else
		{
			this.m_kObjLock.SetActive(false);
			this.m_kObjUsing.SetActive(false);
			this.m_kObjFree.SetActive(true);
			// The head is hidden and the add button shown only while no card is picked. SetData
			// always resets m_nGuid, so this holds after each SetData.
			if (this.m_nGuid == SYSCardSystem.INVALID_GUID)
			{
				this.m_kHead.gameObject.SetActive(false);
				this.m_kBtnAddCard.gameObject.SetActive(true);
				this.m_kLabNoticeFree.text = ConstString.UI_School_State1;
			}
			// Cost count and icon come from sTrainCostRes. Missing kParam entries default to 0.
			ResData resData = SYSInfoSystem.Instance().FillResData(this.m_kItemConf.sTrainCostRes);
			this.m_kLabNeedResCount.text = resData.nCount.ToString();
			int nParam = (resData.kParam.Count <= 0) ? 0 : resData.kParam[0];
			int nParam2 = (resData.kParam.Count <= 1) ? 0 : resData.kParam[1];
			string resourceTextureName = SYSInfoSystem.Instance().GetResourceTextureName(resData.eType, 0, nParam, nParam2);
			RenderUtility.LoadUITexture(this.m_kTexResIcon, resourceTextureName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
		}
	}

	/// <summary>
	/// Creates the portrait and the three buttons only on first call. Positions are local offsets
	/// inside the parent group. The unlock button sits under m_kObjLock. Finish-now (y -37) and
	/// cancel (y 35.5) sit under m_kObjUsing.
	/// </summary>
	private void InitButton()
	{
		if (this.m_kHead == null)
		{
			this.m_kHead = UICardFactory.GetUIPortraitByGuid();
			UIManager.AddChild(base.gameObject, this.m_kHead.gameObject);
			this.m_kHead.transform.localPosition = new Vector3(-80f, 0f, -9f);
			this.m_kHead.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		}
		if (this.m_kBtnLock == null)
		{
			Vector3 localPos = new Vector3(130f, -20f, -5f);
			this.m_kBtnLock = Singleton<UIManager>.Instance().GetCommonButton(this.m_kObjLock, localPos);
			this.m_kBtnLock.SetStaticData(EButtonBgType.EBBT_NormalYellow, new UICommonButton.OnClickButton(this.OnUnlockSchool), ConstString.UI_Weapon_Smelt_Unlock, string.Empty, string.Empty, false);
		}
		if (this.m_kBtnFinishNow == null)
		{
			Vector3 localPos2 = new Vector3(330f, -37f, -5f);
			this.m_kBtnFinishNow = Singleton<UIManager>.Instance().GetCommonButton(this.m_kObjUsing, localPos2);
			this.m_kBtnFinishNow.SetStaticData(EButtonBgType.EBBT_NormalYellow, new UICommonButton.OnClickButton(this.OnFinishTrainAtOnce), ConstString.UI_School_Notice01, string.Empty, string.Empty, false);
		}
		if (this.m_kBtnCancel == null)
		{
			Vector3 localPos3 = new Vector3(330f, 35.5f, -5f);
			this.m_kBtnCancel = Singleton<UIManager>.Instance().GetCommonButton(this.m_kObjUsing, localPos3);
			this.m_kBtnCancel.SetStaticData(EButtonBgType.EBBT_NormalYellow, new UICommonButton.OnClickButton(this.OnCancelSkill), ConstString.UI_School_Notice06, string.Empty, string.Empty, false);
		}
	}

	private void OnShowFinishButton()
	{
		if (this.m_kBtnFinishConfirm == null)
		{
			// Placed at y 0, between the finish-now and cancel buttons, which are hidden below.
			Vector3 localPos = new Vector3(330f, 0f, -5f);
			this.m_kBtnFinishConfirm = Singleton<UIManager>.Instance().GetCommonButton(this.m_kObjUsing, localPos);
			this.m_kBtnFinishConfirm.SetStaticData(EButtonBgType.EBBT_NormalYellow, new UICommonButton.OnClickButton(this.OnReqFinishTrain), ConstString.UI_School_Notice26, string.Empty, string.Empty, false);
		}
		this.m_kBtnFinishConfirm.gameObject.SetActive(true);
		this.m_kBtnFinishConfirm.SetFxShow(true);
		if (this.m_kBtnFinishNow != null)
		{
			this.m_kBtnFinishNow.gameObject.SetActive(false);
		}
		if (this.m_kBtnCancel != null)
		{
			this.m_kBtnCancel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Does not call SYSSchool directly. It broadcasts MN_RecSchoolFinish with card id, skill id
	/// and slot index. The flag is set first so Update stops re-showing the finish button.
	/// </summary>
	private void OnReqFinishTrain()
	{
		if (this.m_kData == null)
		{
			return;
		}
		this.m_bHasFinishTrain = true;
		int iCardId = this.m_kData.iCardId;
		int skillId = (int)this.m_kData.iSkillId;
		MessageHelper.Broadcast<int, int, int>(MessageName.MN_RecSchoolFinish, iCardId, skillId, this.m_nIndex);
	}

	/// <summary>
	/// Resources are checked again because time may pass between opening the picker and choosing.
	/// The card must still be found to build the confirmation text with its name.
	/// </summary>
	private void OnStartTrain()
	{
		string text = SYSInfoSystem.Instance().CheckResource(this.m_kItemConf.sTrainCostRes);
		if (!string.IsNullOrEmpty(text))
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(text);
			return;
		}
		string text2 = string.Empty;
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(this.m_nGuid);
		if (card == null)
		{
			return;
		}
		text2 = string.Format(ConstString.UI_School_Notice10, card.Name());
		Singleton<UIManager>.Instance().ShowConfirmAskUI(text2, new UIMessageBoxConfirm.OnConfirm(this.OnSelectReqOk), new UIMessageBoxConfirm.OnCancel(this.OnSelectReqCancel));
	}

	/// <summary>
	/// Compares reserved int slot 0 of PlayerData with nUnlockZhanliLimit. For example, a limit of
	/// 5000 against 4200 shows a notice naming 5000. Then the diamond cost is checked, and only
	/// after confirmation is ESO_Unlock sent.
	/// </summary>
	private void OnUnlockSchool()
	{
		if (this.m_kItemConf == null)
		{
			return;
		}
		int nUnlockZhanliLimit = this.m_kItemConf.nUnlockZhanliLimit;
		if (PlayerData.Instance().GetReservedInt32Value(0) < nUnlockZhanliLimit)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountry_Notice75, nUnlockZhanliLimit));
			return;
		}
		string text = SYSInfoSystem.Instance().CheckResource(this.m_kItemConf.nUnlockDiamond, ERewardType.RT_Money, 0);
		if (!string.IsNullOrEmpty(text))
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(text);
			return;
		}
		Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_School_Notice09, new UIMessageBoxConfirm.OnConfirm(this.OnReqUnlock), null);
	}

	/// <summary>
	/// The cost is recomputed at click time from the end time, so it can differ from the label set
	/// at the last RefreshUI. The resource name uses up to three kParam entries, each defaulting to
	/// 0.
	/// </summary>
	private void OnFinishTrainAtOnce()
	{
		if (this.m_kItemConf == null || this.m_kData == null)
		{
			return;
		}
		string finishAtOnceCost = Singleton<SYSSchool>.Instance().GetFinishAtOnceCost((int)this.m_kData.iTrainEndTime);
		string text = SYSInfoSystem.Instance().CheckResource(finishAtOnceCost);
		if (!string.IsNullOrEmpty(text))
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(text);
			return;
		}
		ResData resData = SYSInfoSystem.Instance().FillResData(finishAtOnceCost);
		int nParam = (resData.kParam.Count <= 0) ? 0 : resData.kParam[0];
		int nParam2 = (resData.kParam.Count <= 1) ? 0 : resData.kParam[1];
		int nParam3 = (resData.kParam.Count <= 2) ? 0 : resData.kParam[2];
		string resourceName = SYSInfoSystem.Instance().GetResourceName(resData.eType, nParam, nParam2, nParam3);
		Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_School_Notice33, resData.nCount, resourceName), new UIMessageBoxConfirm.OnConfirm(this.OnReqFinishTrainAtOnce), null);
	}

	private void OnCancelSkill()
	{
		// ESO_CancelTrain is sent only after the player confirms.
		Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_School_Notice12, new UIMessageBoxConfirm.OnConfirm(this.OnReqCancelSkill), null);
	}

	private void OnReqCancelSkill()
	{
		List<int> list = new List<int>();
		list.Add(this.m_nIndex);
		Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_CancelTrain, list);
	}

	private void OnReqFinishTrainAtOnce()
	{
		List<int> list = new List<int>();
		list.Add(this.m_nIndex);
		Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_TrainEndAtOnce, list);
	}

	private void OnReqUnlock()
	{
		List<int> list = new List<int>();
		list.Add(this.m_nIndex);
		Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_Unlock, list);
	}
}
