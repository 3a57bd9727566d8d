/*
 * Lets the player assign up to 15 head slots to the troops of one battle type and plan, and pick a
 * soul card whose passive skill is shown beside them. Start reads the saved troop priority masks
 * from SYSBuduiSystem and copies them into a saved baseline list and a working list. It then
 * pushes them into the UISkillConfigHead components. Clicking a head opens a card picker; the
 * choice updates that head and rebuilds the working masks. IsChanged compares the working masks
 * and soul card with the baseline, SaveConfig adopts the working masks as the baseline, and Reset
 * restores the heads from it. Outside special battles, Update reloads everything when the troop
 * data dirty flag moves.
 */
using System ;
using System . Collections . Generic ;
using UnityEngine ;
using ProtoBuf ;

public class UISkillConfig : MonoBehaviour
{
	public GameObject m_kPanelHeads ;
	public GameObject m_kBtnRecommend ;
	public GameObject m_kBtnHelp ;
	public GameObject m_kBtnSave ;
	public GameObject m_kBtnClose ;
	public GameObject m_kBtnJianghun ;
	public UIGrid m_kGrid ;
	public GameObject m_kObjJiangHunConfig ;
	private UIResIcon m_kIconJianghun ;
	public UILabel m_kLabJianghunSkill ;
	private UIPortraitByGuid m_kJianghunCard ;
	public EBattleType m_eBattleType ;
	public int m_nPlanIndex ;
	public UIBuzhenNew m_kParent ;
	/// <summary>
	/// Head slot roots set in the inspector; Start reads a UISkillConfigHead from each, and a
	/// head's position in this array is its bit position in every troop mask.
	/// </summary>
	public GameObject [ ] m_kBtnHeadRoot = new GameObject [ 15 ] ;
	private UISkillConfigHead [ ] m_kSkillHeads = new UISkillConfigHead [ 15 ] ;
	/// <summary>
	/// Per-troop bitmasks: entry i has bit j set when head j is assigned to troop i. The old list
	/// is the baseline; the current list holds unsaved edits.
	/// </summary>
	private List < int > m_oldConfigFlag = new List < int > ( ) ;
	private List < int > m_curConfigFlag = new List < int > ( ) ;
	/// <summary>
	/// Index of the head whose card picker is open, or -1 when a click matched no head.
	/// </summary>
	private int m_curClickHead = - 1 ;
	/// <summary>
	/// Plan in use when the masks were loaded; once the active plan differs from it, IsChanged
	/// reports no change.
	/// </summary>
	private int m_UsingPlan = - 1 ;
	/// <summary>
	/// Number of troop slots, which is also the length of the mask list GetHeads builds.
	/// </summary>
	private int m_troopLimit = 0 ;
	/// <summary>
	/// Chosen soul card value, passed to SetCard in top-team battles and to SetGuid otherwise;
	/// compared with SYSCardSystem.INVALID_GUID to tell whether a card is set.
	/// </summary>
	private int m_nJianghunCard = - 1 ;
	/// <summary>
	/// Last troop dirty flag seen, so Update can tell when troop data has changed.
	/// </summary>
	private int m_nTroopDirty = - 1 ;
	int m_nCurrentJianghunCsvId = - 1 ;
	public bool m_bInit = false ;

	private void Awake ( )
	{
	}

	/// <summary>
	/// Sets the battle type and plan used by every later lookup; Start reads both to set up the
	/// heads and load the masks, so this must run before it.
	/// </summary>
	public void Init ( EBattleType eBattleType , int nPlanIndex )
	{
		m_eBattleType = eBattleType ;
		m_nPlanIndex = nPlanIndex ;
		m_bInit = true ;
	}

