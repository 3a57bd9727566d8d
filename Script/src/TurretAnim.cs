using UnityEngine;

/// <summary>
/// Turns a turret towards its target; SetTarget starts turning and Pause stops it.
/// </summary>
public class TurretAnim : MonoBehaviour
{
    private Vector3 m_kTarget;
    private bool m_bPaused = true;

    public void SetTarget(Vector3 kTarget)
    {
        m_kTarget = kTarget;
        m_bPaused = false;
    }

    public void Pause()
    {
        m_bPaused = true;
    }

    void Update()
    {
        if (m_bPaused)
            return;
        transform.LookAt(new Vector3(m_kTarget.x, transform.position.y, m_kTarget.z));
    }
}
