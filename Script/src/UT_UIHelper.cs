/*
 * Adds an NGUI colour-markup extension for strings and maps avatar ids to head sprite names.
 */
using UnityEngine;

public static class UT_UIHelper
{
    //添加颜色
    public static string AddColor(this string strMain, string strColor)
    {
        // Prefixes the colour tag and appends the closing tag: "Hi".AddColor("[ff0000]") gives
        // "[ff0000]Hi[-]".
        string str = string.Empty;
        str += strColor;
        str += strMain;
        str += "[-]";
        return str;
    }
    /// <summary>
    /// 获取头像图片标识
    /// </summary>
    /// <param name="iAvatarID">头像Id</param>
    /// <returns>图片表示</returns>
    public static string GetHeadSprite(int iAvatarID)
    {
        // 根据id读取头像
        switch (iAvatarID)
        {
            case 0:
                return "M1_mani_head";
            case 1:
                return "M2_mani_head";
            case 2:
                return "M3_mani_head";
            case 3:
                return "W1_mani_head";
            case 4:
                return "W2_mani_head";
            case 5:
                return "W3_mani_head";
        }
        return string.Empty;
    }
}
