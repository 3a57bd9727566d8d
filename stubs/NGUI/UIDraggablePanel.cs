// Stand-in for the NGUI UI library: UIDraggablePanel, a clipped panel the user drags; it keeps its settings and press state (no touch input moves it here).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    public enum DragEffect { MomentumAndSpring }

    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public Vector3 scale = Vector3.one;
    public bool restrictWithinPanel = true;
    public bool disableDragIfFits;

    bool mPressed;

    public bool IsPressed() { return mPressed; }

    public void Press(bool pressed) { if (enabled && gameObject.activeInHierarchy) mPressed = pressed; }

    public void Drag() { }
}
