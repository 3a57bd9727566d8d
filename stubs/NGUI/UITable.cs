// Stand-in for the NGUI UI library: UITable, which stacks its active children downwards by their widgets' bounds.
using UnityEngine;

public class UITable : MonoBehaviour
{
    public bool repositionNow;

    void Start() { Reposition(); }

    void LateUpdate()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        Transform myTrans = transform;
        float y = 0f;
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t);
            Vector3 scale = t.localScale;
            t.localPosition = new Vector3(-b.min.x * scale.x, y - b.max.y * scale.y, t.localPosition.z);
            y -= b.size.y * scale.y;
        }
    }
}
