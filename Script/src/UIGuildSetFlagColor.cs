/*
 * Acts as one background color swatch in the flag editor. SetData stores its id, tints it with
 * SYSGuild's color and activates it. SetSelect switches the frame tint, and a click passes the id
 * to UIGuildSetFlag.SetBgType.
 */
using UnityEngine;

public class UIGuildSetFlagColor : MonoBehaviour
{

    public UIGuildSetFlag m_kPanelMain;
    public UITexture m_kObjSelect;

    private uint m_nId;

    public UITexture m_kTexBg;

    public uint GetIconId()
    {
        return m_nId;
    }

    public void SetSelect(bool bFlag)
    {
        if (bFlag)
        {
            // White marks the selected swatch. Others get the darker tint below.
            m_kObjSelect.color = new Color(1, 1, 1);
        }
        else
        {
            m_kObjSelect.color = new Color(41f / 255f, 82f / 255f, 71f / 255f);
        }
    }

    public void SetData(uint nType)
    {
        m_nId = nType;

        m_kTexBg.color = Singleton<SYSGuild>.Instance().GetGuildIconBgColor(nType);

        this.gameObject.SetActive(true);
    }

    void OnClick()
    {
        m_kPanelMain.SetBgType(m_nId);
    }
}
