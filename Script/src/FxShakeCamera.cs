using UnityEngine;

/// <summary>
/// Carried by an effect that shakes the battle camera: while the effect is active the camera reads
/// IsShaking and adds the shake offset and rotation to its own.
/// </summary>
public class FxShakeCamera : MonoBehaviour
{
    public static bool IsShaking;
    public static Vector3 ShakeLocalPosotion = Vector3.zero;
    public static Quaternion ShakeLocalRotation = Quaternion.identity;

    public float m_fDuration = 0.5f;
    public float m_fAmplitude = 0.3f;
    private float m_fElapse;

    void OnEnable()
    {
        m_fElapse = 0;
        IsShaking = true;
    }

    void Update()
    {
        m_fElapse += Time.deltaTime;
        if (m_fElapse >= m_fDuration)
        {
            OnDisable();
            return;
        }
        ShakeLocalPosotion = Random.insideUnitSphere * m_fAmplitude * (1 - m_fElapse / m_fDuration);
    }

    void OnDisable()
    {
        IsShaking = false;
        ShakeLocalPosotion = Vector3.zero;
        ShakeLocalRotation = Quaternion.identity;
    }
}