	void Start ( )
	{
		m_nTroopDirty = PlayerData . Instance ( ) . GetDataDirtyFlag ( DataTypeIndex . DTI_Troops ) ;
		m_troopLimit = PlayerData . Instance ( ) . GetIndexLimitValue ( 0 ) ;
		// Kungfu battles always get five troop slots, whatever the player's limit is.
		if ( m_eBattleType == EBattleType . EBT_Kungfu )
		{
			m_troopLimit = 5 ;
		}

		for ( int i = 0 ; i < m_kBtnHeadRoot . Length ; ++ i )
		{
			m_kSkillHeads [ i ] = m_kBtnHeadRoot [ i ] . GetComponent < UISkillConfigHead > ( ) ;
			// A head missing its component, label or sprite ends Start here, leaving later heads,
			// the masks, the soul card and all click handlers unset.
			if ( m_kSkillHeads [ i ] == null )
			{
				return ;
			}
			UILabel label = m_kBtnHeadRoot [ i ] . GetComponentInChildren < UILabel > ( ) ;
			if ( label == null )
			{
				Debug . LogError ( "EmptyHead label:" + m_kBtnHeadRoot [ i ] . transform . parent . name + "/" + m_kBtnHeadRoot [ i ] . name ) ;
				return ;
			}
			UISprite sprite = m_kBtnHeadRoot [ i ] . GetComponentInChildren < UISprite > ( ) ;
			if ( sprite == null )
			{
				Debug . LogError ( "EmptyHead sprite:" + m_kBtnHeadRoot [ i ] . transform . parent . name + "/" + m_kBtnHeadRoot [ i ] . name ) ;
				return ;
			}
			UIPortraitByGuid kUIPortraitByGuid = UICardFactory . GetUIPortraitByGuid ( ) ;
			UIManager . AddChild ( m_kBtnHeadRoot [ i ] , kUIPortraitByGuid . gameObject ) ;
			kUIPortraitByGuid . gameObject . SetActive ( false ) ;
			m_kSkillHeads [ i ] . Init ( label , sprite , kUIPortraitByGuid , m_eBattleType , m_nPlanIndex ) ;
		}

		m_UsingPlan = Singleton < SYSBuduiSystem > . Instance ( ) . GetUsingPlan ( ) ;
		List < int > curLst = SYSBuduiSystem . GetTroopPriority ( m_eBattleType , m_nPlanIndex ) ;

		for ( int i = 0 ; i < curLst . Count ; ++ i )
		{
			m_oldConfigFlag . Add ( curLst [ i ] ) ;
			m_curConfigFlag . Add ( curLst [ i ] ) ;
		}
		SetHeads ( curLst ) ;
		m_kJianghunCard = UICardFactory . GetUIPortraitByGuid ( ) ;
		UIManager . AddChild ( m_kBtnJianghun , m_kJianghunCard . gameObject ) ;
		RefreshJiangHun ( Singleton < SYSBuduiSystem > . Instance ( ) . GetJianghunCard ( m_eBattleType , m_nPlanIndex ) ) ;

		m_kBtnRecommend . gameObject . SetActive ( ! SYSBuduiSystem.IsSpecialBattle ( m_eBattleType ) );

		for ( int i = 0 ; i < m_kBtnHeadRoot . Length ; ++ i )
		{
			UIEventListener . Get ( m_kBtnHeadRoot [ i ] ) . onClick += OnHeadClick ;
		}
		UIEventListener . Get ( m_kBtnRecommend ) . onClick += OnRecommendClick ;
		UIEventListener . Get ( m_kBtnHelp ) . onClick += OnHelp ;
		UIEventListener . Get ( m_kBtnClose ) . onClick += OnCloseClick ;
		UIEventListener . Get ( m_kBtnJianghun ) . onClick += OnJianghunHeadClick ;

	}

