using UnityEngine;

/// <summary>
/// A shadow drawn from pre-made pictures of a model, one set per animation; nothing is drawn
/// here, so the model, angle, mesh and animations it is given are not kept.
/// </summary>
public class ImposterShadow : MonoBehaviour
{
    public static void AllocShadowMaterials()
    {
    }

    public static void ReleaseShadowMaterials()
    {
    }

    public void SetPrefabName(string strName)
    {
    }

    public void SetShadowAngle(float fAngle)
    {
    }

    public void GenerateShadowMesh(Bounds kBounds, float fXScale, float fZScale)
    {
    }

    public void InsertAnimation(string strAnim)
    {
    }

    public void PlayAnimation(string strAnim, float fLength)
    {
    }
}
