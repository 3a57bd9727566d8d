// Stand-in for the NGUI UI library: UIAtlas, the sprite sheet a UISprite draws from.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
}