	void Update ( )
	{
		if ( ! SYSBuduiSystem.IsSpecialBattle ( m_eBattleType ) )
		{
			int nTroopDirty = PlayerData . Instance ( ) . GetDataDirtyFlag ( DataTypeIndex . DTI_Troops ) ;
			if ( nTroopDirty != m_nTroopDirty )
			{
				m_nTroopDirty = nTroopDirty ;

				m_UsingPlan = Singleton < SYSBuduiSystem > . Instance ( ) . GetUsingPlan ( ) ;

				// SetHeads only assigns heads whose bit is set, so every head is cleared first;
				// otherwise a head dropped from all masks would keep its old troop.
				for ( int i = 0 ; i < m_kSkillHeads . Length ; ++ i )
				{
					m_kSkillHeads [ i ] . SetIndex ( - 1 ) ;
				}

				List < int > curLst = SYSBuduiSystem . GetTroopPriority ( m_eBattleType , m_nPlanIndex ) ;

				m_oldConfigFlag . Clear ( ) ;
				m_curConfigFlag . Clear ( ) ;

				for ( int i = 0 ; i < curLst . Count ; ++ i )
				{
					m_oldConfigFlag . Add ( curLst [ i ] ) ;
					m_curConfigFlag . Add ( curLst [ i ] ) ;
				}
				SetHeads ( curLst ) ;
				RefreshJiangHun ( Singleton < SYSBuduiSystem > . Instance ( ) . GetJianghunCard ( m_eBattleType , m_nPlanIndex ) ) ;
			}
		}
	}

	void SetHeadTroopIndex ( int index , int troopindex )
	{
		if ( index < 0 || index >= m_kSkillHeads . Length )
		{
			return ;
		}
		m_kSkillHeads [ index ] . SetIndex ( troopindex ) ;
	}

	/// <summary>
	/// Decodes the masks: for troop i, every head j with bit j set gets troop i. Example: masks [5,
	/// 2] put heads 0 and 2 on troop 0 and head 1 on troop 1. A bit set in two masks leaves the
	/// head on the later troop.
	/// </summary>
	void SetHeads ( List < int > tmp )
	{
		// The soul card panel shows only outside Kungfu battles and once SYSInfoSystem reports 29
		// as opened.
		m_kObjJiangHunConfig . SetActive ( ( ( m_eBattleType != EBattleType . EBT_Kungfu ) && SYSInfoSystem . Instance ( ) . IsOpened ( 29 , false ) ) ) ;
		m_kGrid . repositionNow = true ;

		for ( int i = 0 ; i < tmp . Count ; ++ i )
		{
			int flags = tmp [ i ] ;

			int tmpIndex = 1 ;
			for ( int j = 0 ; j < m_kSkillHeads . Length ; ++ j )
			{
				if ( ( flags & ( tmpIndex << j ) ) != 0 )
				{
					SetHeadTroopIndex ( j , i ) ;
				}
			}
		}
	}

	/// <summary>
	/// Inverse of SetHeads: starts with one zero mask per troop slot and ORs 1 &lt;&lt; i into the
	/// mask of the troop that head i holds. Example: heads 0 and 3 on troop 1 give tmp[1] = 1 | 8 =
	/// 9.
	/// </summary>
	List < int > GetHeads ( )
	{
		List < int > tmp = new List < int > ( ) ;
		for ( int i = 0 ; i < m_troopLimit ; ++ i )
		{
			tmp . Add ( 0 ) ;
		}

		int Index = 1 ;
		for ( int i = 0 ; i < m_kSkillHeads . Length ; ++ i )
		{
			int troopindex = m_kSkillHeads [ i ] . GetTroopIndex ( ) ;
			// Unassigned heads (-1) and troops at or beyond m_troopLimit are left out of every
			// mask.
			if ( troopindex >= 0 && troopindex < tmp . Count )
			{
				tmp [ troopindex ] = ( tmp [ troopindex ] | ( Index << i ) ) ;
			}
		}

		return tmp ;
	}

