using UnityEngine;

/// <summary>
/// A flat shadow quad under a unit: its corners follow the unit; it can be hidden and shown.
/// </summary>
public class FakeShadow : MonoBehaviour
{
    public ShadowPool.SHADOWTYPE m_eShadowType;
    private EMiliType m_eMiliType;
    private Vector3[] m_kCorners = new Vector3[4];
    private bool m_bVisible = true;

    public void SetMiliType(EMiliType eType)
    {
        m_eMiliType = eType;
    }

    public void SetPositions(Vector3 kLeftDown, Vector3 kRightDown, Vector3 kRightUp, Vector3 kLeftUp)
    {
        m_kCorners[0] = kLeftDown;
        m_kCorners[1] = kRightDown;
        m_kCorners[2] = kRightUp;
        m_kCorners[3] = kLeftUp;
    }

    public void HideShadow()
    {
        m_bVisible = false;
    }

    public void ShowShadow()
    {
        m_bVisible = true;
    }
}
