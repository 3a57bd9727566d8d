// Stand-in for the NGUI UI library: TweenAlpha, which moves the alpha of the object's widget from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    [SerializeField] float mAlpha = 1f;

    public float alpha
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.alpha : mAlpha; }
        set { mAlpha = value; UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }
}