	/// <summary>
	/// Heads form groups of three (0-2, 3-5, ...) that share a morale budget of 12. Returns what is
	/// left after the other two heads of the group. Example: for head 4, heads 3 and 5 costing 5
	/// and 4 leave 3. Head morale is only refreshed in the head's Update, so an assignment made
	/// this frame is not yet counted.
	/// </summary>
	float GetLeftMorale ( int headIndex )
	{
		float lefMorale = 12 ;
		int beginIndex = headIndex - ( headIndex % 3 ) ;

		for ( int i = beginIndex ; i < ( beginIndex + 3 ) ; ++ i )
		{
			if ( i != headIndex )
			{
				lefMorale -= m_kSkillHeads [ i ] . GetMorale ( ) ;
			}
		}

		return lefMorale ;
	}

	/// <summary>
	/// Applies the picker's choice to the clicked head. A guid of 0 clears the head. Any other guid
	/// must be the chief of one of this screen's troop slots; the head then takes that slot, and
	/// otherwise nothing changes. The working masks are then rebuilt from all heads.
	/// </summary>
	void OnCardSelectUIOK ( List < int > kList )
	{
		if ( kList . Count != 1 && m_curClickHead != - 1 )
		{
			return ;
		}
		int index = - 1 ;
		int guid = kList [ 0 ] ;
		if ( guid != 0 )
		{
			for ( int i = 0 ; i < m_troopLimit ; ++ i )
			{
				if ( SYSBuduiSystem . GetChiefGUID ( i , m_eBattleType , m_nPlanIndex ) == guid )
				{
					index = i ;
					break ;
				}
			}

			if ( index == - 1 )
			{
				return ;
			}
		}
		m_kSkillHeads [ m_curClickHead ] . SetIndex ( index ) ;

		m_curConfigFlag . Clear ( ) ;
		foreach ( int queueFlag in GetHeads ( ) )
		{
			m_curConfigFlag . Add ( queueFlag ) ;
		}
	}

	void OnCardSelectUICancel ( List < int > valList )
	{

	}

	void OnHelp ( GameObject go )
	{
		Singleton < UIManager > . Instance ( ) . ShowUI ( FULLSCREENUI . UI_HELP , false , 18 , 0 , null , null ) ;
	}

	/// <summary>
	/// Clears every head. Outside Kungfu, it then places chiefs in descending order of CA_Zhanli
	/// ability on the first head of each group of three: the strongest on head 0, the next on head
	/// 3, and so on. Kungfu battles end with all heads empty. Only the working masks change, not
	/// the baseline.
	/// </summary>
	void OnRecommendClick ( GameObject go )
	{
		int Index = 0 ;

		for ( int i = 0 ; i < m_kSkillHeads . Length ; ++ i )
		{
			m_kSkillHeads [ i ] . SetIndex ( - 1 ) ;
		}

		if ( m_eBattleType != EBattleType . EBT_Kungfu )
		{
			List < int > zhanli = new List < int > ( ) ;
			for ( int i = 0 ; i < m_troopLimit ; ++ i )
			{
				// Reads chiefs of this screen's battle type and plan.
				int guid = SYSBuduiSystem . GetChiefGUID ( i , m_eBattleType , m_nPlanIndex ) ;
				if ( guid != SYSCardSystem . INVALID_GUID )
				{
					zhanli . Add ( SYSBuduiSystem . GetWarriorAbility ( guid , ECardAbility . CA_Zhanli ) ) ;
				}
			}
			// Sort followed by Reverse puts the largest ability values first.
			zhanli . Sort ( ) ;
			zhanli . Reverse ( ) ;

			for ( int j = 0 ; j < zhanli . Count ; ++ j )
			{
				for ( int i = 0 ; i < m_troopLimit ; ++ i )
				{
					int guid = SYSBuduiSystem . GetChiefGUID ( i , m_eBattleType , m_nPlanIndex ) ;
					if ( ( guid != SYSCardSystem . INVALID_GUID ) && SYSBuduiSystem . GetWarriorAbility ( guid , ECardAbility . CA_Zhanli ) == zhanli [ j ] )
					{
						// Each value picks the first troop slot whose chief has that value, and
						// Index moves on to the first head of the next group.
						m_kSkillHeads [ Index * 3 ] . SetIndex ( i ) ;
						++ Index ;
						break ;
					}
				}
			}
		}

		m_curConfigFlag . Clear ( ) ;
		foreach ( int flags in GetHeads ( ) )
		{
			m_curConfigFlag . Add ( flags ) ;
		}
	}

