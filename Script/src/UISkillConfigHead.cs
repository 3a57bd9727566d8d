/*
 * Shows one head slot of the skill configuration screen: a troop chief's portrait and morale cost,
 * or an empty sprite when no troop is assigned. SetIndex only records the troop index and marks
 * the slot dirty. The next Update reads the chief and morale from SYSBuduiSystem and redraws, so
 * GetMorale lags a SetIndex until that frame.
 */
using UnityEngine ;
using System . Collections ;

public class UISkillConfigHead : MonoBehaviour
{
	/// <summary>
	/// Troop slot shown here, or -1 for none.
	/// </summary>
	private int m_Index = - 1 ;
	private bool m_bDirty ;
	private float m_CostMorale = 0 ;
	public UIPortraitByGuid m_kPortraitGuid ;
	private UILabel m_kLabel ;
	private UISprite m_kSprite;
	private EBattleType m_eBattleType ;
	private int m_nPlanIndex ;

	// Use this for initialization
	void Start ( )
	{
		// Uses the label passed to Init, so Init must have run before this Start.
		m_kLabel . text = ConstString . Morale + ": 0" ;
	}

	// Update is called once per frame
	void Update ( )
	{
		if ( m_bDirty )
		{
			m_bDirty = false ;

			if ( m_Index != - 1 )
			{
				if ( m_kPortraitGuid != null && ! m_kPortraitGuid . gameObject . activeSelf )
				{
					m_kPortraitGuid . gameObject . SetActive ( true ) ;
				}
				// Special battles identify the chief by CSV id through SetCard, others by GUID
				// through SetGuid.
				if ( SYSBuduiSystem . IsSpecialBattle ( m_eBattleType ) )
				{
					int Cardid = SYSBuduiSystem . GetChiefCsvID ( m_Index , m_eBattleType , m_nPlanIndex ) ;
					m_kPortraitGuid . SetCard ( Cardid ) ;
				}
				else
				{
					int Cardid = SYSBuduiSystem . GetChiefGUID ( m_Index , m_eBattleType , m_nPlanIndex ) ;
					m_kPortraitGuid . SetGuid ( Cardid ) ;
				}
				
				m_CostMorale = SYSBuduiSystem . GetTroopWarriorMoral ( m_Index , m_eBattleType , m_nPlanIndex ) ;
				if ( m_kSprite .gameObject . activeSelf )
				{
					m_kSprite .gameObject . SetActive ( false ) ;
				}
				m_kLabel . text = ConstString . Morale + ": " + m_CostMorale . ToString ( ) ;
			}
			else
			{
				m_kPortraitGuid . SetGuid ( SYSCardSystem . INVALID_GUID ) ;
				m_CostMorale = 0 ;
				if ( ! m_kSprite .gameObject . activeSelf )
				{
					m_kSprite .gameObject . SetActive ( true ) ;
				}
				if ( m_kPortraitGuid != null && m_kPortraitGuid . gameObject . activeSelf )
				{
					m_kPortraitGuid . gameObject . SetActive ( false ) ;
				}
				m_kLabel . text = ConstString . Morale + ": 0" ;
			}
		}
	}


	/// <summary>
	/// Supplies the label, sprite and portrait the slot draws into, plus the battle type and plan
	/// used for its lookups.
	/// </summary>
	public void Init ( UILabel label , UISprite sprite, UIPortraitByGuid portrait , EBattleType eBattleType = EBattleType . EBT_None , int nPlanIndex = 1 )
	{
		m_eBattleType = eBattleType ;
		m_nPlanIndex = nPlanIndex ;
		m_kLabel = label ;
		m_kSprite = sprite ;
		m_kPortraitGuid = portrait ;
	}

	public void SetIndex ( int index )
	{
		m_Index = index ;
		m_bDirty = true ;
	}

	public int GetTroopIndex ( )
	{
		return ( m_Index ) ;
	}

	public float GetMorale ( )
	{
		return ( m_CostMorale ) ;
	}
}
