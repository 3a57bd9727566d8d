/*
 * Creates the weapon detail tip once under this object, at unit scale and z -5, and passes weapon
 * data to it on each call.
 */
using UnityEngine;

public class UITuituWeaponTip : MonoBehaviour
{
	private UIWeaponSelectDetail m_kWeapon;
	void Start () 
	{
	}

	public void SetData(MagicWeapon rData)
	{
		if (m_kWeapon == null)
		{
			m_kWeapon =  Singleton<UIManager>.Instance().ShowWeaponTip().GetComponent<UIWeaponSelectDetail>();
			m_kWeapon.transform.parent = gameObject.transform;
			m_kWeapon.transform.localScale = new Vector3(1,1,1);
			m_kWeapon.transform.localPosition = new Vector3(0,0,-5);
		}
			
		m_kWeapon.SetData(rData, true);
			
	}
}
