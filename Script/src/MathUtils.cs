using UnityEngine;

public class MathUtils
{
    public enum EaseType
    {
        linear,
        easeInOutSine,
    }

    /// <summary>
    /// The value between fStart and fEnd at fRatio (0 to 1) along the curve.
    /// </summary>
    public static float ease(float fStart, float fEnd, float fRatio, EaseType eType)
    {
        fRatio = Mathf.Clamp01(fRatio);
        if (eType == EaseType.easeInOutSine)
        {
            fRatio = 0.5f - 0.5f * Mathf.Cos(fRatio * Mathf.PI);
        }
        return fStart + (fEnd - fStart) * fRatio;
    }
}
