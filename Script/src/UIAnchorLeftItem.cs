/*
 * Holds one tab entry. SetItemData copies the key, name, open flag and icon names from TabData,
 * then chooses an icon layout or a text layout. SelectBtn later toggles the selection texture and
 * the name color. Closed tabs stay gray and never show the selection texture.
 */
using UnityEngine;

public class UIAnchorLeftItem : MonoBehaviour {
    public UIAnchorLeft m_kLeftTab;
    public UITexture m_kTexChoice;
    public UITexture m_kTexBase;
    public UISprite m_kSpriteBg;
    public BoxCollider m_kBoxCollider;
    public UILabel m_kName;
    public GameObject m_kExtra;

    private string m_strName;
    private int m_nKey = -1;
    private bool m_bOpen;
    private bool m_bShowIcon = false;
    private TabData m_kData;
    public void SetItemData(int nKey, TabData data)
    {
        m_kData = data;
        m_nKey = nKey;
        m_strName = m_kData.strName;
        m_bShowIcon = data.m_bShowSpecialIcon;
        m_kExtra.SetActive(m_bShowIcon);

        // A null name becomes empty before it is colored and shown.
        if (string.IsNullOrEmpty(m_strName))
        {
            m_strName = string.Empty;
        }
        m_bOpen = m_kData.m_bOpen;
        if (!m_bOpen)
        {
            m_kName.text = SYSInfoSystem.Instance().SetColor(m_strName, ETextColor.ETC_Gray);
        }
        else
        {
            m_kName.text = SYSInfoSystem.Instance().SetColor(m_strName, ETextColor.ETC_ButtonGreen);
        }

        m_kTexChoice.transform.gameObject.SetActive(false);

        // Whether a base icon exists picks the layout; UIAnchorLeft uses the same test to choose a
        // cell height of 110 or 54.7.
        if (!string.IsNullOrEmpty(m_kData.strBaseIcon))
        {
            RenderUtility.LoadUITexture(m_kTexBase, m_kData.strBaseIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
            RenderUtility.LoadUITexture(m_kTexChoice, m_kData.strSelectIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
            m_kTexBase.MakePixelPerfect();
            m_kTexBase.gameObject.SetActive(true);
            m_kTexChoice.MakePixelPerfect();
            
            // Icon tabs are scaled to 0.8. The background height is the pixel-perfect selection
            // texture's height plus 10.
            this.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
            m_kSpriteBg.transform.localScale = new Vector3(180.0f, m_kTexChoice.transform.localScale.y + 10, 1.0f);
            m_kSpriteBg.transform.localPosition = new Vector3(90.0f, 0, -2.0f);
        }
        else
        {
            // Without icons, a shared selection texture is loaded and the base texture is hidden.
            RenderUtility.LoadUITexture(m_kTexChoice, "Common/Button/icon_LeftSelect_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
            m_kTexBase.gameObject.SetActive(false);
            m_kTexChoice.MakePixelPerfect();
            this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            m_kSpriteBg.transform.localScale = new Vector3(180.0f, 58.0f, 1.0f);
            m_kSpriteBg.transform.localPosition = new Vector3(73.0f, 0, -2.0f);
        }
        // In both layouts the collider takes the base texture's scale, even when that texture is
        // hidden.
        m_kBoxCollider.size = m_kTexBase.transform.localScale;
        // Reactivates items that UIAnchorLeft hid before refilling.
        this.gameObject.SetActive(true);
    }

    public void ShowExtra(bool show)
    {
        m_kExtra.SetActive(show);
    }

    public int GetKey()
    {
        return m_nKey;
    }

    public TabData GetTabData()
    {
        return m_kData;
    }

    public void SelectBtn(bool selected)
    {
        // Closed tabs are recolored gray and return before the selection texture is touched, so it
        // stays hidden as set in SetItemData.
        if (!m_bOpen)
        {
            m_kName.text = SYSInfoSystem.Instance().SetColor(m_strName, ETextColor.ETC_Gray);
            return;
        }

        m_kTexChoice.transform.gameObject.SetActive(selected);
        if (selected)
        {
            // Selected open tabs are yellow; unselected open tabs are green.
            m_kName.text = SYSInfoSystem.Instance().SetColor(m_strName, ETextColor.ETC_ButtonYellow);
        }
        else
        {
            m_kName.text = SYSInfoSystem.Instance().SetColor(m_strName, ETextColor.ETC_ButtonGreen);
        }       
    }
}
