using UnityEngine;

/// <summary>
/// A water surface; its mode follows the quality setting.
/// </summary>
public class Water : MonoBehaviour
{
    public enum WaterMode
    {
        Simple,
        Reflective,
        Refractive,
    }

    public WaterMode m_WaterMode = WaterMode.Refractive;
}
