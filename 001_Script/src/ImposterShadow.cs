using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A shadow drawn from pre-made pictures of a model, one set per animation. The shared materials
/// are made when a city scene opens and freed when it closes.
/// </summary>
public class ImposterShadow : MonoBehaviour
{
    private static bool s_bMaterialsAllocated;

    private string m_strPrefabName;
    private float m_fShadowAngle;
    private Bounds m_kBounds;
    private float m_fXScale = 1f;
    private float m_fZScale = 1f;
    private List<string> m_kAnimations = new List<string>();
    private string m_strPlaying;
    private float m_fLength;

    public static void AllocShadowMaterials()
    {
        s_bMaterialsAllocated = true;
    }

    public static void ReleaseShadowMaterials()
    {
        s_bMaterialsAllocated = false;
    }

    public void SetPrefabName(string strName)
    {
        m_strPrefabName = strName;
    }

    public void SetShadowAngle(float fAngle)
    {
        m_fShadowAngle = fAngle;
    }

    public void GenerateShadowMesh(Bounds kBounds, float fXScale, float fZScale)
    {
        m_kBounds = kBounds;
        m_fXScale = fXScale;
        m_fZScale = fZScale;
    }

    public void InsertAnimation(string strAnim)
    {
        if (!m_kAnimations.Contains(strAnim))
            m_kAnimations.Add(strAnim);
    }

    public void PlayAnimation(string strAnim, float fLength)
    {
        if (!m_kAnimations.Contains(strAnim))
            return;
        m_strPlaying = strAnim;
        m_fLength = fLength;
    }
}
