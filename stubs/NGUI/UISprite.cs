// Stand-in for the NGUI UI library: UISprite, a widget showing one sprite of an atlas; it keeps the atlas, sprite name and fill.
using UnityEngine;

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
    public float fillAmount = 1f;
    public bool invert;

    public override Material material { get { return atlas != null ? atlas.spriteMaterial : null; } set { } }

    public override void MakePixelPerfect() { }
}
