/*
 * Computes horizontal offsets, in 960x640 design units, for docking UI when the screen is wider
 * than the design aspect.
 */
using UnityEngine;

public class UIUtility  {
    /// <summary>
    /// Half the extra width in design units. At 1136x640, widthRate 1.183 and heightRate 1.0 give
    /// 0.183 / 1.0 * 960 / 2 = 88. Screens no wider than 3:2 return 0.
    /// </summary>
    public static float GetDockOffsetX()
    {
		float widthRate = Screen.width / 960f;
		float heightRate = Screen.height / 640f;
		if (widthRate > heightRate)
		{
			return (widthRate - heightRate) / heightRate * 960f / 2;
		}
		return 0;
	}

    /// <summary>
    /// Like GetDockOffsetX, but the aspect ratio is capped at 1.775. So 1136x640 gives (1136 - 960)
    /// / 2 = 88, and any wider screen also gives 88.
    /// </summary>
    public static float GetDockOffsetXForBG()
    {
        float maxRatio = 1.775f;

        float widthRate = Screen.width / 960f;
        float heightRate = Screen.height / 640f;
        if (widthRate > heightRate)
        {
            float curRatio = Screen.width * 1.0f / Screen.height;

            curRatio = curRatio < maxRatio ? curRatio : maxRatio;
            
            return (curRatio * 640 - 960) / 2;
        }
        return 0;
    }

    /// <summary>
    /// Returns 0 in both branches.
    /// </summary>
    public static float GetDockOffsetY()
    {
		float widthRate = Screen.width / 960f;
		float heightRate = Screen.height / 640f;
		if (widthRate < heightRate)
		{
			return 0;
		}
		return 0;
	}
}
