/*
 * One formula entry in the recast grid. Every frame it compares its world y position with the
 * centre marker. Within 0.1 it grows to full size, shows its name and animation, and selects its
 * formula on the recast panel. Otherwise it shrinks to 0.9 and hides them. Its effect shows only
 * within 0.6 of the centre, and only when the player owns enough material for the formula.
 */
using UnityEngine;

public class UIWeaponRecastItem : MonoBehaviour {
	private UIMagicWeapon m_kWeapon;
	private CSVMagicWeaponFormula.Item m_kFormulaItem;

	public GameObject m_kCenter;
	public UIWeaponRecast m_kRecast;
	public UILabel m_kName;

	public GameObject m_kFx;
	public GameObject m_kAnimation;
	
	private float m_kPos;
	private float m_kCenterPos;
	private float m_kDistance;
	
	private float fLimitPos = 0.1f;

	private bool bFlagShowFx = false;
	private bool bFlagShowFxPos = false;

	void Update() {
		m_kPos = this.gameObject.transform.position.y;
		m_kCenterPos = m_kCenter.gameObject.transform.position.y;
		m_kDistance = Mathf.Abs (m_kPos - m_kCenterPos);
		// For example, a distance of 0.3 makes the entry small, but its effect can still show
		// because 0.3 is under 0.6.
		if (m_kDistance < fLimitPos) {
			if (m_kWeapon == null) {
				return;
			}
			OnChangeItem();
			m_kName.gameObject.SetActive(true);
			this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			m_kAnimation.SetActive(true);
		} else {
			this.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
			m_kName.gameObject.SetActive(false);
			m_kAnimation.SetActive(false);
		}

		if (m_kDistance < fLimitPos * 6.0f) {
			bFlagShowFxPos = true;
		} else {
			bFlagShowFxPos = false;
		}

		// When bFlagShowFx is false the effect object is never toggled here.
		if( bFlagShowFx ) {
			if( bFlagShowFxPos ) {
				if (!m_kFx.activeSelf)
					m_kFx.SetActive (true);
			} else {
				if (m_kFx.activeSelf)
					m_kFx.SetActive (false);
			}
		}
	}

	/// <summary>
	/// The icon is created once, so later calls change the name and material check but not the
	/// formula shown on the icon.
	/// </summary>
	public void SetFormulaParam( CSVMagicWeaponFormula.Item kItem ) {
		if( m_kWeapon == null ) {
			UIMagicWeapon kNew = SYSMagicWeapon.GetUIWeaponIcon();
			kNew.transform.parent = gameObject.transform;
			kNew.transform.localPosition = new Vector3( 0.0f, 0.0f, -2.0f );
			kNew.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			m_kWeapon = kNew;
			kNew.SetFormula( kItem.id );
			kNew.gameObject.SetActive( true );
		}
		m_kFormulaItem = kItem;
		m_kName.text = kItem.strName;

		CSVMagicWeaponMaterial.Item kMetrialItem = CSVMagicWeaponMaterial.Instance().GetItem( kItem.nMaterialType );
		// If the material has no entry, bFlagShowFx keeps its previous value.
		if( kMetrialItem != null ) {
			int nMountOfMetiral = SYSInfoSystem.GetNewResources (32, kMetrialItem.id);
			if( nMountOfMetiral >= kItem.nMaterialValue )
				bFlagShowFx = true;
			else
				bFlagShowFx = false;
		}
	}

	private void OnChangeItem() {
		m_kRecast.SetFormulaId( m_kFormulaItem.id );
	}
}
