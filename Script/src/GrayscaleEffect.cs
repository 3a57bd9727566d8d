using UnityEngine;

/// <summary>
/// Camera effect that draws the scene in grey; it is enabled when the player loses a battle.
/// </summary>
public class GrayscaleEffect : MonoBehaviour
{
}
