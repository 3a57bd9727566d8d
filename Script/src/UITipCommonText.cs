/*
 * Shows a titled text tip whose layout depends on ETipType: skill tips are 505 wide and text tips
 * 350. SetData applies the widths and title-bar positions for the type and fills the labels. It
 * then measures the content height and clamps it between 150 and 380. Taller content becomes
 * draggable inside a clipped panel with a spring target at the top, and shorter content is shifted
 * to stay centered. The title and background are then placed from the clamped height.
 */
using UnityEngine;
using ProtoBuf;

public class TipTextData
{
    public ETipType eType;
    public string strTitle = string.Empty;
    public string strContent = string.Empty;
}


public class UITipCommonText : MonoBehaviour
{
    public UILabel m_kLabContent;         ///描述内容

    public GameObject m_kSprBg;
    public GameObject m_kObjTitle;      ///屏蔽界面为UI_TopTitle,否则仍旧为Tip系统的ObjItem
    public UILabel m_kLabTitle;
    public UITexture[] m_kArrTitleTex;    ///标题横杠贴图

    public UITexture m_kTexLine;        ///描述内容下横杠

    public UIPanel m_kPanel;
    public UIDraggablePanel m_kPanelDrag;        ///拖动组件
    public GameObject m_kColliderDraggable;     ///拖动范围
    public SpringPanel m_kSpring;               ///自动弹回

    private ETipType m_eType;

    private float m_fBgWidth;
    private float m_fMaxHight = 380f;
    private float m_fMinHight = 150f;
   
    public void SetData(TipTextData data)
    {
        m_eType = data.eType;

        // Types other than skill and text keep m_fBgWidth and the label layout from any earlier
        // call, with a width of 0 before the first one.
        switch (m_eType)
        {
            case ETipType.ETT_Skill:
                {
                    m_fBgWidth = 505f;
                    m_kTexLine.transform.localScale = new Vector3(480f,2f,1f);


                    m_kLabContent.transform.localPosition = new Vector3(-240f, 0f, -9f);
                    m_kLabContent.lineWidth = 485;

                    //小标题横杠
                    if (m_kArrTitleTex.Length > 1)
                    {
                        m_kArrTitleTex[0].transform.localPosition = new Vector3(-215f, 18f, -2f);
                        m_kArrTitleTex[1].transform.localPosition = new Vector3(215f, 18f, -2f);
                    }
                     
                } break;
            case ETipType.ETT_Text:
                {
                    m_fBgWidth = 350f;

                    m_kTexLine.transform.localScale = new Vector3(320f, 2f, 1f);

                    m_kLabContent.transform.localPosition = new Vector3(-160f, 0f, -9f);
                    m_kLabContent.lineWidth = 325;

                    //小标题横杠
                    if (m_kArrTitleTex.Length > 1)
                    {
                        m_kArrTitleTex[0].transform.localPosition = new Vector3(-140f, 18f, -2f);
                        m_kArrTitleTex[1].transform.localPosition = new Vector3(140f, 18f, -2f);
                    }
                }break;
        }


        m_kLabTitle.text = data.strTitle;
        m_kLabContent.text = data.strContent;
        float fMoveHigh;
        // The height is relativeSize times scale: relativeSize.y 20 at scale 20 gives 400.
        float fHight = m_kLabContent.relativeSize.y * m_kLabContent.transform.localScale.y;
        if (fHight > m_fMaxHight)
        {
            m_kPanelDrag.enabled = true;
            m_kPanel.clipRange = new Vector4(0, 0, m_fBgWidth, m_fMaxHight);

            m_kColliderDraggable.transform.localScale = new Vector3(m_kLabContent.lineWidth, m_fMaxHight, 0);

            // With a height of 400 and a clip softness y of 4, fMoveHigh = (400 - 380) / 2 + 4 =
            // 14, so the spring target y becomes -14.
            fMoveHigh = (fHight - m_fMaxHight) / 2f + m_kPanel.clipSoftness.y; 
            m_kSpring.target.y = -fMoveHigh;
            m_kSpring.enabled = true;
            // The height is clamped to 380 so the title and background match the visible clip
            // window rather than the full text.
            fHight = m_fMaxHight;
        }
        else if(fHight < m_fMinHight)
        {
            m_kPanelDrag.enabled = false;
            // Short content is raised by half the gap: 100-unit text moves up by (150 - 100) / 2 =
            // 25, then the height becomes 150.
            m_kLabContent.transform.localPosition += new Vector3(0, (m_fMinHight - fHight) / 2f, 0);
            fHight = m_fMinHight;
            m_kColliderDraggable.transform.localScale = new Vector3(m_kLabContent.lineWidth, fHight, 0);
        }
        else
        {
            m_kPanelDrag.enabled = false;
            m_kColliderDraggable.transform.localScale = new Vector3(m_kLabContent.lineWidth, fHight, 0);
        }

        // The title sits 40 above the top edge of the content: for a height of 380 it lands at y
        // 230.
        m_kObjTitle.transform.localPosition = new Vector3(0, fHight / 2f + 40, 0);

        m_kSprBg.transform.localPosition = new Vector3(0,30,0);
        // The background is 90 taller than the content and raised by 30: a height of 380 gives a
        // scale of 470.
        m_kSprBg.transform.localScale = new Vector3(m_fBgWidth, fHight + 90, 0); 

        gameObject.SetActive(true);
    }
}
