// Stand-in for the NGUI UI library: UIDragPanelContents, which names the draggable panel its object's presses and drags go to (no input here).
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
    public UIDraggablePanel draggablePanel;
}
