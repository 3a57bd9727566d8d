using UnityEngine;

/// <summary>
/// Scales the particle systems under an effect by particleScale.
/// </summary>
public class ParticleScaler : MonoBehaviour
{
    public float particleScale = 1f;
}