	/// <summary>
	/// Does nothing when IsChanged is false; otherwise the working masks become the baseline for
	/// later IsChanged and Reset calls. The soul card is not copied into any baseline here.
	/// </summary>
	public void SaveConfig ( )
	{
		if ( ! IsChanged ( ) )
		{
			return ;
		}

		m_oldConfigFlag . Clear ( ) ;
		for ( int i = 0 ; i < m_curConfigFlag . Count ; ++ i )
		{
			m_oldConfigFlag . Add ( m_curConfigFlag [ i ] ) ;
		}
	}

	public int GetJianghunCard ( )
	{
		return ( m_nJianghunCard ) ;
	}
	/// <summary>
	/// Both arguments are ignored; the working list itself is returned, so later edits on this
	/// screen show through it.
	/// </summary>
	public List < int > GetConfigFlags ( EBattleType eBattleType , int nPlanIndex )
	{
        return (m_curConfigFlag);
	}

	/// <summary>
	/// Discards unsaved head edits: clears every head, reapplies the baseline masks and copies them
	/// back into the working list. The soul card is left as it is.
	/// </summary>
	public void Reset ( )
	{
		for ( int i = 0 ; i < m_kSkillHeads . Length ; ++ i )
		{
			m_kSkillHeads [ i ] . SetIndex ( - 1 ) ;
		}
		SetHeads ( m_oldConfigFlag ) ;
		m_curConfigFlag . Clear ( ) ;
		for ( int i = 0 ; i < m_oldConfigFlag . Count ; ++ i )
		{
			m_curConfigFlag . Add ( m_oldConfigFlag [ i ] ) ;
		}
	}

	void OnCloseClick ( GameObject go )
	{
		gameObject . SetActive ( false ) ;
	}

