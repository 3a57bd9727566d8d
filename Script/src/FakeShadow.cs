using UnityEngine;

/// <summary>
/// A flat shadow quad under a unit; nothing is drawn here, so the corners it is given and its
/// hiding and showing change nothing.
/// </summary>
public class FakeShadow : MonoBehaviour
{
    public ShadowPool.SHADOWTYPE m_eShadowType;

    public void SetMiliType(EMiliType eType)
    {
    }

    public void SetPositions(Vector3 kLeftDown, Vector3 kRightDown, Vector3 kRightUp, Vector3 kLeftUp)
    {
    }

    public void HideShadow()
    {
    }

    public void ShowShadow()
    {
    }
}
