using UnityEngine;

/// <summary>
/// Baked-mesh animation of a low-detail soldier model. MILITARY_PREFAB_NAMES gives the model of
/// each troop type, indexed by EMiliType and named after it.
/// </summary>
public class MeshAnimation : MonoBehaviour
{
    public static readonly string[] MILITARY_PREFAB_NAMES = new string[]
    {
        "MT_QiangBing", "MT_GongBing", "MT_QiBing", "MT_Tower", "MT_Turret", "MT_Muniu", "MT_Renche",
        "MT_FangQiang", "MT_GongQiang", "MT_FangGong", "MT_GongGong", "MT_FangQi", "MT_GongQi",
    };

    // Nothing is animated here, so the model and speed a soldier is given are not kept.
    public void SetPrefab(EMiliType eType)
    {
    }

    public void SetSpeedScale(float fScale)
    {
    }
}
