// Stand-in for the NGUI UI library: UIEventListener, the component that turns the OnClick/OnPress/OnDrag messages sent to its object into delegate calls; onLongPress is the project's addition.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    // How long a press is held before onLongPress(true) fires.
    public static float longPressTime = 0.5f;

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public BoolDelegate onLongPress;

    float mPressTime = -1f;
    bool mLongPressed;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    void OnPress(bool isPressed)
    {
        if (isPressed) { mPressTime = Time.realtimeSinceStartup; mLongPressed = false; }
        else
        {
            mPressTime = -1f;
            if (mLongPressed && onLongPress != null) onLongPress(gameObject, false);
        }
        if (onPress != null) onPress(gameObject, isPressed);
    }

    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    void Update()
    {
        if (mPressTime < 0f || mLongPressed || Time.realtimeSinceStartup - mPressTime < longPressTime) return;
        mLongPressed = true;
        if (onLongPress != null) onLongPress(gameObject, true);
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
