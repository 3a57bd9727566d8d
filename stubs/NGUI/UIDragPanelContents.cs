// Stand-in for the NGUI UI library: UIDragPanelContents, which passes the presses and drags of its object to its draggable panel.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
    public UIDraggablePanel draggablePanel;

    void Start() { if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject); }

    void OnPress(bool pressed) { if (enabled && draggablePanel != null) draggablePanel.Press(pressed); }

    void OnDrag(Vector2 delta) { if (enabled && draggablePanel != null) draggablePanel.Drag(); }
}
