/*
 * Edits a lineup of up to five troops held in the YanwuBuduiInfo obtained from SYSYanwuBudui. Each
 * troop has a Zhujiang card, a weapon and a Suicong list. Start loads the info, runs the refresh
 * methods and wires clicks. Click handlers open select dialogs whose callbacks write the choice
 * into m_kBuduiInfo at the index captured when the dialog opened, then redraw.
 * m_nSelectedZhujiangIndex is the cursor the refresh methods read, and -1 means no troop has a
 * Zhujiang. Saving goes through RequestSaveBuduiInfo and answers in the OnReceiveSaveBuduiInfo
 * callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf.Meta;
using ProtoBuf;


public class UIYanwuBudui : UIScriptBase
{
    /// <summary>
    /// This is the bound for every per-troop loop. The per-troop GameObject lists and m_kBuduiInfo
    /// need at least this many entries.
    /// </summary>
    const int MAX_TROOP_COUNT = 5;
    /// <summary>
    /// A Zhujiang or Suicong csv id of 0 marks an empty slot throughout this class.
    /// </summary>
    const int INVALID_CARD_CSV_ID = 0;
    const int INVALID_WEAPON_CSV_ID = 0;

    public GameObject m_kTroopGO = null;
    public List<GameObject> m_lZhujiangIconGO;
    public List<UIPortraitByGuid> m_lUIPortraitByGuid;
    public List<GameObject> m_lBlankZhujiangIconGO;
    public List<GameObject> m_lHighlightZhujiangGO;
    public List<GameObject> m_lChangeZhujiangBtn;
    public List<GameObject> m_lTexWeapon;
    public List<GameObject> m_lTexSuiCong;
    public GameObject[] m_kLockTroop = new GameObject[5];
    public GameObject m_kBuzhenBtn = null;
    public GameObject m_kCardDetailBtn = null;

    public GameObject m_kBigCardGO = null;
    private UIRemoteCard m_kBigCard = null;

    public GameObject m_kSuicongGO = null;
    public GameObject m_kWeaponGO = null;

    public UIMagicWeapon m_kMagicWeapon = null;
    public GameObject m_kBlankWeaponGO = null;
    public GameObject m_kChangeWeaponGO = null;

    public List<UIYanwuBuduiSuicong> m_lSuicong = null;
    public List<GameObject> m_lChangSuicongBtn;

    public GameObject m_kSaveBtn = null;

    private YanwuBuduiInfo m_kBuduiInfo = null;
    private int m_nSelectedZhujiangIndex = -1;
    /// <summary>
    /// Set by ClickSuicong and read by GetSuicongInfoByCsvId to pick the troop role. It keeps the
    /// last-clicked slot.
    /// </summary>
    private int m_nSelectedSuicongIndex = -1;

    /// <summary>
    /// -1 means no restriction. It is updated only when GetTroopNumRestrict returns true; otherwise
    /// it keeps its previous value.
    /// </summary>
    private int m_nTroopRestrictNum = -1;

    /// <summary>
    /// Assigned in Awake so that Instance() can serve other views, such as the list items, while
    /// this UI exists.
    /// </summary>
    public static UIYanwuBudui m_Instance = null;
    void Awake()
    {
        m_Instance = this;
    }

    /// <summary>
    /// m_kBuduiInfo must be loaded before the refresh calls, because each of them indexes it.
    /// </summary>
    void Start()
    {
        m_kBuduiInfo = Singleton<SYSYanwuBudui>.Instance().GetBuduiInfo();

        m_kBigCard = UICardFactory.GetUIRemoteCard();
        m_kBigCard.transform.parent = m_kBigCardGO.transform;
        //居中处理
        m_kBigCard.transform.localPosition = new Vector3(-144.3f, 49.6f, -5f);
        m_kBigCard.transform.localScale = new Vector3(0.81f, 0.81f, 1.0f);

        SYSInfoSystem.Instance().SetAnchorAlign(m_kTroopGO, (int)AnchorAlign.Align_Down, true);
        SYSInfoSystem.Instance().SetAnchorAlign(m_kSuicongGO, (int)AnchorAlign.Align_Right, true);
        SYSInfoSystem.Instance().SetAnchorAlign(m_kWeaponGO, (int)AnchorAlign.Align_Right, true);

        RefreshZhujiangIcons();
        RefreshZhujiangBigCard();
        RefreshSuicongUI();
        RefreshWeaponUI();
        UIListen();

        // Opening reports the BZOM_OnlyKungFu mode, and OnDestroy sends BZOM_None, so the two
        // calls bracket this UI's lifetime.
        Singleton<SYSKungfuSystem>.Instance().SendBuZhenUIRequest((int)EBuZhenOpenMode.BZOM_OnlyKungFu);

        // The auto-enter flag is consumed once. It is cleared here, and the first-Buzhen flag is
        // set only when the UI was entered with EEP_KungfuFight.
        if (Singleton<SYSKungfuSystem>.Instance().m_bAutoEnterBuzhen)
        {
            Singleton<SYSKungfuSystem>.Instance().SetAutoEnterBuzhen(false);
            Singleton<SYSYanwuBuzhen>.Instance().m_bFirstEnterBuzhen = (m_nParam1 == (int)EUIEnterParam.EEP_KungfuFight);
        }

        // A zero entry parameter is replaced with the one OnClickBuzhenBtn stored before leaving
        // for Buzhen, so coming back keeps the original entry mode.
        if (m_nParam1 == 0)
        {
            m_nParam1 = Singleton<SYSYanwuBudui>.Instance().m_nEnterBuduiUIParam;
        }

        if (!AudioPlayer.Instance().IsPlaying(AUDIO_TYPE.AT_Kungfu_Fight))
        {
            AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_Kungfu_Fight);
        }
    }

    /// <summary>
    /// Runs every frame. It closes this UI once the kungfu system reports it is closed, and it
    /// stops any scene background music so only the kungfu track plays.
    /// </summary>
    void Update()
    {
        if (!Singleton<SYSKungfuSystem>.Instance().GetOpenFlag() && Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Kungfu_Budui))
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Kungfu_Budui);
        }

        if (AudioPlayer.Instance().IsPlaying(AUDIO_TYPE.AT_SCENE_BGM))
        {
            AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
        }
    }

    void OnDestroy()
    {
        // Fight audio is stopped on close only when the UI was entered from the lobby.
        if (m_nParam1 == (int)EUIEnterParam.EEP_KungfuLobby)
        {
            AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Kungfu_Fight);
        }

        Singleton<SYSKungfuSystem>.Instance().SendBuZhenUIRequest((int)EBuZhenOpenMode.BZOM_None);
    }

    /// <summary>
    /// Slots at or beyond the restriction count are hidden, locked and overwritten with an empty
    /// troop. For example, a limit of 3 locks indexes 3 and 4 and discards their Zhujiang, Suicong
    /// and weapon.
    /// </summary>
    void RefreshZhujiangIcons()
    {
        CheckZhujiangIndexValid();              //vip层数变了可能导致要换
        int tmpTroopNum = 0;
        if (Singleton<SYSKungfuSystem>.Instance().GetTroopNumRestrict(out tmpTroopNum))
        {
            m_nTroopRestrictNum = tmpTroopNum;
        }

        for (int i = 0; i < MAX_TROOP_COUNT; ++i)
        {
            if ((m_nTroopRestrictNum != -1) && (i >= m_nTroopRestrictNum))
            {
                m_lUIPortraitByGuid[i].gameObject.SetActive(false);
                m_lBlankZhujiangIconGO[i].SetActive(false);

                m_kLockTroop[i].SetActive(true);

                m_kBuduiInfo[i] = new YanwuTroopInfo(INVALID_CARD_CSV_ID, YanwuSuicongInfo.GenerateFourDefaultSuicong(), 0, 0);
            }
            else
            {
                int csvId = m_kBuduiInfo[i].ZhuJiangCsvId;
                if (csvId != INVALID_CARD_CSV_ID)
                {
                    m_lUIPortraitByGuid[i].SetCard(m_kBuduiInfo[i].ZhuJiangCsvId);
                    m_lUIPortraitByGuid[i].gameObject.SetActive(true);
                    m_lBlankZhujiangIconGO[i].SetActive(false);
                }
                else
                {
                    m_lUIPortraitByGuid[i].gameObject.SetActive(false);
                    m_lBlankZhujiangIconGO[i].SetActive(true);
                }

                m_kLockTroop[i].SetActive(false);
                m_lHighlightZhujiangGO[i].SetActive(m_nSelectedZhujiangIndex == i);
            }
        }
    }

    /// <summary>
    /// Each loop copies i into selectedIndex so that each closure captures its own value. Handlers
    /// are added with +=, so this must run only once, as it does from Start.
    /// </summary>
    void UIListen()
    {
        for (int i = 0; i < MAX_TROOP_COUNT; ++i)
        {
            int selectedIndex = i;
            UIEventListener.Get(m_lZhujiangIconGO[i]).onClick += delegate(GameObject go)
            {
                ClickZhujiang(selectedIndex);
            };

            UIEventListener.Get(m_lChangeZhujiangBtn[i]).onClick += delegate(GameObject go)
            {
                SelectZhujiang(selectedIndex);
            };
        }

        for (int i = 0; i < m_lChangSuicongBtn.Count; ++i)
        {
            int selectedIndex = i;
            UIEventListener.Get(m_lChangSuicongBtn[i]).onClick += delegate(GameObject go)
            {
                ClickSuicong(selectedIndex);
            };
        }

        UIEventListener.Get(m_kBuzhenBtn).onClick += delegate(GameObject go)
        {
            OnClickBuzhenBtn();
        };

        UIEventListener.Get(m_kCardDetailBtn).onClick += delegate(GameObject go)
        {
            OnClickCardDetailBtn();
        };

        UIEventListener.Get(m_kChangeWeaponGO).onClick += delegate(GameObject go)
        {
            ClickWeapon();
        };

        UIEventListener.Get(m_kSaveBtn).onClick += delegate(GameObject go)
        {
            OnClickSaveBtn();
        };
    }

    /// <summary>
    /// Keeps the cursor if it points at a filled slot; otherwise it moves to the first filled slot,
    /// or to -1 if none is filled. For example, with ids [0,101,0,205,0] and the cursor at 2, it
    /// becomes 1.
    /// </summary>
    void CheckZhujiangIndexValid()
    {
        //判断选择的将是否合理
        if ((m_nSelectedZhujiangIndex != -1) && (m_kBuduiInfo[m_nSelectedZhujiangIndex].ZhuJiangCsvId != INVALID_CARD_CSV_ID))
        {
            return;
        }

        //如果不是，找合理的将
        m_nSelectedZhujiangIndex = -1;
        for (int i = 0; i < MAX_TROOP_COUNT; ++i)
        {
            if (m_kBuduiInfo[i].ZhuJiangCsvId != INVALID_CARD_CSV_ID)
            {
                m_nSelectedZhujiangIndex = i;
                break;
            }
        }
    }

    /// <summary>
    /// Clicking a filled slot moves the highlight and redraws the card, weapon and Suicong panels.
    /// Clicking an empty slot opens the selection dialog instead.
    /// </summary>
    void ClickZhujiang(int index)
    {
        if (m_nSelectedZhujiangIndex == index)
        {
            return;
        }

        int csvId = m_kBuduiInfo[index].ZhuJiangCsvId;
        if (csvId != INVALID_CARD_CSV_ID)
        {
            m_lHighlightZhujiangGO[m_nSelectedZhujiangIndex].SetActive(false);
            m_nSelectedZhujiangIndex = index;
            m_lHighlightZhujiangGO[m_nSelectedZhujiangIndex].SetActive(true);
            RefreshZhujiangBigCard();
            RefreshWeaponUI();
            RefreshSuicongUI();
        }
        else
        {
            SelectZhujiang(index);
        }
    }

    /// <summary>
    /// Locked indexes are ignored. The dialog lists idle cards sorted by ST_AbiZhanli, and its
    /// callback applies the choice only when exactly one id comes back.
    /// </summary>
    void SelectZhujiang(int index)
    {
        if ((m_nTroopRestrictNum != -1) && (index >= m_nTroopRestrictNum))
        {
            return;
        }

        GameObject go = Singleton<UIManager>.Instance().ShowSimpleSelectCardUI();
        UISimpleCardSelect script = go.GetComponent<UISimpleCardSelect>();
        List<int> defaultSelectIds = Singleton<SYSYanwuBudui>.Instance().GetAllIdleWujiangSortedCsvIds(m_kBuduiInfo, ESortType.ST_AbiZhanli, true);
        script.SetParams(defaultSelectIds, ESelectMode.SM_Single, ESimpleCardSelectTargetType.Zhujiang);
        script.m_eventOnCardSelect += delegate(List<int> selectedCsvIds)
        {
            if (selectedCsvIds.Count != 1)
            {
                Debug.LogError("Shold not go here!");
                return;
            }

            OnZhujiangChanged(index, selectedCsvIds[0]);
        };
    }

    /// <summary>
    /// Choosing a Zhujiang replaces the whole troop, so its Suicong list is reset to four defaults
    /// and its weapon to 0. A zero id leaves the cursor alone for RefreshZhujiangIcons to
    /// revalidate.
    /// </summary>
    void OnZhujiangChanged(int index, int csvId)
    {
        int tranningTech = Singleton<SYSYanwuBudui>.Instance().GetTrainingGeneralTechId(csvId);
        m_kBuduiInfo[index] = new YanwuTroopInfo(csvId, YanwuSuicongInfo.GenerateFourDefaultSuicong(), 0, tranningTech);
        if (csvId != INVALID_CARD_CSV_ID)
        {
            m_nSelectedZhujiangIndex = index;
        }
        RefreshZhujiangIcons();
        RefreshZhujiangBigCard();
        RefreshWeaponUI();
        RefreshSuicongUI();
    }

    /// <summary>
    /// The extra icons are refreshed first. The weapon passed to the big card is null when the
    /// selected troop has weapon id 0.
    /// </summary>
    void RefreshZhujiangBigCard()
    {
        RefreshZhujiangExtraIcons();
        int selectedZhujiangCsvId = GetSelectedZhuajingCsvId();
        int selectedZhujiangWeaponCsvId = GetSelectedZhuajingWeaponCsvId();
        if (selectedZhujiangCsvId != INVALID_CARD_CSV_ID)
        {
            m_kBigCard.gameObject.SetActive(true);
            Card card = Singleton<SYSCardSystem>.Instance().KungfuCard(selectedZhujiangCsvId);
            MagicWeapon weapon = (selectedZhujiangWeaponCsvId == INVALID_WEAPON_CSV_ID) ? null : Singleton<SYSMagicWeapon>.Instance().KungfuMagicWeapon(selectedZhujiangWeaponCsvId);

            m_kBigCard.SetReomoteCard(card, weapon, null, EBigCardDisplayType.DT_Big);
        }
        else
        {
            m_kBigCard.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Empty troops hide both the weapon and the Suicong markers regardless of their stored data.
    /// </summary>
    void RefreshZhujiangExtraIcons()
    {
        for (int i = 0; i < MAX_TROOP_COUNT; ++i)
        {
            int csvId = m_kBuduiInfo[i].ZhuJiangCsvId;
            if (csvId != INVALID_CARD_CSV_ID)
            {
                m_lTexWeapon[i].SetActive(m_kBuduiInfo[i].WeaponCsvId != INVALID_WEAPON_CSV_ID);
                m_lTexSuiCong[i].SetActive(GetHasSuiCongFlag(i));
            }
            else
            {
                m_lTexWeapon[i].SetActive(false);
                m_lTexSuiCong[i].SetActive(false);
            }
        }
    }

    int GetSelectedZhuajingCsvId()
    {
        if (m_nSelectedZhujiangIndex == -1)
        {
            return INVALID_CARD_CSV_ID; //可能是都不能用，宝箱没开完玩家发生点击的情况（统一致其它所有调用该函数处的逻辑来处理）
        }
        return m_kBuduiInfo[m_nSelectedZhujiangIndex].ZhuJiangCsvId;
    }

    int GetSelectedZhuajingWeaponCsvId()
    {
        if (m_nSelectedZhujiangIndex == -1)
        {
            return INVALID_WEAPON_CSV_ID;//可能是都不能用，宝箱没开完玩家发生点击的情况（统一致其它所有调用该函数处的逻辑来处理）
        }
        return m_kBuduiInfo[m_nSelectedZhujiangIndex].WeaponCsvId;
    }

    /// <summary>
    /// Returns true if any Suicong slot of a filled troop holds a non-zero csv id.
    /// </summary>
    bool GetHasSuiCongFlag(int nIndex)
    {
        bool flag = false;
        if (m_kBuduiInfo[nIndex].ZhuJiangCsvId == INVALID_CARD_CSV_ID)
        {
            return false;
        }
        List<YanwuSuicongInfo> kSuicongList = m_kBuduiInfo[nIndex].SuicongList;
        kSuicongList.ForEach(delegate(YanwuSuicongInfo value)
        {
            if (value.CsvId != INVALID_CARD_CSV_ID)
            {
                flag = true;
            }
        });
        return flag;
    }

    /// <summary>
    /// The change buttons show only while a Zhujiang is selected. Each UIYanwuBuduiSuicong then
    /// redraws itself.
    /// </summary>
    void RefreshSuicongUI()
    {
        bool hasValidZhujiang = GetSelectedZhuajingCsvId() != INVALID_CARD_CSV_ID;
        for (int i = 0; i < m_lChangSuicongBtn.Count; ++i)
        {
            m_lChangSuicongBtn[i].SetActive(hasValidZhujiang);
        }

        m_lSuicong.ForEach((ui) => ui.RefreshUI());
    }

    /// <summary>
    /// Slot 3 is flagged as the maid slot, and the sort order comes from the slot index.
    /// zhujiangIndex is copied so that a later cursor change cannot redirect the result to another
    /// troop.
    /// </summary>
    void ClickSuicong(int suicongIndex)
    {
        m_nSelectedSuicongIndex = suicongIndex;

        GameObject go = Singleton<UIManager>.Instance().ShowSimpleSelectCardUI();
        UISimpleCardSelect script = go.GetComponent<UISimpleCardSelect>();

        bool isMaid = suicongIndex == 3;
        ESortType defaultSortType = SuicongIndex2SortType(suicongIndex);
        List<int> defaultSelectIds = Singleton<SYSYanwuBudui>.Instance().GetAllIdleWujiangSortedCsvIds(m_kBuduiInfo, defaultSortType, false, isMaid, m_nSelectedZhujiangIndex);
        script.SetParams(defaultSelectIds, ESelectMode.SM_Single, ESimpleCardSelectTargetType.Suicong);

        int zhujiangIndex = m_nSelectedZhujiangIndex;

        script.m_eventOnCardSelect += delegate(List<int> selectedCsvIds)
        {
            if (selectedCsvIds.Count != 1)
            {
                Debug.LogError("Shold not go here!");
                return;
            }
            OnSuicongChanged(zhujiangIndex, suicongIndex, selectedCsvIds[0]);
        };
    }

    /// <summary>
    /// The troop role comes from the slot index. For example, slot 1 gives TR_Counsellor.
    /// </summary>
    void OnSuicongChanged(int zhujiangIndex, int suicongIndex, int suicongCsvId)
    {
        int zhujiangCsvId = m_kBuduiInfo[zhujiangIndex].ZhuJiangCsvId;
        ETroopRoles troopRole = SuicongIndex2TroopRole(suicongIndex);

        m_kBuduiInfo[zhujiangIndex].SuicongList[suicongIndex] = new YanwuSuicongInfo(suicongCsvId, zhujiangCsvId, troopRole);
        RefreshSuicongUI();
        RefreshZhujiangBigCard();
    }

    /// <summary>
    /// Has three states. With no Zhujiang, everything is hidden. A Zhujiang without a weapon shows
    /// the blank icon and the change button. A Zhujiang with a weapon shows that weapon and the
    /// change button.
    /// </summary>
    void RefreshWeaponUI()
    {
        bool hasValidZhujiang = GetSelectedZhuajingCsvId() != INVALID_CARD_CSV_ID;
        if (!hasValidZhujiang)
        {
            m_kBlankWeaponGO.SetActive(false);
            m_kChangeWeaponGO.SetActive(false);
            m_kMagicWeapon.gameObject.SetActive(false);
            return;
        }

        bool needBlankIcon = false;
        if (GetSelectedZhuajingCsvId() == INVALID_CARD_CSV_ID
            || m_kBuduiInfo[m_nSelectedZhujiangIndex].WeaponCsvId == INVALID_WEAPON_CSV_ID)
        {
            needBlankIcon = true;
        }

        m_kBlankWeaponGO.SetActive(needBlankIcon);
        m_kChangeWeaponGO.SetActive(true);
        m_kMagicWeapon.gameObject.SetActive(!needBlankIcon);
        if (needBlankIcon)
        {
            return;
        }

        int weaponCsvId = m_kBuduiInfo[m_nSelectedZhujiangIndex].WeaponCsvId;
        MagicWeapon weapon = Singleton<SYSMagicWeapon>.Instance().KungfuMagicWeapon(weaponCsvId);
        m_kMagicWeapon.SetWeapon(weapon);
    }

    void ClickWeapon()
    {
        GameObject go = Singleton<UIManager>.Instance().ShowSelectWeaponUI();
        UIWeaponList script = go.GetComponent<UIWeaponList>();

        List<MagicWeapon> weapons = new List<MagicWeapon>();
        Singleton<SYSYanwuBudui>.Instance().GetAllIdleWeaponCsvIds(m_kBuduiInfo).ForEach(delegate(int weaponCsvId)
        {
            weapons.Add(Singleton<SYSMagicWeapon>.Instance().KungfuMagicWeapon(weaponCsvId));
        });

        // A MagicWeapon built from zero values is put at the head of the list, ahead of the idle
        // weapons.
        weapons.Insert(0, new MagicWeapon(0, 0, 0, false, false, true));

        script.SetWeaponList(weapons, string.Empty);
        script.gameObject.SetActive(true);

        int zhujiangIndex = m_nSelectedZhujiangIndex;
        script.m_eventOnWeaponSelect += delegate(List<int> selectedCsvIds)
        {
            if (selectedCsvIds.Count != 1)
            {
                Debug.LogError("Should not go here!");
                return;
            }
            OnWeaponChanged(zhujiangIndex, selectedCsvIds[0]);
        };
    }

    void OnWeaponChanged(int zhujiangIndex, int weaponCsvId)
    {
        m_kBuduiInfo[zhujiangIndex].WeaponCsvId = weaponCsvId;
        RefreshWeaponUI();
        RefreshZhujiangBigCard();
    }

    /// <summary>
    /// Shows the card tip for the selected Zhujiang, or the invalid-setting message when there is
    /// none.
    /// </summary>
    void OnClickCardDetailBtn()
    {
        int zhujiangCsvId = GetSelectedZhuajingCsvId();
        if (zhujiangCsvId != INVALID_CARD_CSV_ID)
        {
            Singleton<UIManager>.Instance().ShowKungfuCardTip(zhujiangCsvId, false);
        }
        else
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_InvalidTroopSetting);
        }
    }

    /// <summary>
    /// The handler restores the default callback only after a successful save. Before opening
    /// Buzhen it stores the entry parameter so that Start can restore it on return.
    /// </summary>
    void OnClickBuzhenBtn()
    {
        SaveBuduiInfo();
        Singleton<SYSYanwuBudui>.Instance().OnReceiveSaveBuduiInfo = delegate(bool isReceived)
        {
            if (isReceived)
            {
                Singleton<SYSKungfuSystem>.Instance().m_bShowUIKungfuFight = (m_nParam1 == (int)EUIEnterParam.EEP_KungfuFight);
                Singleton<SYSYanwuBudui>.Instance().m_nEnterBuduiUIParam = m_nParam1;
                Singleton<SYSYanwuBuzhen>.Instance().m_bFirstEnterBuzhen = false;
                Singleton<SYSYanwuBuzhen>.Instance().OpenBuzhen(YanwuBuzhenMode.AwayFighting);
                Singleton<SYSYanwuBudui>.Instance().OnReceiveSaveBuduiInfo = SYSYanwuBudui.OnReceiveSaveBuduiInfoDefault;
            }
        };
    }

    /// <summary>
    /// On a first Buzhen entry, the save goes through the Buzhen path instead. Otherwise a
    /// successful save closes this UI and opens the lobby unless it is already open.
    /// </summary>
    void ConfirmSave()
    {
        if (Singleton<SYSYanwuBuzhen>.Instance().m_bFirstEnterBuzhen)
        {
            OnClickBuzhenBtn();
            return;
        }
        SaveBuduiInfo();
        Singleton<SYSYanwuBudui>.Instance().OnReceiveSaveBuduiInfo = delegate(bool isReceived)
        {
            if (isReceived)
            {
                Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Kungfu_Budui);
                Singleton<SYSYanwuBudui>.Instance().OnReceiveSaveBuduiInfo = SYSYanwuBudui.OnReceiveSaveBuduiInfoDefault;

                if (!Singleton<UIManager>.Instance().IsUIOpened(FULLSCREENUI.UI_Kungfu_Lobby))
                {
                    Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Kungfu_Lobby);
                }
            }
        };
    }

    /// <summary>
    /// Used as the cancel action for the confirm dialogs.
    /// </summary>
    void DoNothing()
    {
    }

    /// <summary>
    /// The checks run in order: a closed system closes the UI; a missing Zhujiang shows a message;
    /// idle cards, then idle weapons, ask for confirmation; otherwise the server is asked whether
    /// skills are configured.
    /// </summary>
    void OnClickSaveBtn()
    {
        if (!Singleton<SYSKungfuSystem>.Instance().GetOpenFlag())
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Kungfu_Budui);
            return;
        }
        bool hasValidZhujiang = GetSelectedZhuajingCsvId() != INVALID_CARD_CSV_ID;
        if (!hasValidZhujiang)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_InvalidTroopSetting);
            return;
        }

        if (Singleton<SYSYanwuBudui>.Instance().GetAllIdleWujiangCsvIds(m_kBuduiInfo).Count > 0)
        {
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_ExistIdleWujiang, ConfirmSave, DoNothing);
        }
        else if (Singleton<SYSYanwuBudui>.Instance().GetAllIdleWeaponCsvIds(m_kBuduiInfo).Count > 0)
        {
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_ExistIdleWeapon, ConfirmSave, DoNothing);
        }
        else
        {
            Singleton<SYSYanwuBuzhen>.Instance().RequestCheckSkillConfig(CheckSkillConfig);
        }
    }

    /// <summary>
    /// A configured result saves at once. Otherwise the player is asked to confirm first.
    /// </summary>
    void CheckSkillConfig(bool isConfiged)
    {
        if (isConfiged)
        {
            ConfirmSave();
        }
        else
        {
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_NotSetSkillConfig, ConfirmSave, DoNothing);
        }
    }

    /// <summary>
    /// Sends the lineup only while a Zhujiang is selected; otherwise it shows the invalid-setting
    /// message.
    /// </summary>
    void SaveBuduiInfo()
    {
        bool hasValidZhujiang = GetSelectedZhuajingCsvId() != INVALID_CARD_CSV_ID;
        if (!hasValidZhujiang)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_InvalidTroopSetting);
            return;
        }

        Singleton<SYSYanwuBudui>.Instance().RequestSaveBuduiInfo(m_kBuduiInfo);
    }

    /// <summary>
    /// Maps slots 0 to 3 to Forward, Counsellor, Assistant and Maid. Any other index logs an error
    /// and falls back to TR_Forward.
    /// </summary>
    static ETroopRoles SuicongIndex2TroopRole(int suicongIndex)
    {
        ETroopRoles troopRole = ETroopRoles.TR_Forward;
        switch (suicongIndex)
        {
            case (0):
                troopRole = ETroopRoles.TR_Forward;
                break;
            case (1):
                troopRole = ETroopRoles.TR_Counsellor;
                break;
            case (2):
                troopRole = ETroopRoles.TR_Assistant;
                break;
            case (3):
                troopRole = ETroopRoles.TR_Maid;
                break;
            default:
                Debug.LogError("Should not go here!");
                break;
        }
        return troopRole;
    }

    /// <summary>
    /// Maps slots 0 to 3 to the Wuli, Zhili, Bingli and Morale sorts. Other indexes log an error
    /// and return ST_AbiZhanli.
    /// </summary>
    static ESortType SuicongIndex2SortType(int suicongIndex)
    {
        switch (suicongIndex)
        {
            case (0):
                return ESortType.ST_AbiWuli;
            case (1):
                return ESortType.ST_AbiZhili;
            case (2):
                return ESortType.ST_AbiBingli;
            case (3):
                return ESortType.ST_AbiMorale;
            default:
                Debug.LogError("Should not go here!");
                return ESortType.ST_AbiZhanli;
        }
    }

    public static UIYanwuBudui Instance()
    {
        return m_Instance;
    }

    /// <summary>
    /// Returns a default Suicong when no Zhujiang is selected or the index is outside the list.
    /// </summary>
    public YanwuSuicongInfo GetSelectedZhujiangSuicongInfo(int suicongIndex)
    {
        int zhujiangCsvId = GetSelectedZhuajingCsvId();
        if (zhujiangCsvId == INVALID_CARD_CSV_ID)
        {
            return YanwuSuicongInfo.GenerateDefaultSuicong();
        }

        YanwuTroopInfo troopInfo = m_kBuduiInfo[m_nSelectedZhujiangIndex];

        if (suicongIndex < 0 || suicongIndex >= troopInfo.SuicongList.Count)
        {
            return YanwuSuicongInfo.GenerateDefaultSuicong();
        }
        return troopInfo.SuicongList[suicongIndex];
    }

    /// <summary>
    /// Scans all troops and keeps the last match, so duplicate ids return the later troop. It
    /// returns null when nothing matches.
    /// </summary>
    public YanwuTroopInfo GetYanwuTroopInfoByCommanderCsvId(int commanderCsvId)
    {
        YanwuTroopInfo result = null;

        m_kBuduiInfo.ForEach(delegate(YanwuTroopInfo troop)
        {
            if (troop.ZhuJiangCsvId == commanderCsvId)
            {
                result = troop;
            }
        }
        );

        return result;
    }

    /// <summary>
    /// Builds a new info from the selected Zhujiang and the role of the last-clicked slot. The
    /// result is not stored in m_kBuduiInfo.
    /// </summary>
    public YanwuSuicongInfo GetSuicongInfoByCsvId(int suicongCsvId)
    {
        int zhujiangCsvId = GetSelectedZhuajingCsvId();
        if (zhujiangCsvId == INVALID_CARD_CSV_ID)
        {
            Debug.LogError("should not go here!");
            return YanwuSuicongInfo.GenerateDefaultSuicong();
        }

        return new YanwuSuicongInfo(suicongCsvId, zhujiangCsvId, SuicongIndex2TroopRole(m_nSelectedSuicongIndex));
    }
}
