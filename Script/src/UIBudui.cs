/*
 * Drives a full-screen Unity panel that shows the commander cards of the active troop plan in five
 * slots, along with a large card view and one of three side panels (card detail, weapon or
 * SuiCong). Through it the player picks commanders, equips or removes weapons, renames the plan
 * and opens related screens. Start wires the click handlers and calls Init, and almost every
 * handler then ends in RrefreshUI. RrefreshUI lazily builds buttons and portraits, rebuilds
 * m_nGuidList from the using plan and resolves m_nGuid from m_nCurSelectIndex. Update polls three
 * dirty counters (troops, magic weapons, plan) and refreshes whenever one changes. The selection
 * state in m_nCurSelectIndex, m_nGuid and nChangeCardIndex is shared by the slot, arrow and
 * selection-callback handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

public class UIBudui : UIScriptBase
{
    /// <summary>
    /// Number of portrait slots built and filled by RrefreshUI, which indexes
    /// m_kBtnWarriorSelectList, m_kWarriorSpriteList and troops by slot. Each of those must
    /// therefore hold at least this many entries. Other loops in this class hardcode 5 instead of
    /// using this constant.
    /// </summary>
    private const int Max_Budui_Count = 5;
    private UICommonButton m_kBtnApplyTroop = null;
    private UICommonButton m_kBtnOperation = null;
    private UICommonButton m_kBtnDetail = null;
    private UICommonButton m_kBtnSuiCong = null;
    private UICommonButton m_kBtnWeapon = null;
    public GameObject m_kBtnChangeWeapon1 = null;
    public GameObject m_kBtnChangeWeapon2 = null;
    public GameObject m_kBtnDefaultWeaponObj = null;
    public GameObject m_kBtnWeaponManager = null;
    public GameObject m_kAnchor = null;
    public GameObject m_kObjDetail = null;
    public GameObject m_kBtnLeft = null;
    public GameObject m_kBtnRight = null;
    public UIBuduiSuicong m_kPanelSuiCong = null;
    private UICardDetail m_kPanelDetail = null;
    public UIWeaponSelectDetail m_kPanelWeaponDetail = null;
    private UIWeaponOperation m_kUIWeaponOperation = null;
    public GameObject m_kPanelWeapon = null;
    public GameObject m_kBtnChangeTroop = null;
    public GameObject m_kBtnChangeTroopName = null;
    public UILabel m_kLabTroopName = null;
    public GameObject m_kPanelTroop = null;

    private UIPlayerCard m_kBigCard = null;

    public List<GameObject> m_kBtnWarriorSelectList = new List<GameObject>();
    List<UIPortraitByGuid> m_kCardPortraitList = new List<UIPortraitByGuid>();
    public List<UISprite> m_kWarriorSpriteList = new List<UISprite>();

    List<int> m_nGuidList = new List<int>();
    /// <summary>
    /// Index into m_nGuidList of the highlighted slot; -1 means nothing is chosen yet, and the next
    /// RrefreshUI then picks the first filled slot.
    /// </summary>
    public int m_nCurSelectIndex = -1;
    /// <summary>
    /// Guid of the selected commander card, resolved from m_nCurSelectIndex by RrefreshUI; the
    /// weapon, detail and operation handlers all act on it.
    /// </summary>
    private int m_nGuid = 0;
    /// <summary>
    /// The three counters below are snapshots taken when the component is constructed; Update
    /// compares them with the live values to detect changes.
    /// </summary>
    int m_nCardDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
    int m_nDecFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
    int m_nPlanDrity = Singleton<SYSBuduiSystem>.Instance().GetDirty();
    /// <summary>
    /// Passed inverted to ShowSelectCardUI; GuideBuduiSelect sets it to true and nothing here
    /// resets it.
    /// </summary>
    bool m_bGuideBuduiSelectFlag = false;
    SCDataTroops m_kDataTroop = null;

    private Vector3 vIconOffset = new Vector3(15f, 0, 5);

    void Start()
    {
        UIEventListener.Get(m_kBtnWeaponManager).onClick = OnButtonClick;
        for (int i = 0; i < m_kBtnWarriorSelectList.Count; ++i)
        {
            // All slot buttons share one handler, which finds the clicked slot by comparing the
            // sender with each list entry.
            UIEventListener.Get(m_kBtnWarriorSelectList[i]).onClick = ShowCardSelectUI;
        }
        UIEventListener.Get(m_kBtnChangeWeapon1).onClick = OnChangeWeapon;
        UIEventListener.Get(m_kBtnChangeWeapon2).onClick = OnChangeWeapon;
        UIEventListener.Get(m_kBtnChangeTroop).onClick = OnChangeTroop;
        UIEventListener.Get(m_kBtnChangeTroopName).onClick = OnChangeTroopName;
        // Both arrows share OnChangeCard, which tells them apart by comparing the sender with
        // m_kBtnLeft.
        UIEventListener.Get(m_kBtnRight).onClick = OnChangeCard;
        UIEventListener.Get(m_kBtnLeft).onClick = OnChangeCard;
        Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        Init();
    }

    void OnEnable()
    {
        if (m_kPanelDetail != null)
        {
            // Unity calls OnEnable before Start, so on the first enable this panel is still null
            // and only the refresh runs, before Init. On later re-enables the detail view is
            // reloaded for the current card.
            m_kPanelDetail.SetCardData(Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid), m_nGuid, null, true);
        }
        RrefreshUI();
    }

    public void OnChangeWeapon(GameObject kGo)
    {
        OnSelectWeapon();
    }

    void Update()
    {
        // Each counter is checked on its own, so if two change in the same frame RrefreshUI runs
        // more than once.
        int nDirtyCheck = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
        if (m_nCardDirtyflag != nDirtyCheck)
        {
            m_nCardDirtyflag = nDirtyCheck;
            RrefreshUI();
        }
        int nDecCheck = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
        if (m_nDecFlag != nDecCheck)
        {
            m_nDecFlag = nDecCheck;
            RrefreshUI();
        }

        int nPlanDirty = Singleton<SYSBuduiSystem>.Instance().GetDirty();
        if (m_nPlanDrity != nPlanDirty)
        {
            m_nPlanDrity = nPlanDirty;
            RrefreshUI();
        }
    }

    public void OnButtonClick(GameObject kGo)
    {
        // With no commander selected, every action here stops with a notice.
        if (m_nGuid == SYSCardSystem.INVALID_GUID)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_BUDUI_NotSelect);
            return;
        }

        if (kGo == m_kBtnWeaponManager)
        {
            // Looks up the troop that m_nGuid commands; without one there is no weapon to operate
            // on.
            SCDataTroops.OneTroop troop = SYSBuduiSystem.GetOneTroop(m_nGuid);
            if (troop == null)
            {
                return;
            }

            MagicWeapon kWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(troop.magicweaponguid);
            if (kWeapon == null)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Budui_NoWeapon);
                return;
            }
            ShowUIWeaponOperation(kWeapon);
        }
    }

    public void OnSelectWeapon()
    {
        Card pkCard = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid);

        if (pkCard == null)
        {
            return;
        }

        // The card's table row supplies the weapon types it may use, which become the first
        // filter.
        CSVCard.Item pkItem = CSVCard.Instance().GetItem(pkCard.GetCsvId());

        if (pkItem == null)
        {
            return;
        }

        MagicWeaponFilterController pkFilterController = new MagicWeaponFilterController();
        pkFilterController.AddFilter(new MagicWeaponTypeFilter(pkItem.arrWeaponType), true);

        // Finds the troop slot this card commands and, if that slot already holds a weapon, adds a
        // guid filter for that weapon; the scan stops at the first match.
        for (int i = 0; i < 5; ++i)
        {
            SCDataTroops pkSCTroop = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
            if (m_nGuid == pkSCTroop.troops[i].commandercardguid && pkSCTroop.troops[i].magicweaponguid != 0)
            {
                pkFilterController.AddFilter(new MagicWeaponGuidFilter(pkSCTroop.troops[i].magicweaponguid), false);
                break;
            }
        }

        // Copies the weapon collection into a new list so that the filter run and the sort work on
        // the copy.
        List<MagicWeapon> pkWeaponList = new List<MagicWeapon>();
        pkWeaponList.AddRange(Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Values);

        pkFilterController.Run(pkWeaponList);

        MagicWeaponSort pkWeaponSorter = new MagicWeaponSort();
        pkWeaponSorter.Sort(pkWeaponList, false);

        // When the card already has a weapon, a placeholder built from zeros goes first in the
        // list; choosing guid 0 later reaches the DequipWeapon branch of SendEquWeaponRequest.
        if (Singleton<SYSMagicWeapon>.Instance().GetCardEquipedWeapon(m_nGuid) != 0)
        {
            pkWeaponList.Insert(0, new MagicWeapon(0, 0, 0, false, false, false));
        }

        GameObject _w = Singleton<UIManager>.Instance().ShowSelectWeaponUI();
        if (_w == null)
        {
            return;
        }

        UIWeaponList pkUIWeaponList = _w.GetComponent<UIWeaponList>();
        pkUIWeaponList.SetWeaponList(pkWeaponList, string.Empty);
        pkUIWeaponList.gameObject.SetActive(true);

        // The handler is attached with += every time this method runs.
        pkUIWeaponList.m_eventOnWeaponSelect += onSelectWeaponOK;
    }

    void onSelectWeaponOK(List<int> nCardList)
    {
        // Only the first selected guid is used; an empty selection does nothing.
        if (nCardList.Count <= 0)
        {
            return;
        }

        // Finds the troop slot this card commands and sends the request for that slot; if the card
        // commands no slot, nothing is sent.
        for (int i = 0; i < 5; ++i)
        {
            SCDataTroops pkSCTroop = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
            if (m_nGuid == pkSCTroop.troops[i].commandercardguid)
            {
                SendEquWeaponRequest(i, nCardList[0]);
                return;
            }
        }
    }

    /// <summary>
    /// nIndex is a troop slot 0..4. A nGuid of 0 removes the slot's weapon; any other value equips
    /// that weapon.
    /// </summary>
    public void SendEquWeaponRequest(int nIndex, int nGuid)
    {
        if (nGuid != 0)
        {
            MagicWeapon pkMW = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(nGuid);
            if (pkMW == null)
            {
                return;
            }
            // Rejects a weapon already on any troop slot, including this one, and shows a notice
            // instead of sending.
            for (int i = 0; i < 5; ++i)
            {
                SCDataTroops pkSCTroop = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
                if (nGuid == pkSCTroop.troops[i].magicweaponguid)
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Weapon_IsEquip);
                    return;
                }
            }

            Singleton<SYSMagicWeapon>.Instance().EquipWeapon(nIndex, nGuid);
        }
        else
        {
            Singleton<SYSMagicWeapon>.Instance().DequipWeapon(nIndex);
        }
    }

    public void Init()
    {
        if (m_kPanelDetail != null)
            m_kPanelDetail.gameObject.SetActive(true);
        m_kObjDetail.gameObject.SetActive(true);
        // Starts with the detail view: the other two panels are hidden here, and OnClickDetailBtn
        // repeats this and refreshes.
        m_kPanelSuiCong.gameObject.SetActive(false);
        m_kPanelWeapon.gameObject.SetActive(false);

        if (Singleton<SYSBuzhen>.Instance().GetBuzhenBattleType() == EBattleType.EBT_TopArena
            && Singleton<SYSTopArenaSystem>.Instance().GetBuzhenMode() == ETopArenaBuzhenMode.EM_Defence)
        {//修罗战场不能换阵
            m_kBtnChangeTroop.SetActive(false);
        }

        OnClickDetailBtn();
        // OnClickDetailBtn has already refreshed once, so RrefreshUI runs twice during Init.
        RrefreshUI();
    }

    private void RrefreshUI()
    {
        // The big card is created once, parented to the troop panel and hidden; SetCardGuid below
        // fills it.
        if (m_kBigCard == null)
        {
            m_kBigCard = UICardFactory.GetUIPlayerCard();
            m_kBigCard.transform.parent = m_kPanelTroop.transform;
            m_kBigCard.gameObject.transform.localPosition = new Vector3(-265, 20f, -6f);
            m_kBigCard.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            m_kBigCard.gameObject.SetActive(false);
        }

         // The five bottom buttons are each created once and placed on one row at fixed x offsets
         // (-370, -185, 0, 260, 400), all at the same y.
         if (m_kBtnOperation == null)
         {
             Vector3 vOffset = new Vector3(-185, -293.5f, -5.0f);
             m_kBtnOperation = Singleton<UIManager>.Instance().GetCommonButton(m_kAnchor, vOffset);
             m_kBtnOperation.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnClickOperationBtn,
                        ConstString.UI_BuiDui_Upgrade, "", "", false);
         }

         if (m_kBtnDetail == null)
         {
             Vector3 vOffset = new Vector3(0, -293.5f, -5.0f);
             m_kBtnDetail = Singleton<UIManager>.Instance().GetCommonButton(m_kAnchor, vOffset);
             m_kBtnDetail.SetStaticData(EButtonBgType.EBBT_NormalRed, OnClickDetailBtn,
                        ConstString.BuduiUI_Detail, "", ConstString.BuduiUI_Detail, false);
         }

         if (m_kBtnWeapon == null)
         {
             Vector3 vOffset = new Vector3(260, -293.5f, -5.0f);
             m_kBtnWeapon = Singleton<UIManager>.Instance().GetCommonButton(m_kAnchor, vOffset);
             m_kBtnWeapon.SetStaticData(EButtonBgType.EBBT_NormalRed, OnClickWeaponBtn,
                        ConstString.UI_Weapon, "", ConstString.UI_Weapon, false);
         }

         if (m_kBtnSuiCong == null)
         {
             Vector3 vOffset = new Vector3(400, -293.5f, -5.0f);
             m_kBtnSuiCong = Singleton<UIManager>.Instance().GetCommonButton(m_kAnchor, vOffset);
             m_kBtnSuiCong.SetStaticData(EButtonBgType.EBBT_NormalRed, OnClickSuicong,
                        ConstString.BuduiUI_Retinue, "", ConstString.BuduiUI_Retinue, false);
         }

         if (m_kBtnApplyTroop == null)
         {
             Vector3 vOffset = new Vector3(-370, -293.5f, -5.0f);
             m_kBtnApplyTroop = Singleton<UIManager>.Instance().GetCommonButton(m_kAnchor, vOffset);
             m_kBtnApplyTroop.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnShowBuzhen,
                        ConstString.UI_Budui_BuZhen, "", "", false);
         }

        if (m_kBtnWeapon != null)
        {
            // The weapon tab is shown only while the weapon feature limit reports it as open.
            m_kBtnWeapon.gameObject.SetActive(SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_Weapon, false));
        }

         // One portrait is created under each slot button, once; later refreshes reuse them.
         if (m_kCardPortraitList.Count == 0)
         {
             for (int i = 0; i < Max_Budui_Count; i++)
             {
                 UIPortraitByGuid objCardPortrait = UICardFactory.GetUIPortraitByGuid();
                 UIManager.AddChild(m_kBtnWarriorSelectList[i], objCardPortrait.gameObject);
                 objCardPortrait.gameObject.transform.localPosition = new Vector3(0, 0, -0.5f);
                 objCardPortrait.gameObject.SetActive(false);
                 m_kCardPortraitList.Add(objCardPortrait);
             }
         }

         m_kDataTroop = Singleton<SYSBuduiSystem>.Instance().GetTroopData(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
         // Without troop data the refresh stops here and keeps the previous state; the notice is
         // shown only when BeConnectLan is set.
         if(m_kDataTroop == null)
         {
             if (SYSServerSystem.Instance().BeConnectLan)
                SYSInfoSystem.Instance().AddUIMessageNotice("Troop Data == Null");
             return;
         }
         // Rebuilds the guid list with one entry per portrait, read from the using plan's troops
         // in slot order.
         m_nGuidList.Clear();
         for (int i = 0; i < m_kCardPortraitList.Count; ++i)
         {
             int nGuid = m_kDataTroop.troops[i].commandercardguid;
             m_nGuidList.Add(nGuid);
             if (nGuid != SYSCardSystem.INVALID_GUID)
             {
                 m_kCardPortraitList[i].SetGuid(nGuid);
                 m_kCardPortraitList[i].gameObject.SetActive(true);
                 m_kWarriorSpriteList[i].gameObject.SetActive(false);
             }
             else
             {
                 m_kCardPortraitList[i].gameObject.SetActive(false);
                 m_kWarriorSpriteList[i].gameObject.SetActive(true);
                 // Empty slots at or past the unlock limit show "none", and the others show "add";
                 // for example, with a limit of 3, empty slots 0-2 show "add" and slots 3-4 show
                 // "none".
                 if (i >= PlayerData.Instance().GetIndexLimitValue(0))
                 {
                     m_kWarriorSpriteList[i].spriteName = "none";
                 }
                 else
                 {
                     m_kWarriorSpriteList[i].spriteName = "add";
                 }
             }
         }

         // On the first refresh the selection goes to the first filled slot. If every slot is
         // empty it stays -1 and the range check below returns.
         if (m_nCurSelectIndex < 0)
         {
             for (int i = 0; i < m_nGuidList.Count; ++i)
             {
                 if (m_nGuidList[i] != SYSCardSystem.INVALID_GUID)
                 {
                     m_nCurSelectIndex = i;
                     break;
                 }
             }
         }
         if (m_nCurSelectIndex >= m_nGuidList.Count || m_nCurSelectIndex < 0)
         {
             return;
         }

         int nCheckGuid = m_nGuidList[m_nCurSelectIndex];
         if (nCheckGuid != SYSCardSystem.INVALID_GUID)
         {
             m_nGuid = nCheckGuid;
         }
         else
         {
             // If the selected slot has been emptied, the selection moves forward with
             // wrap-around; -1 means every slot is empty.
             m_nCurSelectIndex = GetNextIndex(1);
             if (m_nCurSelectIndex < 0)
             {
                 return;
             }
             m_nGuid = m_nGuidList[m_nCurSelectIndex];
         }

         m_kBigCard.SetCardGuid(m_nGuid);

         m_kLabTroopName.text = Singleton<SYSBuduiSystem>.Instance().GetTroopPlanName(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());

         // The selected portrait is drawn at 0.85 scale and the rest at 0.75.
         for (int i = 0; i < m_kCardPortraitList.Count; ++i)
         {
             if (i < m_nGuidList.Count && m_nGuid == m_nGuidList[i])
             {
                 m_kCardPortraitList[i].gameObject.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
             }
             else
             {
                 m_kCardPortraitList[i].gameObject.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
             }
         }

         // The detail panel is created lazily under m_kObjDetail the first time a card is
         // resolved.
         if (m_kPanelDetail == null)
         {
             m_kPanelDetail = Singleton<UIManager>.Instance().ShowCardDetail();
             m_kPanelDetail.transform.parent = m_kObjDetail.transform;
             m_kPanelDetail.transform.localPosition = new Vector3(220f, 30, -2);
             Vector4 vPanelArea = new Vector4(-7.5f, -97, 465, 462);
             m_kPanelDetail.SetDraggabelPanel(vPanelArea);
         }

         // Only the visible side panel is fed the new card; the hidden ones are updated when their
         // tab is clicked, because the tab handlers refresh.
         if (m_kObjDetail.gameObject.activeSelf)
         {
             m_kPanelDetail.SetCardData(Singleton<SYSCardSystem>.Instance().FindOneCard(m_nGuid), m_nGuid, null, true);
         }
         if (m_kPanelSuiCong.gameObject.activeSelf)
         {
             m_kPanelSuiCong.SetGuid(m_nGuid);
         }
         SCDataTroops.OneTroop troop = SYSBuduiSystem.GetOneTroop(m_nGuid);
         // If no troop is commanded by m_nGuid, the prompts and tab highlights below keep their
         // previous state.
         if (troop == null)
         {
             return;
         }
         // The weapon panel shows the equipped weapon's details, or the default button when the
         // troop has no weapon.
         if (m_kPanelWeapon.gameObject.activeSelf)
         {
             MagicWeapon kWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(troop.magicweaponguid);
             if (kWeapon != null)
             {
                 m_kPanelWeaponDetail.SetData(kWeapon);
                 m_kPanelWeaponDetail.gameObject.SetActive(true);
                 m_kBtnDefaultWeaponObj.gameObject.SetActive(false);
             }
             else
             {
                 m_kPanelWeaponDetail.gameObject.SetActive(false);
                 m_kBtnDefaultWeaponObj.gameObject.SetActive(true);
             }
         }

         // Each filled slot gets a prompt when its troop lacks a SuiCong or a weapon; empty slots
         // and slots beyond the guid list get none.
         for (int i = 0; i < m_kBtnWarriorSelectList.Count; ++i)
         {
            if(i < m_nGuidList.Count)
            {
               SCDataTroops.OneTroop _troop = SYSBuduiSystem.GetOneTroop(m_nGuidList[i]);
               if (_troop != null && _troop.commandercardguid != SYSCardSystem.INVALID_GUID)
               {
                  UIPromptManager.BindPromptForButton(m_kBtnWarriorSelectList[i].gameObject, Singleton<SYSBuduiSystem>.Instance().IsSuicongEmpty(_troop) || Singleton<SYSBuduiSystem>.Instance().IsWeaponEmpty(_troop));
               }
               else
               {
                  UIPromptManager.BindPromptForButton(m_kBtnWarriorSelectList[i].gameObject, false);
               }
            }
            else
            {
               UIPromptManager.BindPromptForButton(m_kBtnWarriorSelectList[i].gameObject, false);
            }
         }

         // These prompts describe only the selected commander's troop.
         UIPromptManager.BindPromptForButton(m_kBtnSuiCong.gameObject, Singleton<SYSBuduiSystem>.Instance().IsSuicongEmpty(troop));
         UIPromptManager.BindPromptForButton(m_kBtnWeapon.gameObject, Singleton<SYSBuduiSystem>.Instance().IsWeaponEmpty(troop));
         UIPromptManager.BindPrompt(m_kBtnChangeWeapon2, Singleton<SYSBuduiSystem>.Instance().IsWeaponEmpty(troop));

         // Highlights the tab button of whichever side panel is visible, checked in the order
         // detail, weapon, SuiCong.
         if (m_nGuid != SYSCardSystem.INVALID_GUID)
         {
             if (m_kObjDetail.gameObject.activeSelf)
             {
                 m_kBtnDetail.SetActivityRewardType(EActivityrRewardState.EABT_Enable);
                 m_kBtnWeapon.SetActivityRewardType(EActivityrRewardState.EABT_Disable);
                 m_kBtnSuiCong.SetActivityRewardType(EActivityrRewardState.EABT_Disable);
             }
             else if (m_kPanelWeapon.gameObject.activeSelf)
             {
                 m_kBtnDetail.SetActivityRewardType(EActivityrRewardState.EABT_Disable);
                 m_kBtnWeapon.SetActivityRewardType(EActivityrRewardState.EABT_Enable);
                 m_kBtnSuiCong.SetActivityRewardType(EActivityrRewardState.EABT_Disable);
             }
             else if (m_kPanelSuiCong.gameObject.activeSelf)
             {
                 m_kBtnDetail.SetActivityRewardType(EActivityrRewardState.EABT_Disable);
                 m_kBtnWeapon.SetActivityRewardType(EActivityrRewardState.EABT_Disable);
                 m_kBtnSuiCong.SetActivityRewardType(EActivityrRewardState.EABT_Enable);
             }
         }
    }

    void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_BUDUI);
        // The ZhanLi map of SYSMagicWeapon is cleared whenever this screen closes through here.
        Singleton<SYSMagicWeapon>.Instance().ClearWeaponZhanLiMap();
    }

    /// <summary>
    /// Slot chosen in ShowCardSelectUI and read later by OnCardSelectUIOK. If the sender matches no
    /// slot, the previous value stays.
    /// </summary>
    int nChangeCardIndex = -1;
    void ShowCardSelectUI(GameObject kGo)
    {
        for (int i = 0; i < m_kBtnWarriorSelectList.Count; ++i)
        {
            if (kGo == m_kBtnWarriorSelectList[i])
            {
                nChangeCardIndex = i;
                break;
            }
        }
        // Locked slots show a notice with the 1-based slot number and a per-slot localized key;
        // for example, index 3 uses "UI_TroopNotice4".
        if (nChangeCardIndex >= PlayerData.Instance().GetIndexLimitValue(0))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_TroopAreanNotice, nChangeCardIndex + 1, ConstString.Lan("UI_TroopNotice" + (nChangeCardIndex + 1).ToString())));
            return;
        }

        // The candidate list drops every card whose TroopID matches a current commander's TroopID.
        // It keeps only cards in the Free, ShowCard or School using states.
        CardFilterController pkFilterController = new CardFilterController();
        CardUsingFilter pkUsingFilter = new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP, true);
        pkUsingFilter.AddUsingState(ECardUsingState.CUS_Free);
        pkUsingFilter.AddUsingState(ECardUsingState.CUS_ShowCard);
        pkUsingFilter.AddUsingState(ECardUsingState.CUS_School);
        CardTroopIDFilter pkTroopIDFilter = new CardTroopIDFilter(CardTroopIDFilter.TROOP_ID_FILTER_TYPE.TIFT_REMOVE);
        for (int i = 0; i < 5; ++i)
        {
            SCDataTroops.OneTroop kOneTroop = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[i];
            if (kOneTroop.commandercardguid != SYSCardSystem.INVALID_GUID)
            {
                Card pkNeedRemoveCard = Singleton<SYSCardSystem>.Instance().FindOneCard(kOneTroop.commandercardguid);
                if (pkNeedRemoveCard != null)
                {
                    pkTroopIDFilter.AddTroopID(pkNeedRemoveCard.TroopID());
                }
            }
        }
        pkFilterController.AddFilter(pkTroopIDFilter);
        pkFilterController.AddFilter(pkUsingFilter);

        // Sort order: quality descending, then Zhanli descending, then level descending, then id
        // ascending as the final tiebreak.
        CardSorter pkSorter = new CardSorter();
        CardQualityComparer pkQualityComparer = new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT);
        CardAbilityComparer pkAbilityComparer = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT);
        CardLevelComparer pkLevelComparer = new CardLevelComparer(CardLevelComparer.LEVEL_SORT_TYPE.LST_BIG_IN_FRONT);
        CardIdComparer pkIdComparer = new CardIdComparer(CardIdComparer.ID_SORT_TYPE.IST_SML_IN_FRONT);
        pkSorter.AddComparer(pkQualityComparer);
        pkSorter.AddComparer(pkAbilityComparer);
        pkSorter.AddComparer(pkLevelComparer);
        pkSorter.AddComparer(pkIdComparer);
        CardListGenerator pkGenerator = new CardListGenerator();
        pkGenerator.SetFitlerController(pkFilterController);
        pkGenerator.SetSorter(pkSorter);

        GameObject _w = Singleton<UIManager>.Instance().ShowSelectCardUI(!m_bGuideBuduiSelectFlag);
        if (_w == null)
        {
            return;
        }

        UICardSelect pkULiST = _w.GetComponent<UICardSelect>();
        // The handlers are attached with += on each opening of the selection UI.
        pkULiST.m_eventOnCardSelect += OnCardSelectUIOK;
        pkULiST.m_eventOnCardSelectCancel += OnCardSelectUICancel;
        pkULiST.SetParams(pkGenerator, ESelectMode.SM_Single, ESelectSortType.SST_None, true, null);
    }

    void OnCardSelectUIOK(List<int> nCardList)
    {
        if (nCardList.Count < 1)
        {
            return;
        }
        // A 0 selection for a slot that is already empty is ignored; for an occupied slot it is
        // sent like any other guid.
        if (nCardList[0] == 0)
        {
            if (PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nChangeCardIndex].commandercardguid == 0)
            {
                return;
            }
        }
        // Writes the choice as the chief role of the slot remembered in nChangeCardIndex.
        SYSBuduiSystem.SaveAndSend_TroopsRoleChanged(nChangeCardIndex, ETroopRoles.TR_Chief, nCardList[0]);
    }

    void OnCardSelectUICancel(List<int> nCardList)
    {

    }

    public void GuideBuduiSelect(int step)
    {
        switch (step)
        {
            case 1:
                m_bGuideBuduiSelectFlag = true;
                // Guide step 1 opens card selection for the second slot (index 1); every other
                // step is ignored.
                ShowCardSelectUI(m_kBtnWarriorSelectList[1]);
                break;
            default:
                break;
        }
    }

    void OnChangeTroop(GameObject kGo)
    {
        GameObject kNewUiChangeTroop = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_ChangeTroop, false, 0, 0);
        // The change-troop UI is parented to this screen's anchor at z -36 and scale 1.
        kNewUiChangeTroop.transform.parent = m_kAnchor.transform;
        kNewUiChangeTroop.transform.localPosition = new Vector3(0, 0, -36f);
        kNewUiChangeTroop.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Returns the next filled slot in the direction of nOffset, wrapping around, or -1 if every
    /// slot is empty. For guids [0,11,0,0,22] with the current index 4 and offset +1, the forward
    /// scan from 5 finds nothing and the wrap scan from 0 returns 1. With the current index 1 and
    /// offset -1, index 0 is empty and the wrap scan from the end returns 4.
    /// </summary>
    private int GetNextIndex(int nOffset)
    {
        // A null list returns the current index unchanged, though the field is initialized and
        // only cleared, never nulled, in this class.
        if (m_nGuidList == null)
        {
            return m_nCurSelectIndex;
        }
        int nMaxCount = m_nGuidList.Count;
        int nResult = -1;
        if (nOffset < 0)
        {
            for (int i = m_nCurSelectIndex + nOffset; i >= 0; --i)
            {
                if (i < m_nGuidList.Count && i >= 0 && m_nGuidList[i] != SYSCardSystem.INVALID_GUID)
                {
                    nResult = i;
                    break;
                }
            }
            if (nResult >= 0)
            {
                return nResult;
            }
            for (int i = m_nGuidList.Count - 1; i >= 0; --i)
            {
                if (m_nGuidList[i] != SYSCardSystem.INVALID_GUID)
                {
                    nResult = i;
                    break;
                }
            }
            return nResult;
        }

        for (int i = m_nCurSelectIndex + nOffset; i < m_nGuidList.Count; ++i)
        {
            if (m_nGuidList[i] != SYSCardSystem.INVALID_GUID)
            {
                nResult = i;
                break;
            }
        }
        if (nResult >= 0)
        {
            return nResult;
        }
        for (int i = 0; i < m_nGuidList.Count; ++i)
        {
            if (m_nGuidList[i] != SYSCardSystem.INVALID_GUID)
            {
                nResult = i;
                break;
            }
        }
        return nResult;
    }

    void OnChangeCard(GameObject kGo)
    {
        int nOffset = 0;
        // Any sender other than the left arrow counts as moving right.
        if (kGo == m_kBtnLeft)
        {
            nOffset = -1;
        }
        else
        {
            nOffset = 1;
        }
        m_nCurSelectIndex = GetNextIndex(nOffset);
        RrefreshUI();
    }

    void OnShowBuzhen()
    {
        int nScene = (int)Game.Instance().GetCurScene();
        SceneType kSceneType = Singleton<SYSSceneHelp>.Instance().GetPlayerSceneType(nScene);
        // Inside a battlefield scene the button only closes this screen; elsewhere it enters the
        // formation scene with m_nParam1 cast to the battle type.
        if(kSceneType == SceneType.ST_BATTLEFIELD)
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_BUDUI);
        }
        else
        {
            Singleton<SYSBuzhen>.Instance().EnterBuzhenScene((EBattleType)m_nParam1, m_nParam2, false, false, true);
        }
    }

    private void OnChangeTroopName(GameObject kGo)
    {
        int min, max;
        // Allowed name length is 1-10 for Thai, English and Vietnamese and 1-5 for every other
        // language.
        switch (Singleton<SdkInterface>.Instance().Data.Language)
        {
            case RegionLanguage.Thailand:
            case RegionLanguage.English:
            case RegionLanguage.Vietnam:
                min = 1;
                max = 10;
                break;
            default:
                min = 1;
                max = 5;
                break;
        }
        // The input box is prefilled with the current plan name and calls OnConfirmChangeName on
        // confirm.
        GameObject kObj = Singleton<UIManager>.Instance().ShowInputUI(this.gameObject,
            ConstString.UI_SystemNotice01,
            Singleton<SYSBuduiSystem>.Instance().GetTroopPlanName(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan()),
            null,
            OnConfirmChangeName,
            null,
            min,
            max
            );
    }

    private void OnConfirmChangeName(string strName)
    {
        // The label shows the new name only when RrefreshUI next runs.
        Singleton<SYSBuduiSystem>.Instance().OnReqChangePlanName(strName);
    }

    private void ShowUIWeaponOperation(MagicWeapon mw)
    {
        // Nothing opens unless the weapon detail panel is assigned. The operation UI is created
        // once under the anchor at z -50 and reused with each new weapon.
        if (m_kPanelWeaponDetail != null)
        {
            if (m_kUIWeaponOperation == null)
            {
                m_kUIWeaponOperation = Singleton<UIManager>.Instance().GetUIWeaponOperation(m_kAnchor);
                m_kUIWeaponOperation.gameObject.transform.localPosition = new Vector3(0f, 0f, -50f);
                m_kUIWeaponOperation.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            m_kUIWeaponOperation.SetWeapon(mw);
            m_kUIWeaponOperation.gameObject.SetActive(true);
        }
    }

    public void OnClickOperationBtn()
    {
        GameObject kCardUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Card_Operation, 0, 0);
        if (kCardUI == null)
        {
            return;
        }
        // Builds the card order for the operation screen: the selected commander's slot and the
        // filled slots after it come first, then the earlier slots. For guids [A,B,C,0,D] with C
        // selected, the first loop yields C,D and the second appends A,B, giving [C,D,A,B]. If
        // m_nGuid commands no slot, the list stays in plain slot order.
        List<int> nCardGuidList = new List<int>();
        int idx = -1;
        for (int i = 0; i < 5; ++i)
        {
            SCDataTroops pkSCData = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
            if (pkSCData.troops[i].commandercardguid != 0 && pkSCData.troops[i].commandercardguid == m_nGuid)
            {
                idx = i;
            }
            // A slot is added once idx has been found; Contains keeps a repeated guid from
            // appearing twice.
            if (idx >= 0 && i >= idx && pkSCData.troops[i].commandercardguid != 0 && !nCardGuidList.Contains(pkSCData.troops[i].commandercardguid))
            {
                nCardGuidList.Add(pkSCData.troops[i].commandercardguid);
            }
        }
        for (int i = 0; i < 5; ++i)
        {
            SCDataTroops pkSCData = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
            if (pkSCData.troops[i].commandercardguid != 0 && !nCardGuidList.Contains(pkSCData.troops[i].commandercardguid))
            {
                nCardGuidList.Add(pkSCData.troops[i].commandercardguid);
            }
        }
        UICardOperation pkORL = kCardUI.GetComponent<UICardOperation>();
        pkORL.SetData(nCardGuidList);
    }

    public void OnClickDetailBtn()
    {
        // Each tab handler shows its own panel, hides the other two and refreshes, so exactly one
        // side panel is visible afterwards.
        m_kObjDetail.gameObject.SetActive(true);
        m_kPanelSuiCong.gameObject.SetActive(false);
        m_kPanelWeapon.gameObject.SetActive(false);
        RrefreshUI();
    }

    public void OnClickWeaponBtn()
    {
        m_kPanelWeapon.gameObject.SetActive(true);
        m_kObjDetail.gameObject.SetActive(false);
        m_kPanelSuiCong.gameObject.SetActive(false);
        RrefreshUI();
    }

    public void OnClickSuicong()
    {
        m_kPanelSuiCong.gameObject.SetActive(true);
        m_kObjDetail.gameObject.SetActive(false);
        m_kPanelWeapon.gameObject.SetActive(false);
        RrefreshUI();
    }
}
