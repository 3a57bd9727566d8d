// Stand-in for the NGUI UI library: UITweener, the base of the tweens; it moves a factor from 0 to 1 over duration (real time) and reports the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public delegate void OnFinished(UITweener tween);

    public float delay;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public OnFinished onFinished;

    bool mStarted;
    float mStartTime, mLastTime = -1f, mFactor;
    float mAmountPerDelta = 1f;

    float amountPerDelta { get { float a = duration > 0f ? 1f / duration : 1000f; return mAmountPerDelta < 0f ? -a : a; } }

    void Update()
    {
        float time = Time.realtimeSinceStartup, delta = mLastTime < 0f ? 0f : time - mLastTime;
        mLastTime = time;
        if (!mStarted) { mStarted = true; mStartTime = time + delay; }
        if (time < mStartTime) return;
        mFactor += amountPerDelta * delta;
        // Reaching either end always finishes the tween here, as NGUI's Once style does; NGUI's
        // Loop and PingPong styles keep the tween running.
        if (mFactor > 1f || mFactor < 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            if (onFinished != null) onFinished(this);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
            enabled = false;
        }
        else Sample(mFactor, false);
    }

    /// <summary>
    /// The factor reaches OnUpdate unshaped here, while NGUI first applies the tween's easing
    /// method and animation curve.
    /// </summary>
    public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void Play(bool forward)
    {
        mAmountPerDelta = forward ? 1f : -1f;
        mLastTime = -1f;
        enabled = true;
    }

    // Back to the start of the current direction, shown at once.
    public void Reset()
    {
        mStarted = false;
        mLastTime = -1f;
        mFactor = mAmountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mLastTime = -1f;
        comp.mFactor = 0f;
        comp.mAmountPerDelta = 1f;
        comp.duration = duration;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.onFinished = null;
        comp.enabled = true;
        return comp;
    }
}
