/*
 * Shows a guild emblem: a border tint and an icon texture, both looked up by type through
 * SYSGuild.
 */
using UnityEngine;

public class UIGuildIcon : MonoBehaviour {

    public UITexture m_kTexBroder;
    public UITexture m_kTexIcon;
    public GameObject m_kObjOutline;

  
    /// <summary>
    /// A zero for either icon or border loads the style-1 defaults instead of
    /// the values passed in.
    /// </summary>
    public void SetData(uint nIconType, uint nBroderType,bool bShowOutline = true)
    {
        m_kObjOutline.SetActive(bShowOutline);
        if (nBroderType == 0 || nIconType == 0)
        {
            // Both lookups use type 1 here, even when only one of the two values is zero.
            m_kTexBroder.color = Singleton<SYSGuild>.Instance().GetGuildIconBgColor(1);
            RenderUtility.LoadUITexture(m_kTexIcon, Singleton<SYSGuild>.Instance().GetGuildIconTexture(1), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
		    // The border type only tints the existing border texture; only the icon type loads a
		    // new texture.
		    m_kTexBroder.color = Singleton<SYSGuild>.Instance().GetGuildIconBgColor(nBroderType);
            RenderUtility.LoadUITexture(m_kTexIcon, Singleton<SYSGuild>.Instance().GetGuildIconTexture(nIconType), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        // The object is activated only after the look is set, so callers can pass an inactive
        // icon.
        gameObject.SetActive(true);
    }
}