	/// <summary>
	/// Finds which head was clicked. It then opens the single-select card picker, limited by a
	/// CardDefenceTroopFilter set to the morale left in that head's group of three.
	/// </summary>
	void OnHeadClick ( GameObject go )
	{
		m_curClickHead = - 1 ;
		for ( int i = 0 ; i < m_kSkillHeads . Length ; ++ i )
		{
			if ( go == m_kSkillHeads [ i ] . gameObject )
			{
				m_curClickHead = i ;
				break ;
			}
		}
		if ( m_curClickHead == - 1 )
		{
			return ;
		}

		GameObject kGameObj = Singleton < UIManager > . Instance ( ) . ShowSelectCardUI ( true ) ;
		if ( kGameObj == null )
		{
			return ;
		}

		UICardSelect selectCard = kGameObj . GetComponent < UICardSelect > ( ) ;
		CardDefenceTroopFilter remainingMorale = new CardDefenceTroopFilter ( ) ;
		remainingMorale . SetMorale ( GetLeftMorale ( m_curClickHead ) ) ;
		CardFilterController conditions = new CardFilterController ( ) ;
		conditions . AddFilter ( remainingMorale ) ;
		CardListGenerator generator = new CardListGenerator ( ) ;
		generator . SetFitlerController ( conditions ) ;
		selectCard . m_eventOnCardSelect += OnCardSelectUIOK ;
		selectCard . m_eventOnCardSelectCancel += OnCardSelectUICancel ;
		// In special battles the picker also receives the battle type, the plan and the same
		// morale limit through UICardData with E_MORAL.
		if ( SYSBuduiSystem.IsSpecialBattle ( m_eBattleType ) )
		{
			UICardSelect . UICardData kUiCardData = new UICardSelect . UICardData ( ) ;
			kUiCardData.eBattleType = m_eBattleType ;
			kUiCardData.nTroopGroupIndex = m_nPlanIndex ;
			kUiCardData.nFilterType = BuduiFilterType.E_MORAL ;
			kUiCardData.fFilterValue = GetLeftMorale ( m_curClickHead ) ;
			selectCard . SetCommonderId ( kUiCardData ) ;
		}
		selectCard . SetParams ( generator , ESelectMode . SM_Single , ESelectSortType . SST_None , true , null , false ) ;
	}
    /// <summary>
    /// Opens the single-select picker for the soul card. It keeps cards that pass a
    /// CardJuexingFilter in SFT_KEEP mode and a CardUsingFilter keeping the CUS_Commander state;
    /// top-team battles also pass battle type and plan with E_JUEXING.
    /// </summary>
    private void OnJianghunHeadClick(GameObject go)
    {
        GameObject kGameObj = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
        if (kGameObj == null)
        {
            return;
        }
        UICardSelect selectCard = kGameObj.GetComponent<UICardSelect>();
        CardJuexingFilter status = new CardJuexingFilter(CardJuexingFilter.JUEXING_FILTER_TYPE.SFT_KEEP);
        CardFilterController conditions = new CardFilterController();
        conditions.AddFilter(status);
        CardUsingFilter usingStatus = new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP, false);
        usingStatus.AddUsingState(ECardUsingState.CUS_Commander);
        conditions.AddFilter(usingStatus);
        CardListGenerator generator = new CardListGenerator();
        generator.SetFitlerController(conditions);
        selectCard.m_eventOnCardSelect += OnJianghunCardSelectUIOK;
		if ( SYSBuduiSystem . IsTopTeamBattle ( m_eBattleType ) )
		{
			UICardSelect . UICardData kUiCardData = new UICardSelect . UICardData ( ) ;
			kUiCardData . eBattleType = m_eBattleType ;
			kUiCardData . nTroopGroupIndex = m_nPlanIndex ;
			kUiCardData . nFilterType = BuduiFilterType . E_JUEXING ;
			selectCard . SetCommonderId ( kUiCardData ) ;
		}
		selectCard . SetParams ( generator , ESelectMode . SM_Single , ESelectSortType . SST_None , true , null , false ) ;
    }


    /// <summary>
    /// Stores the picked soul card, shows its portrait unless it equals SYSCardSystem.INVALID_GUID,
    /// and refreshes the skill icon and text.
    /// </summary>
    private void OnJianghunCardSelectUIOK ( List < int > kList )
	{
		if ( kList . Count != 1 )
		{
			return ;
		}

		m_nJianghunCard = kList [ 0 ] ;

		if ( SYSBuduiSystem . IsTopTeamBattle ( m_eBattleType ) )
		{
			m_kJianghunCard . SetCard ( m_nJianghunCard ) ;
		}
		else
		{
			m_kJianghunCard . SetGuid ( m_nJianghunCard ) ;
		}

		m_kJianghunCard . gameObject . SetActive ( ! ( m_nJianghunCard == SYSCardSystem . INVALID_GUID ) ) ;

		RefreshJiangHun ( m_nJianghunCard ) ;
	}


    /// <summary>
    /// True when the working masks or the soul card differ from the saved ones, provided the active
    /// plan is still the one that was loaded.
    /// </summary>
    public bool IsChanged()
    {
		if ( m_UsingPlan != Singleton < SYSBuduiSystem > . Instance ( ) . GetUsingPlan ( ) )
		{
			return false ;
		}

		// Only indices present in both lists are compared, so lists that differ only in length
		// count as unchanged.
		for ( int i = 0 ; i < m_oldConfigFlag . Count ; ++ i )
		{
			if ( i < m_curConfigFlag . Count )
			{
				if ( m_oldConfigFlag [ i ] != m_curConfigFlag [ i ] )
				{
					return true ;
				}
			}
		}

		// The soul card is compared against the card saved for this screen's battle type and
		// plan.
		int oldJianghun = Singleton < SYSBuduiSystem > . Instance ( ) . GetJianghunCard ( m_eBattleType , m_nPlanIndex ) ;
		if ( m_nJianghunCard != oldJianghun )
		{
			return true ;
		}
		return false;
	}

	public bool IsOpen ( )
	{
		return gameObject . activeSelf ;
	}

	public void close ( )
	{
		this . OnCloseClick ( null ) ;
	}

	/// <summary>
	/// Shows the soul card portrait and its passive skill. The default -1 keeps the current card.
	/// Top-team battles get the skill id straight from the card value; other battles look the card
	/// up and ask SYSJueXing for its skill id.
	/// </summary>
	void RefreshJiangHun ( int nGuid = - 1 )
	{
		if ( nGuid != - 1 )
		{
			m_nJianghunCard = nGuid ;
		}

		if ( SYSBuduiSystem . IsTopTeamBattle ( m_eBattleType ) )
		{
			m_kJianghunCard . SetCard ( m_nJianghunCard ) ;
		}
		else
		{
			m_kJianghunCard . SetGuid ( m_nJianghunCard ) ;
		}

		// The skill icon is created on the first call only and placed under the soul card button's
		// parent.
		if ( m_kIconJianghun == null )
		{
			m_kIconJianghun = SYSInfoSystem . Instance ( ) . GetResIcon ( ) ;
			m_kIconJianghun . transform . parent = m_kBtnJianghun . transform . parent ;
			m_kIconJianghun . transform . localPosition = new Vector3 ( 15f , 120 , - 5 ) ;
			m_kIconJianghun . transform . localScale = new Vector3 ( 0.9f , 0.9f , 1 ) ;
		}

		if ( m_nJianghunCard != SYSCardSystem . INVALID_GUID )
		{
			int nPassiveSkillId = 0 ;
			if ( SYSBuduiSystem . IsTopTeamBattle ( m_eBattleType ) )
			{
				m_kIconJianghun . gameObject . SetActive ( true ) ;
				nPassiveSkillId = SYSBuduiSystem . GetjianghunCardSkillId ( m_nJianghunCard ) ;
			}
			else
			{
				Card kCard = Singleton < SYSCardSystem > . Instance ( ) . FindOneCard ( m_nJianghunCard ) ;
				// An unknown card, or a missing CSVPassiveSkill row below, returns early without
				// updating the label text.
				if ( null == kCard )
				{
					return ;
				}
				m_kIconJianghun . gameObject . SetActive ( true ) ;
				nPassiveSkillId = Singleton < SYSJueXing > . Instance ( ) . OnGetJueXingSkillId ( kCard ) ;
			}
			CSVPassiveSkill . Item cItem = CSVPassiveSkill . Instance ( ) . GetItem ( nPassiveSkillId ) ;
			if ( cItem == null )
			{
				return ;
			}
			m_kIconJianghun . SetResData ( SYSInfoSystem . Instance ( ) . SetNewResIconData ( "Common/Button/icon_border01_tex"
				, cItem . strIconName
				, string . Empty
				, string . Empty
				, ERewardType . RT_None ) ) ;
			m_kLabJianghunSkill . text = cItem . strDesc ;
			m_kLabJianghunSkill . transform . localPosition = new Vector3 ( 63 , 120 , - 9 ) ;
			m_kLabJianghunSkill . transform . localScale = new Vector3 ( 20 , 20 , 1 ) ;
			m_kLabJianghunSkill . lineWidth = 222 ;
		}
		else
		{
			// With no soul card the icon is hidden and placeholder text is shown, larger, wider
			// and shifted left.
			m_kIconJianghun . gameObject . SetActive ( false ) ;
			m_kLabJianghunSkill . text = ConstString . UT_GeneralSoul32 ;
			m_kLabJianghunSkill . transform . localPosition = new Vector3 ( - 40 , 120 , - 9 ) ;
			m_kLabJianghunSkill . transform . localScale = new Vector3 ( 22 , 22 , 1 ) ;
			m_kLabJianghunSkill . lineWidth = 300 ;
		}
	}
}
