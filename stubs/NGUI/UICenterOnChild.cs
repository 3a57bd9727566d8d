// Stand-in for the NGUI UI library: UICenterOnChild, which springs its draggable panel so the child nearest the clip centre sits in the middle.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;

    void OnEnable() { Recenter(); }

    void Recenter()
    {
        UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        UIPanel panel = drag != null ? drag.GetComponent<UIPanel>() : null;
        if (panel == null) return;
        Transform dt = drag.transform, trans = transform, closest = null;
        Vector3 center = dt.TransformPoint(new Vector3(panel.clipRange.x, panel.clipRange.y, 0f));
        float min = float.MaxValue;
        for (int i = 0; i < trans.childCount; ++i)
        {
            Transform t = trans.GetChild(i);
            float d = (t.position - center).sqrMagnitude;
            if (t.gameObject.activeInHierarchy && d < min) { min = d; closest = t; }
        }
        if (closest == null) return;
        // Unlike NGUI, which first shifts the centre against the draggable panel's current
        // momentum and then clears that momentum, this stub measures from the bare clip centre.
        Vector3 offset = dt.InverseTransformPoint(closest.position) - dt.InverseTransformPoint(center);
        if (drag.scale.x == 0f) offset.x = 0f;
        if (drag.scale.y == 0f) offset.y = 0f;
        if (drag.scale.z == 0f) offset.z = 0f;
        SpringPanel.Begin(drag.gameObject, dt.localPosition - offset, springStrength);
    }
}
