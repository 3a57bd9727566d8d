/*
 * Enables scene detail roots by quality level on start: the low root is always active, the mid
 * root is active at Medium and High, and the high root only at High. Any level other than Medium
 * or High falls to the low-only case. Roots left unassigned are skipped.
 */
using UnityEngine;

/// <summary>
/// 显示场景根据硬件配置
/// </summary>
public class SceneQuality : MonoBehaviour 
{
    public GameObject _lowQualityRoot;
    public GameObject _midQualityRoot;
    public GameObject _highQualityRoot;

	void Start () 
    {
        QualityLevel qualityLevel = Singleton<QualityManager>.Instance().CurrentQualityLevel;
        switch(qualityLevel)
        {
            case QualityLevel.Medium:
                _SetQualityRootActive(_lowQualityRoot, true);
                _SetQualityRootActive(_midQualityRoot, true);
                _SetQualityRootActive(_highQualityRoot, false);
                break;
            case QualityLevel.High:
                _SetQualityRootActive(_lowQualityRoot, true);
                _SetQualityRootActive(_midQualityRoot, true);
                _SetQualityRootActive(_highQualityRoot, true);
                break;
            // QualityLevel.Low
            default:
                _SetQualityRootActive(_lowQualityRoot, true);
                _SetQualityRootActive(_midQualityRoot, false);
                _SetQualityRootActive(_highQualityRoot, false);
                break;
        }
	}

    void _SetQualityRootActive(GameObject go, bool value)
    {
        if (go != null)
        {
            go.SetActive(value);
        }
    }
}
