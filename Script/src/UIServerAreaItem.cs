/*
 * Labels one area button in the server picker, either with a computed server-number range or with
 * given text, and reports its area id back to UIServerList when clicked so that list can show that
 * area's servers.
 */
using UnityEngine;

public class UIServerAreaItem : MonoBehaviour
{
	public UILabel m_kLabName;
    public UIServerList m_kServerList;
    public GameObject m_kSelectBg;
    private int m_nId = -1;

    public void SetData(string strPlatName, int nAreaId,int nMaxIndex)
    {
        m_nId = nAreaId;
        // Each area covers ten servers: area 2 gives 11 to 20, and with nMaxIndex 15 the upper
        // bound is cut to 15.
        int minIndex = (m_nId - 1) * 10 + 1;
        int maxIndex = m_nId * 10;
        if(maxIndex > nMaxIndex)
        {
            maxIndex = nMaxIndex;
        }
        m_kLabName.text = string.Format(ConstString.UI_Login_AreaName,strPlatName,minIndex.ToString(),maxIndex.ToString());
        m_kLabName.color = new Color(236f/255f,142f/255f,23f/255f);
        gameObject.SetActive(true);
    }

    public void SetData(string info,int id)
    {
        m_nId = id;
        m_kLabName.text = info;
        m_kLabName.color = new Color(236f / 255f, 142f / 255f, 23f / 255f);
        gameObject.SetActive(true);
    }

    public void OnClick()
    {
        m_kServerList.RefreshServerUI(m_nId);
    }

    public bool hasAccountInServerItem()
    {
        // Only id 0 counts; any other id, including the initial -1, returns false.
        return m_nId == 0 ? true : false;
    }

    public void SetSelected(bool bFlag)
    {
        m_kSelectBg.SetActive(bFlag);
        if(bFlag)
        {
            m_kLabName.color = new Color(1f, 238f / 255f, 2f / 255f);
        }
        else
        {
            m_kLabName.color = new Color(236f / 255f,142f / 255f, 23f / 255f);
        }
    }
}
