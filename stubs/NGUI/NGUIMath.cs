// Stand-in for the NGUI UI library: NGUIMath, the spring step and the bounds of the widgets under a transform.
using UnityEngine;

public static class NGUIMath
{
    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        float step = 0.001f * strength;
        for (int i = 0; i < ms; ++i) from = Vector3.Lerp(from, to, step);
        return from;
    }

    // The widgets' rectangles (relativeSize at their scale, placed by pivot) in the space of `root`.
    public static Bounds CalculateRelativeWidgetBounds(Transform root)
    {
        UIWidget[] widgets = root.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
        bool first = true;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in widgets)
        {
            Vector2 size = w.relativeSize;
            int p = (int)w.pivot;
            float x0 = -(p % 3) * 0.5f, y0 = (p / 3) * 0.5f - 1f;
            for (int c = 0; c < 4; ++c)
            {
                Vector3 local = new Vector3((x0 + (c & 1)) * size.x, (y0 + (c >> 1)) * size.y, 0f);
                Vector3 v = root.InverseTransformPoint(w.transform.TransformPoint(local));
                if (first) { b = new Bounds(v, Vector3.zero); first = false; }
                else b.Encapsulate(v);
            }
        }
        return b;
    }
}
