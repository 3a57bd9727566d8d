using UnityEngine;

/// <summary>
/// Projected shadows of a model onto the ground; light direction and colour are shared by all.
/// </summary>
public class PlanarShadows : MonoBehaviour
{
    private static Vector3 s_kLightDir;
    private static Color s_kShadowColor;

    public static void SetShadowParam(Vector3 kLightDir, Color kColor)
    {
        s_kLightDir = kLightDir;
        s_kShadowColor = kColor;
    }

    public static void EnableShadowOnGameObject(GameObject kGo, bool bEnable)
    {
        PlanarShadows kShadows = kGo.GetComponent<PlanarShadows>();
        if (kShadows == null)
            kShadows = kGo.AddComponent<PlanarShadows>();
        kShadows.enabled = bEnable;
    }
}
