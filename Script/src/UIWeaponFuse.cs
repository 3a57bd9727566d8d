using UnityEngine;

/// <summary>
/// Weapon fuse panel: one row for each ultra attribute slot of the weapon. The rows read the weapon
/// back through GetWeapon.
/// </summary>
public class UIWeaponFuse : MonoBehaviour
{
    public UIWeaponUltarArrItem[] m_kAttrItems = new UIWeaponUltarArrItem[3];

    private MagicWeapon m_kWeapon;

    public void SetWeapon(MagicWeapon kWeapon)
    {
        m_kWeapon = kWeapon;
        if (kWeapon == null)
        {
            return;
        }
        for (int i = 0; i < m_kAttrItems.Length && i < MagicWeapon.MW_ATTR_MAX; ++i)
        {
            m_kAttrItems[i].SetData(kWeapon, i);
        }
    }

    public MagicWeapon GetWeapon()
    {
        return m_kWeapon;
    }
}
