/*
 * Shows a simple resource tip with a name, a description and an icon, grows the background when
 * the description is taller than 90 units, and closes through m_kTip on click.
 */
using UnityEngine;

public class UITipCommon : MonoBehaviour
{
    public UITip m_kTip;
    public UILabel m_kName;
    public UILabel m_kDetail;
    public GameObject m_kObjTitle;      ///屏蔽界面为UI_TopTitle,否则仍旧为Tip系统的ObjItem
    private UIResIcon m_kIcon;
    public UISprite m_kBg;
    public UISprite m_kBgShadow;
    private float m_fMinHeight = 90;

    public void SetData(ResData data)
    {
        m_kName.text = data.resIconData.strName;
        string strDesc = data.resIconData.strDesc;
        m_kDetail.text = strDesc;
        float fHight = m_kDetail.relativeSize.y * m_kDetail.transform.localScale.y;
        // The growth is added to the existing y scale rather than set: a description 130 units
        // tall adds 40 to both the background and its shadow.
        if (fHight > m_fMinHeight)
        {
            m_kBg.transform.localScale += new Vector3(0, fHight - m_fMinHeight, 0);
            m_kBgShadow.transform.localScale += new Vector3(0, fHight - m_fMinHeight, 0);
        }

        // The icon is created and positioned under m_kObjTitle once and only has its data
        // refreshed afterwards.
        if (null == m_kIcon)
        {
            m_kIcon = SYSInfoSystem.Instance().GetResIcon();
            m_kIcon.transform.parent = m_kObjTitle.transform;
            m_kIcon.transform.localPosition = new Vector3(-114f, 44f, -2f);
            m_kIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }
        m_kIcon.SetResData(data);

        gameObject.SetActive(true);
    }

    private void OnClick()
    {
        m_kTip.CloseTip();
    }
}
