/*
 * Shows the four retinue slots of one commander's troop and lets the player fill or manage them.
 * SetGuid stores the commander card guid and calls refreshUI. refreshUI finds the troop that
 * commander leads and, for each slot, picks the add or none sprite, the portrait, the bonus text
 * and the cooperation line. Update calls refreshUI again whenever the troop or card dirty counter
 * moves, and turns portrait effects off while the card-select UI is open. A click stores
 * m_nCurSelectIndex and opens a filtered, sorted card-select UI or the card operation UI;
 * OnCardSelectUIOK then sends the chosen card for the role mapped from that stored index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

/// <summary>
/// 编队随从界面
/// </summary>
public class UIBuduiSuicong : MonoBehaviour {
	/// <summary>
	/// Slot buttons are in the fixed order 0 forward, 1 counsellor, 2 assistant, 3 maid. Every
	/// per-slot array here, refreshUI, OnUpgradeCard and IndexToRole use that same index order.
	/// </summary>
	public GameObject[] m_kAddCardBtn = new GameObject[RETINUE_COUNT];
	public UISprite[] m_sprAddCard = new UIFilledSprite[RETINUE_COUNT];
	/// <summary>
	/// The number of retinue slots. The index-to-role mappings below handle only 0 to 3, so a
	/// different count also needs those mappings extended.
	/// </summary>
	private const int RETINUE_COUNT = 4;
	/// <summary>
	/// One portrait per slot, created in Awake and parented under the add-card button of the same
	/// index.
	/// </summary>
	private UIPortraitByGuid[] m_kRetinuePortrait = new UIPortraitByGuid[RETINUE_COUNT];
	public GameObject[] m_kChangeRetinue = new GameObject[RETINUE_COUNT];
	/// <summary>
	/// Guid of the commander card whose troop is shown. It stays invalid until SetGuid receives a
	/// guid that SYSCardSystem can find.
	/// </summary>
	int m_nCommanderGuid = SYSCardSystem.INVALID_GUID;
	public UIPrompt[] m_kPrompt = new UIPrompt[RETINUE_COUNT];
	public UILabel[] m_kCoopDesc = new UILabel[RETINUE_COUNT];
	public GameObject[] m_sprBackground = new GameObject[RETINUE_COUNT];
	public GameObject[] m_kCoopIcon = new GameObject[RETINUE_COUNT];

	/// <summary>
	/// Snapshots of the dirty counters, taken when the component is constructed. Update compares
	/// the live counters against them and refreshes only after one of them moves.
	/// </summary>
	int m_nTroopDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);                    //部队脏标
	int m_nCardDirtyflag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();      //卡牌脏标

	/// <summary>
	/// Slot index of the last click. OnCardSelectUIOK reads it later to know which role the chosen
	/// card fills.
	/// </summary>
	int m_nCurSelectIndex = 0;
    /// <summary>
    /// Whether portrait effects are on. Update uses it so that ShowFx runs only when the state
    /// changes, not every frame.
    /// </summary>
    bool m_bShowFx = true;

    /// <summary>
    /// A guid with no matching card is ignored, and the previous commander stays in place without a
    /// refresh.
    /// </summary>
    public void SetGuid(int nCommanderGuid)
    {
        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nCommanderGuid);
        if (kCard == null)
            return;
        m_nCommanderGuid = nCommanderGuid;

        refreshUI();
    }
	//---------------------------------------------------------------------------

	void Awake () 
	{
		//创建头像npc

		for (int i = 0; i < RETINUE_COUNT; ++i)
		{
			// Portraits are created in Awake so that they exist before Start and any refreshUI
			// touch them. Each is placed at the origin of its button with a z offset of -1.
			m_kRetinuePortrait[i] = UICardFactory.GetUIPortraitByGuid();
			UIManager.AddChild( m_kAddCardBtn[i], m_kRetinuePortrait[i].gameObject);
			m_kRetinuePortrait[i].gameObject.transform.localPosition = new Vector3 (0.0f, 0.0f, -1.0f);
		}
	}
	void Start () 
	{
		//注册消息

		for (int i = 0; i < RETINUE_COUNT; ++i)
		{
			// The add button and the change button of a slot go to different handlers. Each
			// handler finds the slot by comparing the sender with its array.
			UIEventListener.Get(m_kAddCardBtn[i]).onClick += OnChangeRetinue;
			UIEventListener.Get(m_kChangeRetinue[i]).onClick += OnUpgradeCard;
		}
	}
	//---------------------------------------------------------------------------

	void Update () 
	{
		// A change in either counter means troop or card data has changed. The view refreshes once
		// and then resnapshots both counters, so the same change is not handled again.
		if (m_nTroopDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops) || 
			m_nCardDirtyflag != Singleton<SYSCardSystem>.Instance().GetDirtyFlag())
		{
			refreshUI();
			m_nTroopDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
			m_nCardDirtyflag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();
		}

        // Effects go off when the card-select UI opens and back on when it closes. The m_bShowFx
        // guard makes each switch happen once.
        if (Singleton<UIManager>.Instance().IsCardSelectUIOpen())
        {
            if (m_bShowFx)
            {
                m_bShowFx = false;
                ShowFx(m_bShowFx);
            }
        }
        else
        {
            if (!m_bShowFx)
            {
                m_bShowFx = true;
                ShowFx(m_bShowFx);
            }
        }
	}
	//---------------------------------------------------------------------------

    void ShowFx(bool bShow)
    {
        if (m_kRetinuePortrait == null)
            return;
        for (int i = 0; i < m_kRetinuePortrait.Length; ++i)
        {
            // The portraits were filled in Awake, so every entry is expected to be set here.
            m_kRetinuePortrait[i].SetFxManager(bShow);
        }
    }

    //刷新界面
	void refreshUI()
	{
		// Nothing is drawn until SetGuid has set a commander whose card exists.
		Card kHouse = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nCommanderGuid);
		if (kHouse == null)
			return;

		//找到编队ID
		int nTroopID = -1;
		// Searches the first five troops for the one led by this commander, as
		// CommanderGuidToIndex does. A commander who leads no troop leaves the view unchanged.
		for (int i = 0; i < 5; ++i)
		{
			if (PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[i].commandercardguid == m_nCommanderGuid)
			{
				nTroopID = i;
				break;
			}
		}

		if (nTroopID == -1)//没有编队则不刷
			return;

		// Per-slot open state, assigned card guid and role, all kept in slot order.
		bool[] bOpen = new bool[RETINUE_COUNT];
		int[] nBuduiSuicong = new int[RETINUE_COUNT];
		ETroopRoles[] role = new ETroopRoles[RETINUE_COUNT];
		bOpen[0] = GetOpen(ETroopRoles.TR_Forward);                         //先锋
		bOpen[1] = GetOpen(ETroopRoles.TR_Counsellor);                      //军师
		bOpen[2] = GetOpen(ETroopRoles.TR_Assistant);                       //谋士
		bOpen[3] = GetOpen(ETroopRoles.TR_Maid);                            //女性侍从

		nBuduiSuicong[0] = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nTroopID].xianfengcardguid;
		nBuduiSuicong[1] = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nTroopID].junshicardguid;
		nBuduiSuicong[2] = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nTroopID].fujiangcardguid;
		nBuduiSuicong[3] = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nTroopID].shinvcardguid;

		role[0] = ETroopRoles.TR_Forward;
		role[1] = ETroopRoles.TR_Counsellor;
		role[2] = ETroopRoles.TR_Assistant;
		role[3] = ETroopRoles.TR_Maid;
		
		//------------------

		//添加或者是none
		for (int i = 0; i < RETINUE_COUNT; ++i)
		{
			// An open slot with no card shows the add sprite and switches its prompt on. Locked
			// slots and filled slots both show none and switch the prompt off.
			if (bOpen[i] == true && nBuduiSuicong[i] == SYSCardSystem.INVALID_GUID)
			{
				m_sprAddCard[i].spriteName = "add";
                if (m_kPrompt[i] != null)
				    m_kPrompt[i].SetData(true);
			}
			else
            {
				m_sprAddCard[i].spriteName = "none";
                if (m_kPrompt[i] != null)
				m_kPrompt[i].SetData(false);
			}
		}

		//换随从
		for (int n = 0; n < RETINUE_COUNT; ++n)
		{
			// A filled slot shows its portrait and change button and hides the add sprite. An
			// empty slot does the reverse.
			if (nBuduiSuicong[n] != SYSCardSystem.INVALID_GUID) //头像
			{
				m_kRetinuePortrait[n].gameObject.GetComponent<UIPortrait>().SetKilled(false); //头像不灰
				m_kRetinuePortrait[n].SetGuid(nBuduiSuicong[n]);
				m_kRetinuePortrait[n].gameObject.SetActive(false); //由于界面打开时,模型宽高等于零,导致玩家在界面刚打开的时候看到部分模型会被裁减掉,
				                                                  // 隐藏1桢后显示,正常情况下,经验可知,不会出现此问题
				m_kRetinuePortrait[n].gameObject.SetActive(true);  

				m_kChangeRetinue[n].SetActive(true);
				m_sprAddCard[n].gameObject.SetActive(false);
			}
			else //添加按钮
			{
				m_kRetinuePortrait[n].gameObject.SetActive(false);
				m_sprAddCard[n].gameObject.SetActive(true);
				m_kChangeRetinue[n].SetActive(false);
			}

			//计算加成
			bool bActive = nBuduiSuicong[n] != SYSCardSystem.INVALID_GUID;

			ETroopRoles eCurrentRole = role[n];
			string strName = string.Empty;
			double dBonus = 0.0;
			bool bIsOpen = bOpen[n];					//是否开启

			// Name and bonus are filled only for a slot that is both filled and open. Otherwise
			// the name stays empty and the bonus stays 0.
			if (bActive == true && bIsOpen == true)		//是否激活
			{
				Card kCurrentCard= Singleton<SYSCardSystem>.Instance().FindOneCard(nBuduiSuicong[n]);
				if (kCurrentCard != null)
					strName = kCurrentCard.Name();

				// Forward, counsellor and assistant bonuses come from SYSBuduiSystem for the
				// commander, using wuli, zhili and bingli respectively. The maid bonus is the maid
				// card's own BattleMoraleBonus.
				if (eCurrentRole == ETroopRoles.TR_Forward)
					dBonus = SYSBuduiSystem.RetinueBonus(m_nCommanderGuid, ECardAbility.CA_Wuli);
				else if (eCurrentRole == ETroopRoles.TR_Counsellor)
					dBonus = SYSBuduiSystem.RetinueBonus(m_nCommanderGuid, ECardAbility.CA_Zhili);
				else if (eCurrentRole == ETroopRoles.TR_Assistant)
					dBonus = SYSBuduiSystem.RetinueBonus(m_nCommanderGuid, ECardAbility.CA_Bingli);
				else if (eCurrentRole == ETroopRoles.TR_Maid)
				{
					Card currentMaidCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nBuduiSuicong[3]);
					if (currentMaidCard != null)
						dBonus = currentMaidCard.BattleMoraleBonus();
				}
			}

			bool bIsCoop = false;

			// A slot counts as coop when its card's TroopID equals the nCoopID of any cooperation
			// entry on the commander card. If the commander has no CSV row, the whole refresh
			// stops here and this slot and all later slots keep their previous text.
			List<CoopInfo> kCoopInfo = kHouse.GetCoopInfo();
			CSVCard.Item kHouseCSV = CSVCard.Instance().GetItem(kHouse.GetCsvId());
			if (kHouseCSV == null)
				return;
			foreach(CoopInfo coop in kCoopInfo)
			{
				if (nBuduiSuicong[n] == SYSCardSystem.INVALID_GUID)			//无guid
					continue;
				Card KRetinueCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nBuduiSuicong[n]);
				if (KRetinueCard == null)
					continue;
				if (coop.nCoopID != KRetinueCard.TroopID())					// war id
					continue;
				bIsCoop = true;					// 要有war id和guid才激活
				break;
			}

			// A coop slot shows the icon and appends a second line with the coop name and its
			// bonus. The bonus is formatted to at most two decimals, so 12.345 becomes 12.35 and
			// 3.0 becomes 3.
			if ((nBuduiSuicong[n] != SYSCardSystem.INVALID_GUID) && bIsCoop != false)		//添加word
			{
				m_kCoopIcon[n].SetActive(true);

				string eAttributeType = string.Empty;				
				if (n == 0)
					eAttributeType = ConstString.Force;
				else if (n == 1)
					eAttributeType = ConstString.Intelligence;
				else if (n == 2)
					eAttributeType = ConstString.Strength;
				else if (n == 3)
					eAttributeType = ConstString.InitialMorale;

				// Slots 0 to 2 take the coop bonus by ability straight from SYSCardSystem. The
				// maid slot multiplies the card's morale bonus by the coop percent; for example,
				// 20 and 0.5 give 10.
				double dAttr = 0.0;
				string strAttr = string.Empty;
				if (n == 0)
				{
					dAttr = Singleton<SYSCardSystem>.Instance().GetCoopBonusByGuid(m_nCommanderGuid, nBuduiSuicong[n], ECardAbility.CA_Wuli);
				}
				else if (n == 1)
				{
					dAttr = Singleton<SYSCardSystem>.Instance().GetCoopBonusByGuid(m_nCommanderGuid, nBuduiSuicong[n], ECardAbility.CA_Zhili);
				}
				else if (n == 2)
				{
					dAttr = Singleton<SYSCardSystem>.Instance().GetCoopBonusByGuid(m_nCommanderGuid, nBuduiSuicong[n], ECardAbility.CA_Bingli);
				}
				else if (n == 3)
				{
					Card currentMaidCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nBuduiSuicong[3]);
					if (currentMaidCard != null)
					{
						double dMoraleBonus = currentMaidCard.BattleMoraleBonus();
						double dMoralePercent = Singleton<SYSCardSystem>.Instance().CoopBonusPercent(m_nCommanderGuid, nBuduiSuicong[n]);
						dAttr = dMoraleBonus * dMoralePercent;
					}
				}

				strAttr = String.Format("{0:0.##}", dAttr);

				string strFateName = Singleton<SYSCardSystem>.Instance().CoopName(m_nCommanderGuid, nBuduiSuicong[n]);

				// Both branches build the same base description with GetFolloerDescText. The coop
				// branch then appends its extra line.
				m_kCoopDesc[n].text = UTF8String.GetFolloerDescText(bActive, eCurrentRole, strName, dBonus.ToString(), bIsOpen);

				m_kCoopDesc[n].text += "\n" + UT_UIHelper.AddColor(strFateName, "[ff3c00]") + "  " + ConstString.Additional + ConstString.Colon + UT_UIHelper.AddColor(strAttr, "[ffdb00]");
			}
			else
			{
				m_kCoopIcon[n].SetActive(false);

				m_kCoopDesc[n].text = UTF8String.GetFolloerDescText(bActive, eCurrentRole, strName, dBonus.ToString(), bIsOpen);
			}

			//添加GUID
			if (SYSServerSystem.Instance().BeConnectLan)
			{
				// On a LAN connection the slot's card guid is appended to the text, even when the
				// guid is the invalid guid of an empty slot.
				m_kCoopDesc[n].text += " Guid:" + nBuduiSuicong[n];
			}
		}
	}
	//---------------------------------------------------------------------------

	private static int CommanderGuidToIndex(int nGuid)
	{
		// Returns the index, 0 to 4, of the first troop whose commander guid matches, or -1 when
		// none matches.
		int nCommanderIndex = -1;
		for(int i = 0;i<5;++i)
		{
			SCDataTroops.OneTroop troop = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[i];
			if(troop.commandercardguid == nGuid)
			{
				nCommanderIndex = i;
				break;
			}
		}
		return nCommanderIndex;
	}
	//---------------------------------------------------------------------------

    //卡牌升级---------------------------
	void OnUpgradeCard(GameObject go)
    {
		// Handles the change button. A locked role does nothing, an empty slot opens card
		// selection, and a filled slot opens the card operation UI with only that card.
		int nIndex = -1;
		for (int i = 0; i < RETINUE_COUNT; ++i)
		{
			if (go == m_kChangeRetinue[i])
			{
				nIndex = i;
				break;
			}
		}
		if (nIndex == -1) 
			return;

		// The index is stored before the checks below, so an early return still leaves it changed.
		m_nCurSelectIndex = nIndex;

		int nCommIndex = CommanderGuidToIndex(m_nCommanderGuid);
		if (nCommIndex == -1) 
			return;

		// The same index-to-role mapping as IndexToRole.
		ETroopRoles eRole = ETroopRoles.TR_None;
		if (m_nCurSelectIndex == 0)
		{
			eRole = ETroopRoles.TR_Forward;
		}
		else if (m_nCurSelectIndex == 1)
		{
			eRole = ETroopRoles.TR_Counsellor;
		}
		else if (m_nCurSelectIndex == 2)
		{
			eRole = ETroopRoles.TR_Assistant;
		}
		else if (m_nCurSelectIndex == 3)
		{
			eRole = ETroopRoles.TR_Maid;
		}

		// GetOpen applies the same level limits that showCardSelectUI enforces with notices. Here
		// a locked role just returns silently.
		if (!GetOpen(eRole))
			return;

		int[] nBuduiSuicong = new int[RETINUE_COUNT];
		nBuduiSuicong[0] = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nCommIndex].xianfengcardguid;
		nBuduiSuicong[1] = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nCommIndex].junshicardguid;
		nBuduiSuicong[2] = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nCommIndex].fujiangcardguid;
		nBuduiSuicong[3] = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nCommIndex].shinvcardguid;

		//如果没有武将先弹出选择武将界面
		if (nBuduiSuicong[m_nCurSelectIndex] == SYSCardSystem.INVALID_GUID)
		{
			showCardSelectUI(eRole);
		}
		else
		{
			// Returns quietly if the operation UI or its component is missing.
			GameObject uiObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Card_Operation, 0, 0);
			if (uiObj == null)
			{
				return;
			}
			UICardOperation uiCardLevel = uiObj.GetComponent<UICardOperation>();
			if (uiCardLevel == null)
			{
				return;
			}
			List<int> tmpCardList=new List<int>();
			tmpCardList.Add(nBuduiSuicong[m_nCurSelectIndex]);
			uiCardLevel.SetData(tmpCardList);
		}
	}
	//---------------------------------------------------------------------------

	void OnChangeRetinue(GameObject go)
	{
		// Handles the add button. It stores the slot and opens card selection for that slot's role
		// without the GetOpen check; showCardSelectUI applies its own level limits and shows a
		// notice instead.
		int nIndex = -1;
		for (int i = 0; i < RETINUE_COUNT; ++i)
		{
			if (m_kAddCardBtn[i] == go)
			{
				nIndex = i;
				break;
			}
		}
		if (nIndex == -1) return;

		m_nCurSelectIndex = nIndex;
		showCardSelectUI(IndexToRole(nIndex));
	}
	//---------------------------------------------------------------------------

	static ETroopRoles IndexToRole(int nIndex)
	{
		// Maps slot 0 to 3 to its role. Any other index gives TR_None.
		ETroopRoles eRole = ETroopRoles.TR_None;
		if (nIndex == 0)
		{
			eRole = ETroopRoles.TR_Forward;
		}
		else if (nIndex == 1)
		{
			eRole = ETroopRoles.TR_Counsellor;
		}
		else if (nIndex == 2)
		{
			eRole = ETroopRoles.TR_Assistant;
		}
		else if (nIndex == 3)
		{
			eRole = ETroopRoles.TR_Maid;
		}

		return eRole;
	}
	//---------------------------------------------------------------------------

	private void showCardSelectUI(ETroopRoles eRole)
	{
		// Builds the filters and sorter that decide which cards the select UI lists, then opens
		// that UI and subscribes to its OK and cancel events.
		CardFilterController kFilterCtrl = new CardFilterController();

		//卡牌ID过滤器
		CardIdFilter kHaveCardFilter = new CardIdFilter(CardIdFilter.ID_FILTER_TYPE.FT_ELIMINATE);

		//阵容ID过滤器
		CardTroopIDFilter kTroopIDFilter = new CardTroopIDFilter(CardTroopIDFilter.TROOP_ID_FILTER_TYPE.TIFT_REMOVE);

		int nCommIndex = CommanderGuidToIndex(m_nCommanderGuid);
		if (nCommIndex == -1) return;
		SCDataTroops.OneTroop kTroop = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nCommIndex];

		int nCommanderGuid = kTroop.commandercardguid;
		int nVanguardGuid = kTroop.xianfengcardguid;
		int nStrategistGuid = kTroop.junshicardguid;
		int nAssistantGuid = kTroop.fujiangcardguid;
		int nMaidGuid = kTroop.shinvcardguid;

		Card kHouse = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nCommanderGuid);
		if(kHouse != null)
		{
			// Commanders below quality 5 unlock slots by level: forward at 15, counsellor at 25,
			// assistant at 35 and maid at 45. A locked role shows a notice and nothing opens.
			// Quality 5 or higher skips the check, and a missing commander card returns.
			if(5 > kHouse.Quality())
			{
				int nLevel = kHouse.GetLevel();
				if(ETroopRoles.TR_Forward == eRole && 15>nLevel)
				{
					SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.TroopRoleLimit1);
					return;
				}
				else if(ETroopRoles.TR_Counsellor == eRole && 25>nLevel)
				{
					SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.TroopRoleLimit2);
					return;
				}
				else if(ETroopRoles.TR_Assistant == eRole && 35>nLevel)
				{
					SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.TroopRoleLimit3);
					return;
				}
				else if(ETroopRoles.TR_Maid == eRole && 45>nLevel)
				{
					SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.TroopRoleLimit4);
					return;
				}
			}
		}
		else 
		{
			return;
		}

		//将领
		if (nCommanderGuid != SYSCardSystem.INVALID_GUID)
		{
			// Cards already in this troop are excluded by CSV id and by TroopID, so the same
			// character cannot be listed twice. The card in the slot being replaced is left out of
			// the exclusion so that it can be chosen again.
			kHaveCardFilter.AddId(kHouse.GetCsvId());
			kTroopIDFilter.AddTroopID(kHouse.TroopID());
		}

		//先锋
		Card kVanguard = Singleton<SYSCardSystem>.Instance().FindOneCard(nVanguardGuid);
		if (kVanguard != null && eRole != ETroopRoles.TR_Forward)
		{
			kHaveCardFilter.AddId(kVanguard.GetCsvId());
			kTroopIDFilter.AddTroopID(kVanguard.TroopID());
		}

		//军师
		Card kStrategist = Singleton<SYSCardSystem>.Instance().FindOneCard(nStrategistGuid);
		if (kStrategist != null && eRole != ETroopRoles.TR_Counsellor)
		{
			kHaveCardFilter.AddId(kStrategist.GetCsvId());
			kTroopIDFilter.AddTroopID(kStrategist.TroopID());
		}

		//谋士
		Card kAssistant = Singleton<SYSCardSystem>.Instance().FindOneCard(nAssistantGuid);
		if (kAssistant != null && eRole != ETroopRoles.TR_Assistant)
		{
			kHaveCardFilter.AddId(kAssistant.GetCsvId());
			kTroopIDFilter.AddTroopID(kAssistant.TroopID());
		}

		//女侍
		Card kMaid = Singleton<SYSCardSystem>.Instance().FindOneCard(nMaidGuid);
		if (kMaid != null && eRole != ETroopRoles.TR_Maid)
		{
			kHaveCardFilter.AddId(kMaid.GetCsvId());
			kTroopIDFilter.AddTroopID(kMaid.TroopID());
		}

		CardGenderFilter kCardGenderFilter;
		//如果准备佣兵女侍从，需要过滤掉非女性；
		if (eRole == ETroopRoles.TR_Maid)
		{
			// The maid slot keeps only cards with gender value 1.
			kCardGenderFilter = new CardGenderFilter();
			kCardGenderFilter.SetGender(1);
			kFilterCtrl.AddFilter(kCardGenderFilter);
		}



		//看卡
		CardUsingFilter kCardUsageFilter = new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP, true);
		// Keeps only cards whose using state is free, show card or school.
		kCardUsageFilter.AddUsingState(ECardUsingState.CUS_Free);
        kCardUsageFilter.AddUsingState(ECardUsingState.CUS_ShowCard);
		kCardUsageFilter.AddUsingState(ECardUsingState.CUS_School);

		//卡牌类型Filter
		CardCommonFilter kCardCommonFilter = new CardCommonFilter(CardCommonFilter.COMMON_FILTER_TYPE.CFT_KEEP);
		// Keeps only cards whose common type is 0.
		kCardCommonFilter.AddCommon(0);

		kFilterCtrl.AddFilter(kHaveCardFilter);        //ID过滤
		kFilterCtrl.AddFilter(kTroopIDFilter);         //阵营过滤
		kFilterCtrl.AddFilter(kCardCommonFilter);      //类型过滤
		kFilterCtrl.AddFilter(kCardUsageFilter);

		CardSorter kCardSorter = new CardSorter();
		ESelectSortType eSortType = ESelectSortType.SST_None;
		ECardAbility eCardAbilityType = ECardAbility.CA_None;
		// Candidates are sorted by the ability that the role uses, largest first, relative to the
		// commander. eSortType stays SST_None.
		if (eRole == ETroopRoles.TR_Forward)
		{
			eCardAbilityType = ECardAbility.CA_Wuli;
			CardAbilityComparer kAttComparer = new CardAbilityComparer(eCardAbilityType, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT, m_nCommanderGuid);
			kCardSorter.AddComparer(kAttComparer);
		}
		else if (eRole == ETroopRoles.TR_Counsellor)
		{
			eCardAbilityType = ECardAbility.CA_Zhili;
			CardAbilityComparer kAttComparer = new CardAbilityComparer(eCardAbilityType, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT, m_nCommanderGuid);
			kCardSorter.AddComparer(kAttComparer);
		}
		else if (eRole == ETroopRoles.TR_Assistant)
		{
			eCardAbilityType = ECardAbility.CA_Bingli;
			CardAbilityComparer kAttComparer = new CardAbilityComparer(eCardAbilityType, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT, m_nCommanderGuid);
			kCardSorter.AddComparer(kAttComparer);
		}
		else if (eRole == ETroopRoles.TR_Maid)
		{
			eCardAbilityType = ECardAbility.CA_Morale;
			CardAbilityComparer kAttComparer = new CardAbilityComparer(eCardAbilityType, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT, m_nCommanderGuid);
			kCardSorter.AddComparer(kAttComparer);
		}

		CardListGenerator kGenerator = new CardListGenerator();
		kGenerator.SetFitlerController(kFilterCtrl);
		kGenerator.SetSorter(kCardSorter);

		// If the select UI cannot be shown, the method returns before any event is subscribed.
		GameObject uiObj = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
		if (uiObj == null)
		{
			return;
		}
		UICardSelect uiCardSelect = uiObj.GetComponent<UICardSelect>();
		uiCardSelect.m_eventOnCardSelect += OnCardSelectUIOK;
		uiCardSelect.m_eventOnCardSelectCancel += OnCardSelectUICancel;

		UICardSelect.UICardData tempData = new UICardSelect.UICardData();
		tempData.commonderid = m_nCommanderGuid;
		tempData.eType = eCardAbilityType;
		uiCardSelect.SetCommonderId(tempData);

		uiCardSelect.SetParams(kGenerator, ESelectMode.SM_Single, eSortType,true,ConstString.UI_Budui_SuicongDesc,false);
	}
	//---------------------------------------------------------------------------

	void OnCardSelectUIOK(List<int> kCardList)
	{
		// Only the first selected card is used. A 0 entry is accepted only when the troop exists
		// and has a nonzero commander guid. The change is saved and sent for the role of the slot
		// stored in m_nCurSelectIndex.
		if (kCardList.Count < 1)
		{
			return;
		}
		int nIndex = CommanderGuidToIndex(m_nCommanderGuid);
		if (kCardList[0] == 0)	//没有召唤武将
		{
			if (nIndex == -1 || PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[nIndex].commandercardguid == 0)
			{
				return;
			}
		}
		ETroopRoles eRole = IndexToRole(m_nCurSelectIndex);
		SYSBuduiSystem.SaveAndSend_TroopsRoleChanged(nIndex,eRole,kCardList[0]);
	}
	//---------------------------------------------------------------------------
    void OnCardSelectUICancel(List<int> kList)
    {

    }
	//---------------------------------------------------------------------------

	private bool GetOpen(ETroopRoles eRole)
	{
		// Uses the same limits as showCardSelectUI. No commander card means closed, quality 5 or
		// higher opens every role, and otherwise the level must reach the role's threshold. For
		// example, a quality-4 commander at level 30 opens forward and counsellor but not
		// assistant or maid. TR_None is closed below quality 5.
		Card kHouse = Singleton<SYSCardSystem>.Instance().FindOneCard(m_nCommanderGuid);
		if(kHouse == null)
			return false;

		
		if(5 > kHouse.Quality())
		{
			int nLevel = kHouse.GetLevel();
			if(ETroopRoles.TR_Forward == eRole)
			{
				if(15 <= nLevel)
				{
					return true;
				}
			}
			else if(ETroopRoles.TR_Counsellor == eRole)
			{
				if(25 <= nLevel)
				{
					return true;
				}
			}
			else if(ETroopRoles.TR_Assistant == eRole)
			{
				if(35 <= nLevel)
				{
					return true;
				}
			}
			else if(ETroopRoles.TR_Maid == eRole)
			{
				if(45 <= nLevel)
				{
					return true;
				}
			}
		}
		else
		{
			return true;
		}

		return false;
	}
}
