using UnityEngine;

/// <summary>
/// Anchor of the top UI. The root panel is laid out for a width of _ROOT_PANEL_WIDTH; wider screens
/// get the extra width at the sides.
/// </summary>
public class TopUIAnchor : MonoBehaviour
{
    public const float _ROOT_PANEL_WIDTH = 960f;
}
