using UnityEngine;

/// <summary>
/// Pool of animated arrows carried by the battle scene's "AniArrowPoolPrefab".
/// </summary>
public class BattlefieldAniArrowPool : MonoBehaviour
{
}
