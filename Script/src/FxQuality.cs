/*
 * On Start, enables HighQualityRoot only when QualityManager reports High quality and disables it
 * for every other level. A null root is ignored, and the level is read once, so later quality
 * changes have no effect.
 */
using UnityEngine;

public class FxQuality : MonoBehaviour
{
    public GameObject HighQualityRoot = null;

    void Start()
    {
        QualityLevel level = Singleton<QualityManager>.Instance().CurrentQualityLevel;

        switch (level)
        {
            case QualityLevel.High:
                _SetQualityRootActive(HighQualityRoot, true);
                break;

            default:
                _SetQualityRootActive(HighQualityRoot, false);
                break;
        }
    }

    private void _SetQualityRootActive(GameObject go, bool value)
    {
        if (go != null)
        {
            go.SetActive(value);
        }
    }

}
