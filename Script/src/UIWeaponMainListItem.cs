/*
 * Holds a weapon item for the main list; a click sends it upward as "SelectWeapon".
 */
using UnityEngine;

public class UIWeaponMainListItem : MonoBehaviour {
    #region 成员对象
    public UIMagicWeapon m_kWeapon;
    #endregion

    #region 成员方法
    public void SetWeapon(UIMagicWeapon nWeapon)
    {
        if (nWeapon == null)
            return;
        m_kWeapon = nWeapon;
    }

    public int GetGuid()
    {
        // Returns 0 when no weapon item or weapon is set.
        if (m_kWeapon != null && m_kWeapon.GetWeapon() != null)
        {
            return m_kWeapon.GetWeapon().Guid;
        }
        return 0;
    }
    #endregion

    #region 继承方法
    void Update()
    {
    }
    #endregion

    #region OnClickHandle
    void OnClick()
    {
        // Parent objects receive the message through a "SelectWeapon" method.
        SendMessageUpwards("SelectWeapon", m_kWeapon);
    }
    #endregion

}
