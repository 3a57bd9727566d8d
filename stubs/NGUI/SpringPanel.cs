// Stand-in for the NGUI UI library: SpringPanel, which springs a clipped panel's local position to `target`, keeping the clip area in place.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    float mThreshold, mLastTime = -1f;

    void OnEnable() { mThreshold = 0f; mLastTime = -1f; }

    void Update()
    {
        float time = Time.realtimeSinceStartup, delta = mLastTime < 0f ? 0f : time - mLastTime;
        mLastTime = time;
        Transform t = transform;
        if (mThreshold == 0f) mThreshold = (target - t.localPosition).magnitude * 0.005f;
        Vector3 before = t.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
        bool done = mThreshold >= (after - target).magnitude;
        if (done) { after = target; enabled = false; }
        t.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        // Unlike NGUI, which also refreshes the draggable panel's scroll bars at this step, this
        // stub only shifts the clip range by the distance moved.
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= after.x - before.x;
            cr.y -= after.y - before.y;
            panel.clipRange = cr;
        }
        if (done && onFinished != null) onFinished();
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.mThreshold = 0f;
        sp.enabled = true;
        return sp;
    }
}
