/*
 * Lays out a bottom bar. On wide screens, Start stretches the background and pushes the left and
 * right objects outward. An optional help button opens the help UI for the stored help item.
 * SetData and SetContent both re-place the help button left of the content label's rendered width.
 */
using UnityEngine;
using System;

public class UIAnchorButtom : MonoBehaviour {

    public GameObject m_kBg;
    public GameObject m_kObjLeft;
    public GameObject m_kObjRight;
    public GameObject m_kObjContent;
    public UIAnchor m_kPanelMain;

    public UILabel m_kLabContent;
    private UIHelp.HelpItem m_eHelpType;
    public GameObject m_kBtnHelp;

    public void SetData(UIHelp.HelpItem eType)
    {
        m_eHelpType = eType;
        if (m_eHelpType != UIHelp.HelpItem.HI_None)
        {
            m_kObjContent.SetActive(true);
            // Assignment, not +=, so repeated SetData calls do not stack click handlers.
            UIEventListener.Get(m_kBtnHelp).onClick = OnHelp;
        }
        else
        {
            m_kObjContent.SetActive(false);
        }
        UpdateBtnPosition();
    }

    public void SetContent(string strContent)
    {
        m_kLabContent.text = strContent;
        UpdateBtnPosition();
    }

    void OnHelp(GameObject kGo)
    {
        GameObject obj = UIManager.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, (int)m_eHelpType);
        // The help UI is moved to z -5 only when ShowUI returned an object.
        if (obj != null)
            obj.transform.localPosition = new Vector3(0.0f, 0.0f, -5.0f);
    }

    void Start()
    {
        // Screens with height/width above 2/3, i.e. narrower than 3:2, keep the prefab layout.
        if (Screen.height / (float)Screen.width > 2.0f / 3.0f)
            return;

        float fHeight = Screen.width / (float)Screen.height;
        const float fBaseHeight = 1.5f;
        // Background x scale follows the aspect ratio relative to 1.5: 1920x1080 gives 1.778 / 1.5
        // ≈ 1.185.
        float fMulti = fHeight / fBaseHeight;
        Vector3 v3 = m_kBg.transform.localScale;
        m_kBg.transform.localScale = new Vector3(fMulti, v3.y, v3.z);

        // Integer width at a virtual height of 640, at least 960. For 1920x1080: 1920*640/1080 =
        // 1137, so left x = -568 + 478 = -90 and right x = 90, both plus the same DPI offset.
        float fLeftX = -(Math.Max((Screen.width * 640) / Screen.height, 960) / 2)  + 478 + SYSInfoSystem.Instance().GetSpecialDPIOffset();
        float fRightX = Math.Max((Screen.width * 640) / Screen.height, 960) / 2 - 478 + SYSInfoSystem.Instance().GetSpecialDPIOffset();
        m_kObjLeft.transform.localPosition = new Vector3(fLeftX, m_kObjLeft.transform.localPosition.y, m_kObjLeft.transform.localPosition.z);
        m_kObjRight.transform.localPosition = new Vector3(fRightX, m_kObjRight.transform.localPosition.y, m_kObjRight.transform.localPosition.z);

    }

    private void UpdateBtnPosition()
    {
        float fXPos = 0.0f;
        if (m_kLabContent.text != string.Empty)
        {
            float fOrgin = 23.0f;

            m_kLabContent.transform.localPosition = new Vector3(fOrgin, m_kLabContent.transform.localPosition.y, m_kLabContent.transform.localPosition.z);
            // Places the button 30 units left of the label's left edge. With the label at 23,
            // relativeSize.x 5 and scale 20, the result is 23 - 50 - 30 = -57. Empty text leaves
            // the button at x 0.
            fXPos = m_kLabContent.transform.localPosition.x - m_kLabContent.relativeSize.x * m_kLabContent.transform.localScale.x / 2.0f - 30.0f;
        }
        m_kBtnHelp.transform.localPosition = new Vector3(fXPos, m_kBtnHelp.transform.localPosition.y, m_kBtnHelp.transform.localPosition.z);
    }

	public void SetMainOffset(float y)
	{
		// Only the y part of the anchor's relative offset changes.
		m_kPanelMain.relativeOffset = new Vector2 (m_kPanelMain.relativeOffset.x, y);
	}
}
