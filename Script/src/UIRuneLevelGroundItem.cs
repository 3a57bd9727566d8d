/*
 * Draws one ground tile in the tower's background layers. RefreshData casts the bound data to
 * RuneBgItem, writes its index on the label and loads one of three ground textures according to
 * that index.
 */
using UnityEngine;


/// <summary>
/// 地面
/// </summary>
public class UIRuneLevelGroundItem : UIDragBaseItem
{
    /// <summary>
    /// 索引
    /// </summary>
    public UILabel m_kLabIndex;

    /// <summary>
    /// 地面背景
    /// </summary>
    public UITexture m_kTexBg;

    /// <summary>
    /// 数据
    /// </summary>
    private RuneBgItem m_kData;

    /// <summary>
    /// 刷新数据
    /// </summary>
    protected override void RefreshData()
    {
        m_kData = Data as RuneBgItem;
        // Returns without changes when the data is not a RuneBgItem or the label is unassigned,
        // which leaves the texture as it was.
        if (m_kData == null || m_kLabIndex == null)
        {
            return;
        }
        m_kLabIndex.text = m_kData.m_nIndex.ToString();

        if (m_kTexBg != null)
        {
            string strBgName = string.Empty;
            // Only index 27 gets the middle texture. Indices 0 to 26 use the first texture and 28
            // and up use the third, so the 100 entries UIRuneLevel supplies change texture at 27.
            if (m_kData.m_nIndex < 27)
            {
                strBgName = "Common/Bg/bg_BaiZhan001_Tex";
            }
            else if (m_kData.m_nIndex > 27)
            {
                strBgName = "Common/Bg/bg_BaiZhan003_Tex";
            }
            else
            {
                strBgName = "Common/Bg/bg_BaiZhan002_Tex";
            }

            RenderUtility.LoadUITexture(m_kTexBg, strBgName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
    }
}
