// Stand-in for the NGUI UI library: UIPanel, the group of widgets under one clip rectangle; it keeps the clip settings.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector4 clipRange = Vector4.zero;
    public Vector2 clipSoftness = new Vector2(40f, 40f);
}
