/*
 * Hosts four weapon operation panels inside a shared tabbed background window, with only one panel
 * active at a time. Start builds the window and its four tabs. Tab clicks come back through
 * OnChangePanel, which checks unlock and quality rules before switching panels. SetWeapon stores
 * the weapon's Guid, and RefreshUI re-reads the weapon by that Guid and passes it to every panel.
 * Update watches the player's magic-weapon dirty flag, so a change to weapon data made elsewhere
 * triggers a delayed RefreshUI for the active panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWeaponOperation : MonoBehaviour {
	public GameObject m_kAnchor;
	public GameObject m_kPanelUpgrade;
	public GameObject m_kPanelFuse;
	public GameObject m_kPanelRecast;
	public GameObject m_kPanelSmelt;
	private UITitle kTitle = null;

	/// <summary>
	/// Created in Start, so it is still null during the first OnEnable, which runs before Start.
	/// </summary>
	private UICommoneWindow1 m_kBgWindow1; //背景框

	/// <summary>
	/// The order of these values matters: Start uses each value as the tab id and as the index into
	/// its name and icon lists, and OnChangePanel casts the tab id back to this enum.
	/// </summary>
	private enum EWeaponOperationUIType 
	{
		EWOUT_Fuse,
		EWOUT_Recast,
		EWOUT_Upgrade,
		EWOUT_Smelt,
		EWOUT_Count
	}
	private EWeaponOperationUIType m_eShowType;

	private MagicWeapon m_kWeapon;
	private int m_nGuid;

	/// <summary>
	/// Snapshot of the weapon dirty counter, taken when the component is constructed; Update
	/// compares the live value against it to notice changes.
	/// </summary>
	private int m_nDecFlag = PlayerData.Instance ().GetDataDirtyFlag( DataTypeIndex.DTI_MagicWeapon );

	//=====================================================================
	void Update() {
		// Takes the new flag value first, so one change schedules only one refresh. The recast
		// panel waits 0.5 s rather than 0.1 s and also shows its success notice.
		if( m_nDecFlag != PlayerData.Instance ().GetDataDirtyFlag( DataTypeIndex.DTI_MagicWeapon ) ) {
			m_nDecFlag = PlayerData.Instance().GetDataDirtyFlag( DataTypeIndex.DTI_MagicWeapon );
			if( m_kPanelFuse.activeSelf ) {
				UIWeaponFuse kFuse = m_kPanelFuse.GetComponent<UIWeaponFuse> ();
				if( kFuse != null ) {
					Invoke( "RefreshUI", 0.1f );
				}
			} else if( m_kPanelRecast.activeSelf ) {
				UIWeaponRecast kRecast = m_kPanelRecast.GetComponent<UIWeaponRecast> ();
				if( kRecast != null ) {
					Invoke( "RefreshUI", 0.5f );
					kRecast.ShowNotice();
				}
			} else if( m_kPanelUpgrade.activeSelf ) {
				UIWeaponUpgrade kUpgrade = m_kPanelUpgrade.GetComponent<UIWeaponUpgrade> ();
				if( kUpgrade != null ) {
					Invoke( "RefreshUI", 0.1f );
				}
			} else if( m_kPanelSmelt.activeSelf ) {
				UIWeaponSmelt kSmlet = m_kPanelSmelt.GetComponent<UIWeaponSmelt> ();
				if( kSmlet != null ) {
					Invoke( "RefreshUI", 0.1f );
				}
			}		
		}
	}

	/// <summary>
	/// The Guid is kept so RefreshUI can fetch a current copy of the weapon later instead of
	/// holding on to this instance.
	/// </summary>
	public void SetWeapon( MagicWeapon kWeapon ) {
		m_kWeapon = kWeapon;
		m_nGuid = kWeapon.Guid;

		RefreshUI();
	}

	public MagicWeapon GetWeapon() {
		return m_kWeapon;
	}

	//=====================================================================
	void OnEnable() {
		// Matched by SubCount in CloseUI. Each time the window is enabled it opens on the fuse
		// tab.
		Singleton< UICameraManager >.Instance().AddCount();
		OnChangePanel( ( int )EWeaponOperationUIType.EWOUT_Fuse );
		if (m_kBgWindow1 != null) {
			m_kBgWindow1.SetChoiceBanner (0);		
		}
	}

	void Start() {
		// Tab clicks are routed to OnChangePanel and the close action to CloseUI.
		m_kBgWindow1 = Singleton<UIManager>.Instance().AddCommonWindow1ToPanel(m_kAnchor, ConstString.UI_Weapon_Operation, OnChangePanel, CloseUI, ECommonWindowSize.EWS_Small_Three);

		List<CommonWindowData> kCommonDatas = new List<CommonWindowData>();
		List<string> names = new List<string>(){
			ConstString.UI_Weapon_UpgardeBtnWithCoin,
			ConstString.UI_Weapon_RecastBtnWithCoin,
			ConstString.UI_Weapon_QiangHua,
			ConstString.UI_Weapon_Smelt
		};
		List<string> icons = new List<string>(){
			"UI/Weapon/Ronghe_Tex",
			"UI/Weapon/Chongzhu_Tex",
			"UI/Weapon/Qianghua_Tex",
			"UI/Weapon/Cuilian_Tex"
		};

		// Builds one tab per enum value. The names and icons lists must each hold at least
		// EWOUT_Count (4) entries, in enum order.
		for(int i=0;i<(int)EWeaponOperationUIType.EWOUT_Count;i++){
			CommonWindowData cm = new CommonWindowData();
			cm.nId = i;
			cm.strName = names[i];
			cm.strIcon = icons[i];
			kCommonDatas.Add(cm);
		}
		m_kBgWindow1.SetCommonData(kCommonDatas);
		// NGUITools.SetLayer also applies layer 17 to every child of the window.
		NGUITools.SetLayer (m_kBgWindow1.gameObject, 17);
	}

	void CloseUI() {
		Singleton< UICameraManager >.Instance().SubCount();
		gameObject.SetActive( false );
	}

	/// <summary>
	/// Receives the tab id. A rejected switch shows a notice, moves the banner back to tab 0 and
	/// returns without changing which panel is active. Upgrade requires its system to be unlocked.
	/// Recast is allowed when matching formulas exist or the quality is at least 4. Smelt requires
	/// quality of at least 4. For example, a quality-3 weapon with no matching formulas cannot
	/// enter Recast or Smelt.
	/// </summary>
	public void OnChangePanel( int nType ) {
		//事件
		m_eShowType = ( EWeaponOperationUIType )nType;
		if( m_eShowType == EWeaponOperationUIType.EWOUT_Upgrade ) {
			if( !SYSInfoSystem.Instance().IsOpened( (int)ELimitIndex.LI_WeaponUpgrade ) ) {
				SYSInfoSystem.Instance().AddUIMessageNotice( ConstString.UI_Weapon_Cannot_Enhance );
				m_kBgWindow1.SetChoiceBanner (0);
				return;
			}
		}else if( m_eShowType == EWeaponOperationUIType.EWOUT_Recast ) {
			List<CSVMagicWeaponFormula.Item> kMatchs = Singleton<SYSMagicWeapon>.Instance().GetMatchFormulas( m_kWeapon.Guid );
			if( kMatchs == null || kMatchs.Count < 1 ) {
				if( m_kWeapon.GetQuality() < 4 ) {
					SYSInfoSystem.Instance().AddUIMessageNotice( ConstString.UI_Weapon_Cannot_Recast );
					m_kBgWindow1.SetChoiceBanner (0);
					return;
				}
			}
		}else if( m_eShowType == EWeaponOperationUIType.EWOUT_Smelt ) {
			if( m_kWeapon.GetQuality() < 4 ) {
				SYSInfoSystem.Instance().AddUIMessageNotice( ConstString.UI_Weapon_Cannot_Smelt );
				m_kBgWindow1.SetChoiceBanner (0);
				return;
			}
		}

		// Activates exactly one panel: the one whose type equals m_eShowType.
		m_kPanelFuse.SetActive( m_eShowType == EWeaponOperationUIType.EWOUT_Fuse );
		m_kPanelUpgrade.SetActive( m_eShowType == EWeaponOperationUIType.EWOUT_Upgrade );
		m_kPanelRecast.SetActive( m_eShowType == EWeaponOperationUIType.EWOUT_Recast );
		m_kPanelSmelt.SetActive( m_eShowType == EWeaponOperationUIType.EWOUT_Smelt );
	}

	public void RefreshUI() {
		// Depends on SetWeapon having stored m_nGuid first. All four panels are updated, including
		// the hidden ones, so switching tabs never shows stale data.
		m_kWeapon = Singleton< SYSMagicWeapon >.Instance().GetMagicWeapon( m_nGuid );
		m_kPanelFuse.GetComponent<UIWeaponFuse> ().SetWeapon ( m_kWeapon );
		m_kPanelRecast.GetComponent<UIWeaponRecast> ().SetWeapon ( m_kWeapon );
		m_kPanelUpgrade.GetComponent<UIWeaponUpgrade> ().SetWeapon ( m_kWeapon );
		m_kPanelSmelt.GetComponent<UIWeaponSmelt> ().SetWeapon ( m_kWeapon );
	}

	/// <summary>
	/// Selects the three resource types shown in the title. Upgrade shows Blood in the second slot;
	/// the other panels show Junling. Does nothing while kTitle is null.
	/// </summary>
	private void ShowTitle() {
		if( kTitle == null ) {
			return;
		}
		switch( m_eShowType ) {
		case EWeaponOperationUIType.EWOUT_Fuse:
			kTitle.SetTitleType( ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul );
			break;
		case EWeaponOperationUIType.EWOUT_Recast:
			kTitle.SetTitleType( ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul );
			break;
		case EWeaponOperationUIType.EWOUT_Upgrade:
			kTitle.SetTitleType( ERewardType.RT_Money, ERewardType.RT_Blood, ERewardType.RT_CardSoul );
			break;
		case EWeaponOperationUIType.EWOUT_Smelt:
			kTitle.SetTitleType( ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul );
			break;
		}
	}
}
