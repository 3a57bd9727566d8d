using UnityEngine;

/// <summary>
/// Projected shadows of a model onto the ground; nothing is drawn here, so the shared light
/// direction and colour are not kept.
/// </summary>
public class PlanarShadows : MonoBehaviour
{
    public static void SetShadowParam(Vector3 kLightDir, Color kColor)
    {
    }

    public static void EnableShadowOnGameObject(GameObject kGo, bool bEnable)
    {
        PlanarShadows kShadows = kGo.GetComponent<PlanarShadows>();
        if (kShadows == null)
            kShadows = kGo.AddComponent<PlanarShadows>();
        kShadows.enabled = bEnable;
    }
}
