/*
 * Shows one reward tier in the detail panel: a resource icon, the number of met conditions the
 * tier needs, and a lost marker.
 */
using UnityEngine;

public class UIResProduceTaskeDetailRewardItem : MonoBehaviour
{
    public UILabel m_kLabDesc;
    public GameObject m_kObjLost;

    private UIResIcon m_kResIcon;
    public void SetData(ResData data, int nCount)
    {
        // The icon is created on the first call and reused on later ones.
        if (m_kResIcon == null)
        {
            m_kResIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kResIcon.transform.parent = gameObject.transform;
            m_kResIcon.transform.localPosition = new Vector3(0, 0, -5);
            m_kResIcon.transform.localScale = new Vector3(0.57f, 0.57f, 1);
        }

        m_kResIcon.SetResData(data);
        m_kLabDesc.text = nCount.ToString();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 0 disables the icon, 1 enables it, and 2 disables it and shows the lost marker; any other
    /// value changes nothing. The null checks cover SetType running before any SetData.
    /// </summary>
    public void SetType(int nType)
    {
        switch (nType)
        { 
            case 0:
                if (m_kResIcon != null)
                {
                    m_kResIcon.SetEnable(false);
                }
                m_kObjLost.SetActive(false);
                break;
            case 1:
                if (m_kResIcon != null)
                {
                    m_kResIcon.SetEnable(true);
                }
                m_kObjLost.SetActive(false);
                break;
            case 2:
                if (m_kResIcon != null)
                {
                    m_kResIcon.SetEnable(false);
                }
                m_kObjLost.SetActive(true);
                break;
        }
        
    }
}
