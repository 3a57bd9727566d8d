/*
 * Acts as one icon choice in the flag editor. SetData stores the id and loads its texture,
 * SetSelect toggles the selection mark, and a click passes the id to UIGuildSetFlag.SetIconType.
 */
using UnityEngine;

public class UIGuildSetFlagIcon : MonoBehaviour
{
    public UIGuildSetFlag m_kPanelMain;
    public GameObject m_kObjSelect;

    private uint m_nId;

    public UITexture m_kTexIcon;

    public uint GetIconId()
    {
        return m_nId;
    }

    public void SetSelect(bool bFlag)
    {
        m_kObjSelect.SetActive(bFlag);
    }

    public void SetData(uint nType)
    {
        m_nId = nType;
        // Loads the texture with a transparent colored unlit material; the last argument names
        // another texture.
        RenderUtility.LoadUITexture(m_kTexIcon, Singleton<SYSGuild>.Instance().GetGuildIconTexture(nType), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        this.gameObject.SetActive(true);
    }

    void OnClick()
    {
        m_kPanelMain.SetIconType(m_nId);
    }
}
