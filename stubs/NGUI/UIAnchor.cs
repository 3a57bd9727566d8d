// Stand-in for the NGUI UI library: UIAnchor, which pins its object to a side of the screen; it keeps its camera and offset.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
    public Vector2 relativeOffset = Vector2.zero;
}
