/*
 * Keeps a reference to the weapon icon of one scroll-list row and, each frame, shows the icon only
 * while the row's world Y is within 1 unit of a marker object.
 */
using UnityEngine;

//--------------本脚本作用---------------
/*
 * 用于ScrollView中的法宝列表项的显示及处理
 */
//--------------------------------------


public class UIWeaponSelectListItem : MonoBehaviour
{
    public UIMagicWeapon m_kWeapon = null;
    public GameObject m_kShowPos = null;
    

    // 设置法宝图标
    public void SetWeapon(UIMagicWeapon nWeapon)
    {
        if (nWeapon == null)
            return;
        m_kWeapon = nWeapon;
    }

    //获取法宝图标
    public UIMagicWeapon GetWeapon()
    {
        return m_kWeapon;
    }

    //获取法宝GUID
    public int GetGuid()
    {
        // Returns 0 when there is no icon or the icon has no weapon.
        if (m_kWeapon != null && m_kWeapon.GetWeapon() != null)
        {
            return m_kWeapon.GetWeapon().Guid;
        }

        return 0;
    }

    private void Update()
    {
        if (m_kWeapon != null)
        {
            float fItemPosY;
            float fShowPosY;
            float fDistance;

            Vector3 vTemp = this.gameObject.transform.position;
            fItemPosY = vTemp.y;

            fShowPosY = m_kShowPos.gameObject.transform.position.y;

            fDistance = Mathf.Abs(fItemPosY - fShowPosY);

            // The threshold is in world units. For example, a distance of 0.4 shows the icon and
            // 1.2 hides it.
            if (fDistance > 1.0f)
            {
                m_kWeapon.gameObject.SetActive(false);
            }
            else
            {
                m_kWeapon.gameObject.SetActive(true);
            }
            
            
        }
    }
}
