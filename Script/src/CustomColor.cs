using UnityEngine;

/// <summary>
/// Text colours shared by the screens.
/// </summary>
public static class CustomColor
{
    public static readonly Color Red = new Color(1f, 0.2f, 0.2f);
    public static readonly Color Yellow = new Color(1f, 0.8f, 0.2f);
    public static readonly Color Blue = new Color(0.2f, 0.6f, 1f);
}
