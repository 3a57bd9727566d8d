using UnityEngine;

/// <summary>
/// Destroys its object _timeToHide seconds after it starts, calling m_kLeftWork first.
/// </summary>
public class DestroySelfAfterTime : MonoBehaviour
{
    public delegate void LeftWork();

    public float _timeToHide;
    public LeftWork m_kLeftWork;
    private float m_fElapse;

    void Update()
    {
        m_fElapse += Time.deltaTime;
        if (m_fElapse < _timeToHide)
            return;
        if (m_kLeftWork != null)
            m_kLeftWork();
        Destroy(gameObject);
    }
}
