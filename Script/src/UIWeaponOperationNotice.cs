/*
 * Result popup for a weapon operation. It shows the weapon icon and name, a success or failure
 * line, and the level before and after. Confirming clears the upgrade panel's flag, refreshes the
 * main window from current data, and hides the popup.
 */
using UnityEngine;

public class UIWeaponOperationNotice : MonoBehaviour {
	public UIWeaponOperation m_kMain;
	public UIWeaponUpgrade m_kUpgrade;
	public GameObject m_kBtnConfirm;
	public UILabel m_kLabResult;
	public GameObject m_kSuccessFx;
	public UILabel m_kWeaponName;
	public UILabel m_kLabPreZhanli;
	public UILabel m_kLabPostZhanli;

	private UIMagicWeapon kWeaponIcon = null;

	void Start () {
		UIEventListener.Get( m_kBtnConfirm ).onClick += OnConfirm;
	}

	/// <summary>
	/// The icon is created and parented once, then reused on later calls.
	/// </summary>
	public void SetData( MagicWeapon kWeapon, int nType, int nPreLevel, int nPostLevel ) {
		if( kWeaponIcon == null ) {
			kWeaponIcon = SYSMagicWeapon.GetUIWeaponIcon();
			kWeaponIcon.transform.parent = gameObject.transform;
			kWeaponIcon.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			kWeaponIcon.transform.localPosition = new Vector3( 0.0f, 0.0f, -2.0f );
		}

		kWeaponIcon.SetWeapon( kWeapon );
		m_kWeaponName.text = kWeapon.GetName();
		kWeaponIcon.gameObject.SetActive( true );

		// The post-operation level is coloured by comparison with the previous level: red if it
		// fell, green if it rose, white if unchanged. For example, pre 5 and post 7 displays "7"
		// in green.
		m_kLabPostZhanli.text = nPostLevel.ToString();
		string strColor = "[FFFFFF]";
		if (nPreLevel > nPostLevel) {
			strColor = "[F70909]";
		} else if (nPreLevel < nPostLevel) {
			strColor = "[09F738]";
		}
		m_kLabPreZhanli.text = "[ffd700]"+ConstString.BuduiUI_LevelColon+"[-]" + nPreLevel.ToString ();

		// nType 0 means success and shows the effect. Any other value shows the failure text with
		// the effect hidden.
		if( nType == 0 ) {
			m_kSuccessFx.SetActive( true );
			m_kLabResult.text = "[F7F709]"+ConstString.UI_Weapon_Notice_Success+"[-]";
			m_kLabPostZhanli.text = strColor+m_kLabPostZhanli.text+"[-]";
		}else {
			m_kSuccessFx.SetActive( false );
			m_kLabResult.text = "[CE0F0F]"+ConstString.UI_Weapon_Notice_Fail+"[-]";
			m_kLabPostZhanli.text = strColor+m_kLabPostZhanli.text+"[-]";
		}

		gameObject.SetActive( true );
	}

	void OnConfirm( GameObject kGo ) {
		m_kUpgrade.SetFlag( false );
		m_kMain.RefreshUI();
		gameObject.SetActive( false );
	}
}
